/*
 * Android screen for the editor view model. It sets up the toolbar with a share action and, on
 * request, a restore action. It handles back navigation through nested editor menus, shows an
 * interstitial when the view model asks, and exports the edited name as an image for sharing. The
 * view model's SetRestoreButtonEvent and ShowAdEvent are subscribed in OnCreate and unsubscribed
 * in OnDestroy. Sharing runs ShareMenuProvider → PermissionCheck → CheckStoragePermissions → Share
 * → GetBitmap and needs both Pro status and storage permission.
 */
using System.Threading.Tasks;
using Acr.UserDialogs;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.Net;
using Android.OS;
using Android.Provider;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidX.Activity;
using AndroidX.Core.View;
using BusinessNameGenerator.Core.ViewModels;
using BusinessNameGenerator.Droid.Common;
using BusinessNameGenerator.Droid.Listeners;
using BusinessNameGenerator.Model;
using CheeseBind;
using MvvmCross.Plugin.Color.Platforms.Android;
using Plugin.Permissions;
using Plugin.Permissions.Abstractions;
using System;
using System.Drawing;
using System.Linq;
using AndroidRes = BusinessNameGenerator.Droid.Resource;
using Color = Android.Graphics.Color;
using Environment = Android.OS.Environment;

namespace BusinessNameGenerator.Droid.Views
{
    [Activity(Theme = "@style/AppTheme", ScreenOrientation = ScreenOrientation.Portrait, LaunchMode = LaunchMode.SingleTop)]
    public class EditorActivity : BaseActivity<EditorViewModel>
    {
        /// <summary>
        /// Request code used when the app-settings screen is opened after storage permission was
        /// refused.
        /// </summary>
        private const int STORAGE_REQUEST_CODE = 4444;
        /// <summary>
        /// Kept in a field so the same instance can be removed and added again as the restore
        /// button's visibility changes.
        /// </summary>
        private RestoreMenuProvider restoreMenuProvider;
        private ResultView resultView;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.activity_editor);
            Cheeseknife.Bind(this);
            SetToolbar(GetTranslation(LanguageKey.my_generation), true);
            // Created here but not added; it appears only when the view model raises
            // SetRestoreButtonEvent with true, unlike the share provider, which is always added.
            restoreMenuProvider = new RestoreMenuProvider(this);
            AddMenuProvider(new ShareMenuProvider(this));
            resultView = FindViewById<ResultView>(Resource.Id.resultView);
            ViewModel.SetRestoreButtonEvent += SetRestoreButtonEvent_Handler;
            ViewModel.ShowAdEvent += ShowAdEvent_Handler;
        }

        /// <summary>
        /// Forwards the result to the permissions plugin so its pending request in
        /// CheckStoragePermissions can complete.
        /// </summary>
        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Android.Content.PM.Permission[] grantResults)
        {
            PermissionsImplementation.Current.OnRequestPermissionsResult(requestCode, permissions, grantResults);
            base.OnRequestPermissionsResult(requestCode, permissions, grantResults);
        }

        /// <summary>
        /// Back first closes whichever submenu is open, checked in the order background, primary,
        /// secondary, and returns to the general menu. With no submenu open but unsaved changes, it
        /// shows the info popup instead of leaving. Only otherwise does it navigate back.
        /// </summary>
        public override void OnBackPressed()
        {
            if (ViewModel.IsBackgroundMenuVisible)
            {
                ViewModel.IsBackgroundMenuVisible = false;
                ViewModel.IsGeneralMenuVisible = true;
            }
            else if (ViewModel.IsPrimaryMenuVisible)
            {
                ViewModel.IsPrimaryMenuVisible = false;
                ViewModel.IsGeneralMenuVisible = true;
            }
            else if (ViewModel.IsSecondaryMenuVisible)
            {
                ViewModel.IsSecondaryMenuVisible = false;
                ViewModel.IsGeneralMenuVisible = true;
            }
            else if (ViewModel.HasChanges)
            {
                ViewModel.ShowInfoPopup();
            }
            else
            {
                base.OnBackPressed();
            }
        }

        /// <summary>
        /// Unsubscribes both handlers so the view model keeps no references to the destroyed
        /// activity.
        /// </summary>
        protected override void OnDestroy()
        {
            ViewModel.SetRestoreButtonEvent -= SetRestoreButtonEvent_Handler;
            ViewModel.ShowAdEvent -= ShowAdEvent_Handler;
            base.OnDestroy();
        }

        /// <summary>
        /// Checks the permission, then requests it if it is not granted. If it is still refused and
        /// Android reports no rationale to show, it offers the app's settings page and returns the
        /// refused status without a second popup. Any other refusal shows the storage_alert_sharing
        /// popup. For example, a first refusal where rationale is still allowed ends at that popup.
        /// </summary>
        private async Task<PermissionStatus> CheckStoragePermissions()
        {
            var status = await CrossPermissions.Current.CheckPermissionStatusAsync<StoragePermission>();

            if (status != PermissionStatus.Granted)
            {
                status = await CrossPermissions.Current.RequestPermissionAsync<StoragePermission>();

                if (status != PermissionStatus.Granted)
                {
                    var isRationaleRequested = await CrossPermissions.Current.ShouldShowRequestPermissionRationaleAsync(Plugin.Permissions.Abstractions.Permission.Storage);

                    if (!isRationaleRequested)
                    {
                        ViewModel.ShowPopup(LanguageKey.permission_request, LanguageKey.storage_alert_save, LanguageKey.Ok, () =>
                        {
                            Intent intent = new(Android.Provider.Settings.ActionApplicationDetailsSettings);
                            // A package URI makes the settings intent open this app's details
                            // page.
                            intent.SetData(Android.Net.Uri.FromParts("package", PackageName, null));
                            StartActivityForResult(intent, STORAGE_REQUEST_CODE);
                        }, LanguageKey.Cancel, () => { }, true);

                        return status;
                    }
                }
            }

            if (status != PermissionStatus.Granted)
            {
                ViewModel.ShowPopup(LanguageKey.permission_request, LanguageKey.storage_alert_sharing, LanguageKey.Ok, () => { }, isCancelable: true);
            }

            return status;
        }

        /// <summary>
        /// Removing before adding keeps the restore provider from being registered twice when the
        /// event repeats with true.
        /// </summary>
        private void SetRestoreButtonEvent_Handler(object sender, bool isVisible)
        {
            if (isVisible)
            {
                RemoveMenuProvider(restoreMenuProvider);
                AddMenuProvider(restoreMenuProvider);
            }
            else
            {
                RemoveMenuProvider(restoreMenuProvider);
            }
        }

        /// <summary>
        /// Non-Pro users get a popup and return at once, without any permission prompt.
        /// </summary>
        private async Task PermissionCheck()
        {
            if (!SettingsService.IsPro)
            {
                ViewModel.ShowPopup(LanguageKey.PRO_alert_download, LanguageKey.We_need_your_PhotoMedia_files_to_save_the_picture, LanguageKey.Ok, () => { }, isCancelable: true);
                return;
            }

            var status = await CheckStoragePermissions();

            if (status == PermissionStatus.Granted)
            {
                Share();
            }
        }

        /// <summary>
        /// InsertImage writes the bitmap into the MediaStore with a timestamped title and returns
        /// its content URI as a string. That URI is attached as the stream of a send intent and
        /// shown in a chooser.
        /// </summary>
        private void Share()
        {
            var bitmap = GetBitmap();
            Android.Net.Uri bmpUri = Android.Net.Uri.Parse(MediaStore.Images.Media.InsertImage(ContentResolver, bitmap, $"IMG_{Java.Lang.JavaSystem.CurrentTimeMillis()}", $"Created by Business Name Generator"));
            Intent shareIntent = new(Intent.ActionSend);
            shareIntent.SetType("image/jpeg");
            shareIntent.PutExtra(Intent.ExtraStream, bmpUri);
            StartActivity(Intent.CreateChooser(shareIntent, GetTranslation(LanguageKey.share_image)));
        }

        /// <summary>
        /// Repaints nameLayout's background from ValueToEdit, then draws the layout into a bitmap
        /// of its current size. A gradient uses AndroidHelper.GradientDirections for the direction
        /// and each background colour converted to a native int; any other type uses the single
        /// background colour. The layout must already have a size, because a zero width or height
        /// makes CreateBitmap throw.
        /// </summary>
        private Bitmap GetBitmap()
        {
            var layout = resultView.FindViewById<LinearLayout>(Resource.Id.nameLayout);

            if (ViewModel.ValueToEdit.BackgroundType == BackgroundType.Gradient)
            {
                var gradient = new Android.Graphics.Drawables.GradientDrawable(AndroidHelper.GradientDirections[ViewModel.ValueToEdit.GradientDirection], ViewModel.ValueToEdit.BackgroundColors.Select(x => (int)x.ToNativeColor()).ToArray());
                // A zero radius keeps the captured image's corners square.
                gradient.SetCornerRadius(0f);
                layout.Background = gradient;
            }
            else
            {
                layout.SetBackgroundColor(ViewModel.ValueToEdit.BackgroundColor.ToNativeColor());
            }

            // Argb8888 uses 4 bytes per pixel, so a 1080×400 layout needs 1080 × 400 × 4 =
            // 1,728,000 bytes.
            Bitmap screenShot = Bitmap.CreateBitmap(layout.Width, layout.Height, Bitmap.Config.Argb8888);
            Canvas canvas = new(screenShot);
            layout.Draw(canvas);

            return screenShot;
        }

        /// <summary>
        /// Runs on the UI thread. When ShowAdIfAvailable returns false, ContinueCommand is executed
        /// here at once. When it returns true, the FullScreenContentCallback executes the command
        /// after the ad is dismissed or fails to show.
        /// </summary>
        private void ShowAdEvent_Handler(object sender, EventArgs e)
        {
            RunOnUiThread(() =>
            {
                if (!MainApplication.InterstitialAdManager.ShowAdIfAvailable(new FullScreenContentCallback(ViewModel.ContinueCommand)))
                {
                    ViewModel.ContinueCommand.Execute();
                }
            });
        }

        /// <summary>
        /// Adds the restore action with a white icon and routes its tap to RestoreData. It returns
        /// true only for its own item, so other items stay unhandled.
        /// </summary>
        private class RestoreMenuProvider : Java.Lang.Object, IMenuProvider
        {
            private const string TAG = nameof(RestoreMenuProvider);
            private readonly EditorActivity _activity;

            public RestoreMenuProvider(EditorActivity activity)
            {
                _activity = activity;
            }

            public void OnCreateMenu(IMenu menu, MenuInflater inflater)
            {
                Android.Util.Log.Debug(TAG, "OnCreateMenu");

                // Inflation errors are logged and swallowed, leaving the menu without this action
                // instead of failing.
                try
                {
                    inflater.Inflate(AndroidRes.Menu.action_restore, menu);
                    var restoreIcon = menu.FindItem(Resource.Id.action_restore)?.Icon;
                    AndroidHelper.SetColorFilter(restoreIcon, Color.White);
                }
                catch (Exception ex)
                {
                    Android.Util.Log.Error(TAG, ex.Message);
                }
            }

            public bool OnMenuItemSelected(IMenuItem item)
            {
                if (item.ItemId == Resource.Id.action_restore)
                {
                    _activity.ViewModel.RestoreData();
                    return true;
                }

                return false;
            }
        }

        /// <summary>
        /// Adds the share action with a white icon and starts the permission and share flow when it
        /// is tapped.
        /// </summary>
        private class ShareMenuProvider : Java.Lang.Object, IMenuProvider
        {
            private const string TAG = nameof(ShareMenuProvider);
            private readonly EditorActivity _activity;

            public ShareMenuProvider(EditorActivity activity)
            {
                _activity = activity;
            }

            public void OnCreateMenu(IMenu menu, MenuInflater inflater)
            {
                Android.Util.Log.Debug(TAG, "OnCreateMenu");

                try
                {
                    inflater.Inflate(AndroidRes.Menu.action_share, menu);
                    var shareIcon = menu.FindItem(Resource.Id.action_share)?.Icon;
                    AndroidHelper.SetColorFilter(shareIcon, Color.White);
                }
                catch (Exception ex)
                {
                    Android.Util.Log.Error(TAG, ex.Message);
                }
            }

            public bool OnMenuItemSelected(IMenuItem item)
            {
                if (item.ItemId == Resource.Id.action_share)
                {
                    // The task is discarded, so the handler returns true at once and any exception
                    // from PermissionCheck is not observed here.
                    _ = _activity.PermissionCheck();
                    return true;
                }

                return false;
            }
        }
    }
}
