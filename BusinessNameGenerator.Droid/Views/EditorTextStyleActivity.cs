/*
 * Edits a text style with four Material sliders: font weight, shadow size, and shadow X and Y.
 * Each slider value is written straight into the matching view model property. The activity is its
 * own slider change listener and its own toolbar menu provider, and the view model decides through
 * an event whether the restore action is shown. Back presses are held back while the view model
 * reports unsaved changes, and both opening and closing use a fade animation.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using AndroidX.Core.View;
using CheeseBind;
namespace BusinessNameGenerator.Droid.Views
{
    [Activity(Theme = "@style/AppTheme", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait, LaunchMode = Android.Content.PM.LaunchMode.SingleTop)]
    public class EditorTextStyleActivity : BaseActivity<BusinessNameGenerator.Core.ViewModels.EditorTextStyleViewModel>, Google.Android.Material.Slider.IBaseOnChangeListener, IMenuProvider
    {
        [BindView(Resource.Id.sld_font_weight)]
        private Google.Android.Material.Slider.Slider fontWeightSlider;

        [BindView(Resource.Id.sld_shadow_size)]
        private Google.Android.Material.Slider.Slider shadowSizeSlider;

        [BindView(Resource.Id.sld_shadow_x)]
        private Google.Android.Material.Slider.Slider shadowXSlider;

        [BindView(Resource.Id.sld_shadow_y)]
        private Google.Android.Material.Slider.Slider shadowYSlider;

        protected override void OnCreate(Bundle? bundle)
        {
            OverridePendingTransition(Android.Resource.Animation.FadeIn, Android.Resource.Animation.FadeOut);
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.activity_editor_text_style);
            Cheeseknife.Bind(this);
            SetToolbar(GetTranslation(BusinessNameGenerator.Model.LanguageKey.TextStyle));

            // A ValueTo below 2 hides the weight slider. Otherwise ValueTo becomes the slider's
            // upper bound; for example, 4 makes 4 its highest value.
            if (ViewModel.ValueTo < 2)
            {
                fontWeightSlider.Visibility = ViewStates.Gone;
            } else
            {
                fontWeightSlider.ValueTo = ViewModel.ValueTo;
            }

            // The change listener is attached through Java reflection. The first declared
            // BaseSlider method named addOnChangeListener is found by name and invoked on each
            // slider, with this activity as the listener. If no such method is found, the
            // null-conditional calls skip registration and no slider reports changes.
            var methods = Java.Lang.Class.ForName("com.google.android.material.slider.BaseSlider").GetDeclaredMethods();
            var addOnChangeListenerMethod = methods.FirstOrDefault(x => x.Name == "addOnChangeListener");
            addOnChangeListenerMethod?.Invoke(fontWeightSlider, this);
            addOnChangeListenerMethod?.Invoke(shadowSizeSlider, this);
            addOnChangeListenerMethod?.Invoke(shadowXSlider, this);
            addOnChangeListenerMethod?.Invoke(shadowYSlider, this);
            // This event drives whether the restore item is shown; it is removed again in
            // OnDestroy.
            ViewModel.SetRestoreButtonEvent += SetRestoreButtonEvent_Handler;
        }

        protected override void OnDestroy()
        {
            ViewModel.SetRestoreButtonEvent -= SetRestoreButtonEvent_Handler;
            base.OnDestroy();
        }

        public override void Finish()
        {
            base.Finish();
            // Called after base.Finish so that the fade replaces the default closing animation.
            OverridePendingTransition(Android.Resource.Animation.FadeIn, Android.Resource.Animation.FadeOut);
        }

        public override void OnBackPressed()
        {
            // While there are unsaved changes, back shows the view model's popup instead of
            // leaving, and the activity stays open.
            if (ViewModel.HasChanges)
            {
                ViewModel.ShowInfoPopup();
            }
            else
            {
                base.OnBackPressed();
            }
        }

        public void OnValueChange(Java.Lang.Object slider, float value, bool fromUser)
        {
            // Sliders are told apart by resource id, and a slider with any other id is ignored.
            // Values are passed through unchanged, whether or not fromUser is set.
            if (((Google.Android.Material.Slider.Slider)slider).Id == Resource.Id.sld_font_weight)
            {
                ViewModel.FontIndex = value;
            }
            else if (((Google.Android.Material.Slider.Slider)slider).Id == Resource.Id.sld_shadow_size)
            {
                ViewModel.ShadowSize = value;
            }
            else if (((Google.Android.Material.Slider.Slider)slider).Id == Resource.Id.sld_shadow_x)
            {
                ViewModel.ShadowX = value;
            }
            else if (((Google.Android.Material.Slider.Slider)slider).Id == Resource.Id.sld_shadow_y)
            {
                ViewModel.ShadowY = value;
            }
        }

        public bool OnMenuItemSelected(IMenuItem item)
        {
            // Returning true marks the restore item as handled; any other item returns false and
            // is left to other handlers.
            if (item.ItemId == Resource.Id.action_restore)
            {
                ViewModel.RestoreData();
                return true;
            }
            return false;
        }

        public void OnCreateMenu(IMenu menu, MenuInflater inflater)
        {
            Android.Util.Log.Debug(TAG, "OnCreateMenu");
            // A failure while inflating or tinting is logged and swallowed, so the toolbar keeps
            // whatever was added before the failure.
            try
            {
                inflater.Inflate(Resource.Menu.toolbar_restore, menu);

                var restore = menu.FindItem(Resource.Id.action_restore);
                AndroidHelper.SetColorFilter(restore?.Icon, Android.Graphics.Color.White);
            }
            catch (System.Exception ex)
            {
                Android.Util.Log.Error(TAG, ex.Message);
            }
        }

        private void SetRestoreButtonEvent_Handler(object? sender, bool isVisible)
        {
            // Removing before adding keeps this activity registered at most once, so repeated true
            // events do not add a second restore item; false removes it.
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
    }
}
