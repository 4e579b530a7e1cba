/*
 * Hosts the screen for editing one value, where a slider picks a position that is written straight
 * into EditorEditValueViewModel. After binding the views, OnCreate hooks the slider up through
 * reflection, sizes it from the view model's value count and subscribes to two view model events.
 * The restore-button event adds or removes this activity as a menu provider, which inflates the
 * restore item. The ad event shows an interstitial or continues at once. OnDestroy drops both
 * subscriptions, and back is intercepted while unsaved changes exist.
 */
using System;
using System.Linq;
using AndroidX.Activity;
using AndroidX.AppCompat.App;
using AndroidX.AppCompat.Widget;
using AndroidX.Core.View;
using AndroidX.RecyclerView.Widget;
using BusinessNameGenerator.Core.ViewModels;
using BusinessNameGenerator.Droid.Listeners;
using CheeseBind;
using Android.App;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using Google.Android.Material.Slider;
using Java.Lang.Reflect;
using MvvmCross;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.ViewModels;
using Color = Android.Graphics.Color;
using Exception = System.Exception;
using Point = Android.Graphics.Point;

namespace BusinessNameGenerator.Droid.Views
{
    [Activity(Theme = "@style/AppTheme", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait, LaunchMode = Android.Content.PM.LaunchMode.SingleInstance)]
    public class EditorEditValueActivity : BaseActivity<EditorEditValueViewModel>, IBaseOnChangeListener, IMenuProvider
    {
        /// <summary>
        /// Slider whose value is the selected position, from 0 up to ValuesCount - 1.
        /// </summary>
        [BindView(Resource.Id.positionSlider)]
        private Slider positionSlider;

        [BindView(Resource.Id.positionTextView)]
        private TextView positionTextView;

        protected override void OnCreate(Bundle bundle)
        {
            // Sets the slide-in animation for the activity as it opens; Finish uses the same pair
            // when it closes.
            OverridePendingTransition(Resource.Animation.left_from_right, Resource.Animation.anim_alpha_out);
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.activity_editor_edit_value);
            Cheeseknife.Bind(this);

            SetToolbar(GetTranslation(Model.LanguageKey.EditorEditValueTitle), true);

            // Looks up addOnChangeListener on the Material BaseSlider class at runtime and calls
            // it with this activity as the listener, so slider moves reach OnValueChange; the
            // first declared method with that name is used, and if none is found the call is
            // skipped and no position changes are forwarded.
            dynamic sliderClass = Java.Lang.Class.ForName("com.google.android.material.slider.BaseSlider");
            Method[] methods = sliderClass.GetDeclaredMethods();
            Method addOnChangeListenerMethod = methods.FirstOrDefault(x => x.Name == "addOnChangeListener");
            addOnChangeListenerMethod?.Invoke(positionSlider, this);

            // Positions are zero-based, so 5 values give a slider range of 0 to 4; 1 value gives 0
            // and 0 values give -1, and both cases hide the slider.
            int maxPosition = ViewModel.ValuesCount - 1;
            if (maxPosition > 0)
            {
                positionSlider.ValueTo = maxPosition;
            }
            else
            {
                // With at most one value there is nothing to choose, so the slider and its label
                // are both removed from the layout.
                positionSlider.Visibility = ViewStates.Gone;
                positionTextView.Visibility = ViewStates.Gone;
            }

            // These subscriptions are undone in OnDestroy, so the view model stops calling into
            // this activity once it is destroyed.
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
            OverridePendingTransition(Resource.Animation.left_from_right, Resource.Animation.anim_alpha_out);
        }

        public override void OnBackPressed()
        {
            // While there are unsaved changes, back shows the view model's popup and the activity
            // stays open.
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
            // Returning true marks the restore item as handled; any other item returns false and
            // is left to other handlers.
            if (item.ItemId == Resource.Id.restoreButton)
            {
                ViewModel.RestoreData();
                return true;
            }
            return false;
        }

        public void OnValueChange(Java.Lang.Object slider, float value, bool fromUser)
        {
            // value is the slider value; it is passed as a float, so any rounding to a whole position
            // is left to the view model.
            ViewModel.Position = value;
        }

        public void OnCreateMenu(IMenu menu, MenuInflater inflater)
        {
            Android.Util.Log.Debug(TAG, "OnCreateMenu");
            try
            {
                inflater.Inflate(Resource.Menu.menu_restore, menu);

                // Tint items in ActionBar
                AndroidHelper.SetColorFilter(menu.FindItem(Resource.Id.restoreButton)?.Icon, Color.White);
            }
            catch (Exception e)
            {
                Android.Util.Log.Error(TAG, e.Message);
            }
        }

        private void SetRestoreButtonEvent_Handler(object sender, bool isVisible)
        {
            // Removing before adding keeps the activity registered only once, so repeated visible
            // events do not inflate the restore item twice.
            if(isVisible)
            {
                RemoveMenuProvider(this);
                AddMenuProvider(this);
            }
            else
            {
                RemoveMenuProvider(this);
            }
        }

        private void ShowAdEvent_Handler(object sender, EventArgs e)
        {
            // The ad is shown from the UI thread whichever thread raised the event; when no ad is
            // available, ContinueCommand runs right away, otherwise it is handed to the
            // full-screen callback.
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
