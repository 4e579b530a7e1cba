/*
 * Edits a list of gradient colors and the gradient's direction. The colors sit in a reorderable
 * list, and the adapter starts drags on an ItemTouchHelper through OnStartDrag. A color picker
 * sets the view model's SelectedColor, and a slider registered by reflection sets Direction. The
 * view model pushes changes back through events: one loads the color at Index into the picker, one
 * loads SelectedColor, one rebinds the list, and one shows or hides the restore menu item.
 * OnDestroy removes each of these subscriptions.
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
using BusinessNameGenerator.Droid.Adapters;
using BusinessNameGenerator.Droid.Common;
using BusinessNameGenerator.Droid.Listeners;
using BusinessNameGenerator.Model;
using CheeseBind;
using Com.Jaredrummler.Android.Colorpicker;
using Google.Android.Material.Slider;
using Java.Lang;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.Plugin.Color.Platforms.Android;
using System;
using System.Linq;
using R = BusinessNameGenerator.Droid.Resource;
using StringColor = System.Drawing.Color;

namespace BusinessNameGenerator.Droid.Views
{
    [Activity(Theme = "@style/AppTheme", ScreenOrientation = ScreenOrientation.Portrait, LaunchMode = LaunchMode.SingleTask)]
    public class EditorColorGradientActivity : BaseActivity<EditorColorGradientViewModel>, IMenuProvider, IBaseOnChangeListener, IOnStartDragListener
    {
        private ColorPickerView colorPickerView;
        [BindView(Resource.Id.color_recyclerView)]
        private readonly MvxRecyclerView colorRecyclerView;
        [BindView(Resource.Id.colors_recycler_view)]
        private RecyclerView recyclerView;
        private ItemTouchHelper? itemTouchHelper;
        private ColorsRecyclerViewAdapter adapter;
        [BindView(Resource.Id.colors_direction_slider)]
        private Slider directionSlider;

        protected override void OnCreate(Bundle bundle)
        {
            OverridePendingTransition(Android.Resource.Animation.FadeIn, Android.Resource.Animation.FadeOut);
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.activity_editor_color_gradient);
            // The BindView fields (both recycler views and the direction slider) are filled here;
            // colorPickerView is looked up separately.
            Cheeseknife.Bind(this);

            SetToolbar(GetTranslation(LanguageKey.ChangeColors), true);
            ViewModel.UpdateColorPickerViewSelectedColor += UpdateColorPickerViewSelectedColor_Handler;
            ViewModel.SetColorPickerViewSelectedColor += SetColorPickerViewSelectedColor_Handler;
            ViewModel.SetRestoreButtonEvent += SetRestoreButtonEvent_Handler;
            ViewModel.RefreshAdapterEvent += RefreshAdapterEvent_Handler;

            colorPickerView = FindViewById<ColorPickerView>(Resource.Id.colorPickerView);
            colorPickerView.ColorChanged += ColorPickerView_ColorChanged;
            colorRecyclerView.SetLayoutManager(new LinearLayoutManager(this, LinearLayoutManager.Horizontal, false));

            // The adapter gets this activity as its drag starter and the view model as its data.
            // The callback built from it drives the ItemTouchHelper attached below.
            adapter = new ColorsRecyclerViewAdapter(this, ViewModel);
            recyclerView.SetAdapter(adapter);
            recyclerView.SetLayoutManager(new LinearLayoutManager(this));

            SimpleItemTouchHelperCallback callback = new SimpleItemTouchHelperCallback(adapter);
            itemTouchHelper = new ItemTouchHelper(callback);
            itemTouchHelper.AttachToRecyclerView(recyclerView);

            // Same reflection lookup of addOnChangeListener on BaseSlider. The return on failure
            // ends OnCreate, so any step added after this point would be skipped when the method
            // isn't found.
            Java.Lang.Reflect.Method[] methods = Class.ForName("com.google.android.material.slider.BaseSlider").GetDeclaredMethods();
            Java.Lang.Reflect.Method? method = methods.FirstOrDefault(x => x.Name == "addOnChangeListener");

            if (method == null)
            {
                return;
            }

            method.Invoke(directionSlider, this);
        }

        protected override void OnDestroy()
        {
            // Removes every handler from OnCreate so the view model and picker stop referencing
            // this destroyed activity.
            ViewModel.UpdateColorPickerViewSelectedColor -= UpdateColorPickerViewSelectedColor_Handler;
            ViewModel.SetColorPickerViewSelectedColor -= SetColorPickerViewSelectedColor_Handler;
            ViewModel.SetRestoreButtonEvent -= SetRestoreButtonEvent_Handler;
            ViewModel.RefreshAdapterEvent -= RefreshAdapterEvent_Handler;
            colorPickerView.ColorChanged -= ColorPickerView_ColorChanged;
            base.OnDestroy();
        }

        public override void Finish()
        {
            base.Finish();
            OverridePendingTransition(Android.Resource.Animation.FadeIn, Android.Resource.Animation.FadeOut);
        }

        public override void OnBackPressed()
        {
            // With unsaved changes the back press shows the info popup instead of leaving.
            if (ViewModel.HasChanges)
            {
                ViewModel.ShowInfoPopup();
            }
            else
            {
                base.OnBackPressed();
            }
        }

        public void OnStartDrag(RecyclerView.ViewHolder viewHolder)
        {
            // Called by the adapter to begin a drag; itemTouchHelper is only set in OnCreate, so
            // this relies on OnCreate having run.
            itemTouchHelper.StartDrag(viewHolder);
        }

        public void OnValueChange(Java.Lang.Object? slider, float value, bool fromUser)
        {
            // Only the direction slider is registered, but the id check keeps any other slider
            // reporting here from changing Direction.
            if (((Slider)slider).Id == Resource.Id.colors_direction_slider)
            {
                ViewModel.Direction = value;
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
            // Inflation and tinting failures, for example a null menu or inflater, are logged and
            // not rethrown.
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

        private void ColorPickerView_ColorChanged(object sender, ColorPickerView.ColorChangedEventArgs e)
        {
            // Only R, G and B are copied, so SelectedColor is always opaque: a picked 0x80FF0000
            // is stored as red with alpha 255.
            Android.Graphics.Color color = new Android.Graphics.Color(e.P0);
            ViewModel.SelectedColor = StringColor.FromArgb(color.R, color.G, color.B);
        }

        private void UpdateColorPickerViewSelectedColor_Handler(object sender, EventArgs e)
        {
            // Index must be a valid position in Colors; the stored color of that entry is loaded
            // into the picker.
            colorPickerView.Color = (int)ViewModel.Colors[ViewModel.Index].Color.ToNativeColor();
        }

        private void SetColorPickerViewSelectedColor_Handler(object sender, EventArgs e)
        {
            colorPickerView.Color = (int)ViewModel.SelectedColor.ToNativeColor();
        }

        private void SetRestoreButtonEvent_Handler(object sender, bool isVisible)
        {
            if (isVisible)
            {
                // Removing before adding keeps a single registration of this provider when the
                // visible event repeats.
                RemoveMenuProvider(this);
                AddMenuProvider(this);
            }
            else
            {
                RemoveMenuProvider(this);
            }
        }

        private void RefreshAdapterEvent_Handler(object sender, EventArgs e)
        {
            // The adapter is touched only on the UI thread, whatever thread raised the event;
            // NotifyDataSetChanged rebinds every row.
            RunOnUiThread(() => { adapter.NotifyDataSetChanged(); });
        }
    }
}
