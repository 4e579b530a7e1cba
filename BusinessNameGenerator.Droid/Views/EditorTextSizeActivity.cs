/*
 * Hosts the text layout editor, where four sliders set primary and secondary font size, line
 * spacing and text alignment on EditorTextSizeViewModel. OnCreate binds the sliders and gives both
 * font-size sliders SettingsService's min-to-max text size range. It then registers this activity
 * as the change listener on all four through a reflective addOnChangeListener call. OnValueChange
 * routes each slider's value to the matching view model property by view id. Restore-button and ad
 * events from the view model are handled as on the other editor screens and released in OnDestroy.
 * Back is held while there are unsaved changes.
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
using BusinessNameGenerator.Model;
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
    public class EditorTextSizeActivity : BaseActivity<EditorTextSizeViewModel>, IBaseOnChangeListener, IMenuProvider
    {
        [BindView(Resource.Id.primaryFontSizeSlider)]
        private Slider primaryFontSizeSlider;

        [BindView(Resource.Id.secondaryFontSizeSlider)]
        private Slider secondaryFontSizeSlider;

        [BindView(Resource.Id.textAlignmentSlider)]
        private Slider textAlignmentSlider;

        [BindView(Resource.Id.lineSpacingSlider)]
        private Slider lineSpacingSlider;

        protected override void OnCreate(Bundle bundle)
        {
            // The open animation is set before base.OnCreate; Finish applies the same pair when
            // closing.
            OverridePendingTransition(Resource.Animation.left_from_right, Resource.Animation.anim_alpha_out);
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.activity_editor_text_size);
            Cheeseknife.Bind(this);

            SetToolbar(GetTranslation(LanguageKey.EditorTextSizeTitle), true);

            // Both font-size sliders share one range; alignment and line spacing keep the range
            // they were inflated with.
            primaryFontSizeSlider.ValueFrom = SettingsService.MinTextSize;
            primaryFontSizeSlider.ValueTo = SettingsService.MaxTextSize;
            secondaryFontSizeSlider.ValueFrom = SettingsService.MinTextSize;
            secondaryFontSizeSlider.ValueTo = SettingsService.MaxTextSize;

            // addOnChangeListener is found once on the Material BaseSlider class and invoked for
            // each slider with this activity as listener; if no such method is found, every call
            // is skipped and none of the sliders report changes.
            dynamic sliderClass = Java.Lang.Class.ForName("com.google.android.material.slider.BaseSlider");
            Method[] methods = sliderClass.GetDeclaredMethods();
            Method addOnChangeListenerMethod = methods.FirstOrDefault(x => x.Name == "addOnChangeListener");
            addOnChangeListenerMethod?.Invoke(primaryFontSizeSlider, this);
            addOnChangeListenerMethod?.Invoke(secondaryFontSizeSlider, this);
            addOnChangeListenerMethod?.Invoke(textAlignmentSlider, this);
            addOnChangeListenerMethod?.Invoke(lineSpacingSlider, this);

            // Subscribed here and removed in OnDestroy, so events raised after destruction do not
            // reach this activity.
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
            // With unsaved changes, back opens the view model's popup instead of closing the
            // screen.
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
            // The sender's view id picks the property to update; the last branch catches every
            // other id, so the alignment slider, or any further slider given this listener, sets
            // TextAlignment.
            if (((Slider)slider).Id == Resource.Id.primaryFontSizeSlider)
            {
                // Values arrive as floats and are assigned unchanged, so any rounding or
                // conversion happens in the view model.
                ViewModel.PrimaryFontSize = value;
            }
            else if (((Slider)slider).Id == Resource.Id.secondaryFontSizeSlider)
            {
                ViewModel.SecondaryFontSize = value;
            }
            else if (((Slider)slider).Id == Resource.Id.lineSpacingSlider)
            {
                ViewModel.LineSpacing = value;
            }
            else
            {
                ViewModel.TextAlignment = value;
            }
        }

        public bool OnMenuItemSelected(IMenuItem item)
        {
            // Returns true only for the restore item; false lets other handlers process the rest.
            if (item.ItemId == Resource.Id.restoreButton)
            {
                ViewModel.RestoreData();
                return true;
            }
            return false;
        }

        public void OnCreateMenu(IMenu menu, MenuInflater inflater)
        {
            // Runs whenever this activity is added as a menu provider; a failed inflate or tint is
            // logged and leaves the menu without the tinted item.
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
            if (isVisible)
            {
                // Removing first guarantees a single registration, so a second visible event does
                // not add a duplicate restore item.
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
            // Marshals to the UI thread; when the ad manager reports no ad shown, ContinueCommand
            // executes at once, otherwise the command goes to the ad's callback.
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
