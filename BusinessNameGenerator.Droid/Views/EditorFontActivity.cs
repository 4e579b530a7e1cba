/*
 * Hosts the font-picking screen for EditorFontViewModel: a recycler view lists the fonts and a
 * toolbar search box filters them. Two menus feed the toolbar. The search item is inflated through
 * OnCreateOptionsMenu, and its query text goes to SearchItems on each change. The restore item
 * comes through IMenuProvider, and the view model's SetRestoreButtonEvent adds or removes this
 * activity as a provider to show or hide it. ShowAdEvent either shows an interstitial ad or runs
 * ContinueCommand. Both view model events are subscribed in OnCreate and released in OnDestroy.
 */
using System;
using AndroidX.Activity;
using AndroidX.AppCompat.Widget;
using AndroidX.Core.View;
using AndroidX.RecyclerView.Widget;
using BusinessNameGenerator.Core.ViewModels;
using BusinessNameGenerator.Droid.Adapters;
using BusinessNameGenerator.Droid.Listeners;
using BusinessNameGenerator.Model;
using CheeseBind;
using Android.App;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using Google.Android.Material.Snackbar;
using MvvmCross;
using MvvmCross.DroidX.RecyclerView;
using static Android.Views.View;
using Color = Android.Graphics.Color;
using Exception = System.Exception;
using SearchView = AndroidX.AppCompat.Widget.SearchView;

namespace BusinessNameGenerator.Droid.Views
{
    [Activity(Theme = "@style/AppTheme", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait, LaunchMode = Android.Content.PM.LaunchMode.SingleInstance)]
    public class EditorFontActivity : BaseActivity<EditorFontViewModel>, IMenuProvider
    {
        /// <summary>
        /// Set when the options menu is created; it stays null until then, or if inflating the
        /// search menu throws.
        /// </summary>
        public SearchView searchView;

        [BindView(Resource.Id.recyclerView)]
        private MvxRecyclerView recyclerView;

        protected override void OnCreate(Bundle bundle)
        {
            // The open animation is set before base.OnCreate; Finish applies the same pair on
            // close.
            OverridePendingTransition(Resource.Animation.left_from_right, Resource.Animation.anim_alpha_out);
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.activity_editor_font);
            Cheeseknife.Bind(this);

            SetToolbar(GetTranslation(LanguageKey.EditorFontTitle), true);

            // Recycler setup is left to the shared base-class helper; the list contents come from
            // the view model bindings in the layout.
            OptimizeRecyclerView(recyclerView);

            // Paired with the unsubscriptions in OnDestroy so the view model holds no handler of a
            // destroyed activity.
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

        public bool OnMenuItemSelected(IMenuItem item)
        {
            // Only the restore item is handled here; returning false lets other handlers see the
            // rest.
            if (item.ItemId == Resource.Id.restoreButton)
            {
                ViewModel.RestoreData();
                return true;
            }
            return false;
        }

        public void OnCreateMenu(IMenu menu, MenuInflater inflater)
        {
            // Called each time this activity is added as a menu provider, which happens when the
            // restore button is made visible.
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

        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            try
            {
                // The search menu is inflated here, separately from the restore item supplied by
                // the provider, so the two do not depend on each other.
                MenuInflater.Inflate(Resource.Menu.menu_search, menu);
                var searchMenuitem = menu.FindItem(Resource.Id.search);
                searchView = searchMenuitem.ActionView.JavaCast<SearchView>();
                searchView.QueryTextChange += SearchView_QueryTextChange;
            }
            catch (Exception ex)
            {
                // Any failure while setting up search is logged through the view model, and the
                // menu is still built by the base call.
                ViewModel.LogError(ex);
            }
            return base.OnCreateOptionsMenu(menu);
        }

        private void SearchView_QueryTextChange(object sender, SearchView.QueryTextChangeEventArgs e)
        {
            // Every keystroke, including clearing the box to an empty string, is passed through as
            // the new filter text.
            ViewModel.SearchItems(e.NewText);
        }

        private void SetRestoreButtonEvent_Handler(object sender, bool isVisible)
        {
            if (isVisible)
            {
                // Remove-then-add keeps at most one registration, so the restore item is never
                // inflated twice.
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
            // Runs on the UI thread; if no ad can be shown, ContinueCommand executes immediately,
            // otherwise it is handed to the ad's callback.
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
