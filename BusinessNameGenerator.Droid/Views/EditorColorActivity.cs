/*
 * Edits one color of the value being edited with a color picker and a horizontal color list. Which
 * color is edited (background, text or shadow) depends on the view model's ColorSelection. Picker
 * changes are reduced to opaque RGB and passed to UpdateColor. In the other direction, the
 * UpdateColorPickerViewSelectedColor handler loads the stored color into the picker. OnCreate
 * invokes that handler once so the picker starts at the current color. SetRestoreButtonEvent and
 * ShowAdEvent drive the restore button and the ad flow, and OnDestroy removes every handler
 * OnCreate added.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Util;
using Android.Views;
using AndroidX.AppCompat.App;
using AndroidX.Core.View;
using AndroidX.RecyclerView.Widget;
using BusinessNameGenerator.Core.ViewModels;
using BusinessNameGenerator.Model;
using CheeseBind;
using Com.Jaredrummler.Android.Colorpicker;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.Plugin.Color.Platforms.Android;
using System;
using R = BusinessNameGenerator.Droid.Resource;
using StringColor = System.Drawing.Color;

namespace BusinessNameGenerator.Droid.Views
{
    [Activity(Theme = "@style/AppTheme", ScreenOrientation = ScreenOrientation.Portrait, LaunchMode = LaunchMode.SingleTask)]
    public class EditorColorActivity : BaseActivity<EditorColorViewModel>, IMenuProvider
    {
        private ColorPickerView colorPickerView;
        [BindView(Resource.Id.color_recyclerView)]
        private readonly MvxRecyclerView colorRecyclerView;

        protected override void OnCreate(Bundle bundle)
        {
            OverridePendingTransition(Android.Resource.Animation.FadeIn, Android.Resource.Animation.FadeOut);
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.activity_editor_color);
            // BindView fields such as colorRecyclerView are filled by this call; colorPickerView
            // is looked up separately below.
            Cheeseknife.Bind(this);

            SetToolbar(GetTranslation(LanguageKey.ChangeColor), true);
            ViewModel.UpdateColorPickerViewSelectedColor += UpdateColorPickerViewSelectedColor_Handler;

            colorPickerView = FindViewById<ColorPickerView>(Resource.Id.colorPickerView);
            colorPickerView.ColorChanged += ColorPickerView_ColorChanged;
            colorRecyclerView.SetLayoutManager(new LinearLayoutManager(this, LinearLayoutManager.Horizontal, false));

            ViewModel.SetRestoreButtonEvent += SetRestoreButtonEvent_Handler;
            ViewModel.ShowAdEvent += ShowAdEvent_Handler;

            // Invoked only after every subscription is in place, so the handler seeds the picker
            // with the stored color when the screen opens.
            ViewModel.UpdateColorPickerViewSelectedColor?.Invoke(this, EventArgs.Empty);
        }

        protected override void OnDestroy()
        {
            // Each handler added in OnCreate is removed so the view model and picker no longer
            // reference this destroyed activity.
            ViewModel.UpdateColorPickerViewSelectedColor -= UpdateColorPickerViewSelectedColor_Handler;
            colorPickerView.ColorChanged -= ColorPickerView_ColorChanged;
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
            // With unsaved changes the back press shows the info popup instead of leaving the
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

        public bool OnMenuItemSelected(IMenuItem item)
        {
            if (item.ItemId == Resource.Id.restoreButton)
            {
                ViewModel.RestoreData();
                return true;
            }

            // Only the restore item is consumed; other items return false.
            return false;
        }

        public void OnCreateMenu(IMenu? menu, MenuInflater? inflater)
        {
            Log.Debug(TAG, "OnCreateMenu");
            // Inflation and icon tinting are wrapped so a failure, such as a null menu or
            // inflater, is only logged rather than thrown.
            try
            {
                inflater.Inflate(Resource.Menu.main_menu, menu);
                IMenuItem? menuItem = menu.FindItem(Resource.Id.restoreButton);
                AndroidHelper.SetColorFilter(menuItem?.Icon, Android.Graphics.Color.White);
            }
            catch (Exception e)
            {
                Log.Error(TAG, e.Message);
            }
        }

        private void ColorPickerView_ColorChanged(object sender, ColorPickerView.ColorChangedEventArgs e)
        {
            // e.P0 is the picked ARGB int. Only R, G and B are passed on, so FromArgb yields an
            // opaque color: 0x80FF0000 becomes red with alpha 255.
            Android.Graphics.Color color = new Android.Graphics.Color(e.P0);
            ViewModel.UpdateColor(StringColor.FromArgb(color.R, color.G, color.B));
        }

        private void UpdateColorPickerViewSelectedColor_Handler(object sender, EventArgs e)
        {
            // A ColorSelection value not listed here leaves the picker unchanged. Each int cast
            // turns the native color into the picker's ARGB int.
            switch (ViewModel.ColorSelection)
            {
                case ColorSelection.Background:
                    {
                        colorPickerView.Color = (int)ViewModel.ValueToEdit.BackgroundColor.ToNativeColor();
                        break;
                    }

                case ColorSelection.Text:
                    {
                        // Index selects the entry in the primary or secondary text list, chosen by
                        // IsPrimaryValue, and must be in range for that list.
                        colorPickerView.Color = (int)(ViewModel.IsPrimaryValue ? ViewModel.ValueToEdit.PrimaryTextData[ViewModel.Index].Color.ToNativeColor() : ViewModel.ValueToEdit.SecondaryTextData[ViewModel.Index].Color.ToNativeColor());
                        break;
                    }

                case ColorSelection.Shadow:
                    {
                        // An Index of -1 falls back to the first entry of the chosen list, so that
                        // list must not be empty.
                        if (ViewModel.Index == -1)
                        {
                            colorPickerView.Color = (int)(ViewModel.IsPrimaryValue ? ViewModel.ValueToEdit.PrimaryTextData[0].ShadowColor.ToNativeColor() : ViewModel.ValueToEdit.SecondaryTextData[0].ShadowColor.ToNativeColor());
                        }
                        else
                        {
                            colorPickerView.Color = (int)(ViewModel.IsPrimaryValue ? ViewModel.ValueToEdit.PrimaryTextData[ViewModel.Index].ShadowColor.ToNativeColor() : ViewModel.ValueToEdit.SecondaryTextData[ViewModel.Index].ShadowColor.ToNativeColor());
                        }
                        break;
                    }
            }
        }

        private void SetRestoreButtonEvent_Handler(object sender, bool isVisible)
        {
            if (isVisible)
            {
                // Removing before adding keeps a single registration of this provider when the
                // visible event repeats; hiding just removes it.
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
            // ContinueCommand runs at once; otherwise the command goes to the callback.
            RunOnUiThread(() =>
            {
                if (!MainApplication.InterstitialAdManager.ShowAdIfAvailable(new Listeners.FullScreenContentCallback(ViewModel.ContinueCommand)))
                {
                    ViewModel.ContinueCommand.Execute();
                }
            });
        }
    }
}
