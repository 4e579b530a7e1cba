/*
 * Launcher screen that first asks Google Play for an app update, then tries to show an app-open ad
 * before the view model continues. If an immediate update is available, the update flow starts and
 * its result returns through OnActivityResult. Any other check result, a failed check or an
 * exception goes straight to Continue. Continue asks the app-open ad manager to fetch an ad using
 * this activity's two handlers, and several paths fall back to ViewModel.Continue when no ad can
 * be shown. NoHistory keeps the screen out of the back stack, and back presses are ignored.
 */
using Android.App;
using Android.Content;
using Android.Runtime;
using BusinessNameGenerator.Core.ViewModels;
using BusinessNameGenerator.Droid.Listeners;
using CheeseBind;
using Java.Lang;
using Serilog;
using Xamarin.Google.Android.Play.Core.AppUpdate;
using Xamarin.Google.Android.Play.Core.Tasks;

namespace BusinessNameGenerator.Droid.Views
{
    [Activity(Theme = "@style/AppTheme",
          MainLauncher = true,
          ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait,
          NoHistory = true,
          LaunchMode = Android.Content.PM.LaunchMode.SingleTop)]
    public class UpdateActivity : BaseActivity<UpdateViewModel>, IOnSuccessListener, IOnFailureListener
    {
        /// <summary>
        /// Created in OnCreate and used again in OnSuccess to start the update flow.
        /// </summary>
        private IAppUpdateManager appUpdateManager;

        /// <summary>
        /// Both events are set to this activity's own handlers in OnCreate and then passed to the
        /// app-open ad manager in Continue.
        /// </summary>
        public EventHandler OnAdLoadedEvent { get; set; }
        public EventHandler OnAdFailedToLoadEvent { get; set; }

        protected override void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);

            // 1155 is the request code passed to StartUpdateFlowForResult. The result code is not
            // checked, so any outcome of the update flow still leads to Continue.
            if (requestCode == 1155)
            {
                Continue();
            }
        }

        protected override void OnCreate(Android.OS.Bundle? bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.activity_update);
            Cheeseknife.Bind(this);

            // Both handlers are wired before the update check, since Continue hands these events
            // to the app-open ad manager.
            OnAdLoadedEvent += OnAdLoadedEvent_Handler;
            OnAdFailedToLoadEvent += OnAdFailedToLoadEvent_Handler;

            try
            {
                appUpdateManager = AppUpdateManagerFactory.Create(this);
                Xamarin.Google.Android.Play.Core.Tasks.Task appUpdateInfoTask = appUpdateManager.AppUpdateInfo;
                appUpdateInfoTask.AddOnSuccessListener(this);
                appUpdateInfoTask.AddOnFailureListener(this);
            }
            catch (System.Exception ex)
            {
                // As with a failed check, the app goes on.
                Android.Util.Log.Error(TAG, ex.Message);
                Continue();
            }
        }

        public override void OnBackPressed()
        {
            //Do nothing for update screen
        }

        public void OnSuccess(Java.Lang.Object appUpdateInfo)
        {
            // If the task delivers something other than AppUpdateInfo, neither branch runs and
            // Continue is not called from here.
            if (appUpdateInfo is AppUpdateInfo info)
            {
                // The flow starts only when an update is available and allows the immediate type;
                // any other case continues without updating.
                if (info.UpdateAvailability() == UpdateAvailability.UpdateAvailable && info.IsUpdateTypeAllowed(AppUpdateType.Immediate))
                {
                    appUpdateManager.StartUpdateFlowForResult(info, AppUpdateType.Immediate, this, 1155);
                }
                else
                {
                    Continue();
                }
            }
        }

        public void OnFailure(Java.Lang.Exception exception)
        {
            Android.Util.Log.Error("UpdateActivity", exception.Message);
            Continue();
        }

        private void Continue()
        {
            // When the result is true, nothing more happens here, and the flow waits for one of
            // the two ad handlers. When it is false, the delayed fallback below runs.
            var fetchResult = MainApplication.AppOpenAdManager.FetchAdUpdateView(OnAdLoadedEvent, OnAdFailedToLoadEvent);

            if (fetchResult == false)
            {
                // After waiting 2000 ms on a worker thread, it returns to the UI thread and tries
                // to show an ad that may already be loaded. If none is shown, the view model
                // continues.
                System.Threading.Tasks.Task.Run(async () =>
                {
                    await System.Threading.Tasks.Task.Delay(2000);

                    RunOnUiThread(() =>
                    {
                        var showResult = MainApplication.AppOpenAdManager.ShowAdIfAvailable(OnAdFailedToLoadEvent);

                        if (showResult == false)
                        {
                            ViewModel.Continue();
                        }
                    });
                });
            }
        }

        private void OnAdLoadedEvent_Handler(object? sender, EventArgs e)
        {
            // A false result continues at once, so a loaded ad that cannot be shown does not hold
            // up startup.
            var showResult = MainApplication.AppOpenAdManager.ShowAdIfAvailable(OnAdFailedToLoadEvent);
            if (showResult == false)
            {
                ViewModel.Continue();
            }
        }

        private void OnAdFailedToLoadEvent_Handler(object? sender, EventArgs e)
        {
            ViewModel.Continue();
        }
    }
}
