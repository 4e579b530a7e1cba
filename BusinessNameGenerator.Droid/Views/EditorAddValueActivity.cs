/*
 * Lets the user choose where a new value is inserted among the existing ones. A slider's changes
 * go straight into the view model's Position. OnCreate sizes or hides that slider from the value
 * count and registers this activity as its change listener through Java reflection. The view model
 * drives the toolbar restore button through SetRestoreButtonEvent and the interstitial ad through
 * ShowAdEvent, and OnDestroy removes both subscriptions again.
 */
using Android.App;
using Android.Content.PM;
using Android.Graphics;
using Android.OS;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.App;
using AndroidX.Core.View;
using BusinessNameGenerator.Core.ViewModels;
using BusinessNameGenerator.Droid.Listeners;
using BusinessNameGenerator.Model;
using CheeseBind;
using Google.Android.Material.Slider;
using Java.Lang;
using System;
using System.Linq;
using static BusinessNameGenerator.Core.ViewModels.EditorAddValueViewModel;
using R = BusinessNameGenerator.Droid.Resource;

namespace BusinessNameGenerator.Droid.Views
{
    [Activity(Theme = "@style/AppTheme", ScreenOrientation = ScreenOrientation.Portrait, LaunchMode = LaunchMode.SingleTask)]
    public class EditorAddValueActivity : BaseActivity<EditorAddValueViewModel>, IMenuProvider, IBaseOnChangeListener
    {
        [BindView(Resource.Id.position_slider)]
        private Slider positionSlider;
        [BindView(Resource.Id.positionTextView)]
        private TextView positionTextView;

        protected override void OnCreate(Bundle bundle)
        {
            // Called before base.OnCreate so the fade applies to this activity's opening.
            OverridePendingTransition(Android.Resource.Animation.FadeIn, Android.Resource.Animation.FadeOut);
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.activity_editor_add_value);
            // Fields marked BindView are only filled by this call, so the slider and label can't
            // be used before it.
            Cheeseknife.Bind(this);

            SetToolbar(GetTranslation(LanguageKey.AddValue), true);

            // The first declared BaseSlider method named addOnChangeListener is looked up and
            // invoked with this activity. If none is found, no listener is registered,
            // OnValueChange never runs and Position keeps its view-model value.
            Java.Lang.Reflect.Method[] methods = Class.ForName("com.google.android.material.slider.BaseSlider").GetDeclaredMethods();
            Java.Lang.Reflect.Method? method = methods.FirstOrDefault(x => x.Name == "addOnChangeListener");

            if (method != null)
            {
                method.Invoke(positionSlider, this);
            }

            // The last insertion index is one less than the value count: 4 values give a range up
            // to 3. With 1 or 0 values the count is 0 or -1, so the slider and its label are
            // hidden instead.
            int count = ViewModel.ValuesCount - 1;
            if (count > 0)
            {
                positionSlider.ValueTo = count;
            }
            else
            {
                positionSlider.Visibility = ViewStates.Gone;
                positionTextView.Visibility = ViewStates.Gone;
            }

            ViewModel.SetRestoreButtonEvent += SetRestoreButtonEvent_Handler;
            ViewModel.ShowAdEvent += ShowAdEvent_Handler;
        }

        protected override void OnDestroy()
        {
            ViewModel.SetRestoreButtonEvent -= SetRestoreButtonEvent_Handler;
            ViewModel.ShowAdEvent -= ShowAdEvent_Handler;
            base.OnDestroy();
        }

        public override void Finish()
        {
            base.Finish();
            OverridePendingTransition(Android.Resource.Animation.FadeIn, Android.Resource.Animation.FadeOut);
        }

        public override void OnBackPressed()
        {
            // With unsaved changes the back press only shows the view model's info popup and the
            // activity stays open.
            if (ViewModel.HasChanges)
            {
                ViewModel.ShowInfoPopup();
            }
            else
            {
                base.OnBackPressed();
            }
        }

        public bool OnMenuItemSelected(IMenuItem item)
        {
            if (item.ItemId == Resource.Id.restoreButton)
            {
                ViewModel.RestoreData();
                return true;
            }

            // Only the restore item is consumed here; every other item reports false.
            return false;
        }

        /// <summary>
        /// The slider value is passed on as the insertion position.
        /// </summary>
        public void OnValueChange(Java.Lang.Object? slider, float value, bool fromUser)
        {
            // fromUser is not checked, so changes not made by the user are forwarded as well.
            ViewModel.Position = value;
        }

        public void OnCreateMenu(IMenu? menu, MenuInflater? inflater)
        {
            Log.Debug(TAG, "OnCreateMenu");
            try
            {
                inflater.Inflate(Resource.Menu.main_menu, menu);
                IMenuItem? menuItem = menu.FindItem(Resource.Id.restoreButton);
                AndroidHelper.SetColorFilter(menuItem?.Icon, Android.Graphics.Color.White);
            }
            catch (System.Exception e)
            {
                Log.Error(TAG, e.Message);
            }
        }

        private void SetRestoreButtonEvent_Handler(object sender, bool isVisible)
        {
            if (isVisible)
            {
                // Removing before adding keeps a single registration of this provider when the
                // visible event arrives more than once; hiding just removes it.
                RemoveMenuProvider(this);
                AddMenuProvider(this);
            }
            else
            {
                RemoveMenuProvider(this);
            }
        }

        private void ShowAdEvent_Handler(object? sender, EventArgs e)
        {
            // The ad is handled on the UI thread. If ShowAdIfAvailable reports false,
            // ContinueCommand runs directly; otherwise the command is handed to the callback.
            RunOnUiThread(() =>
            {
                if (!MainApplication.InterstitialAdManager.ShowAdIfAvailable(new FullScreenContentCallback(ViewModel.ContinueCommand)))
                {
                    ViewModel.ContinueCommand.Execute();
                }
            });
        }
    }
}
