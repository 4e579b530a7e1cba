/*
 * Loads and shows an app-open ad, kept in static properties shared by all instances. The
 * constructor registers the manager as a process lifecycle observer, so OnStart runs when the app
 * comes to the foreground and, for validated non-pro users at least two minutes after the last
 * interstitial, tries to show the ad. ShowAdIfAvailable shows a loaded ad on the activity tracked
 * by BaseAdManager, or else starts a fetch. Load results go to a separate callback object.
 */
using Android.App;
using Android.Gms.Ads;
using Android.Gms.Ads.AppOpen;
using AndroidX.Lifecycle;
using BusinessNameGenerator.Droid.Listeners;
using BusinessNameGenerator.Model;
using Java.Interop;
using Microsoft.Extensions.Logging;
using static AndroidX.Lifecycle.Lifecycle;

namespace BusinessNameGenerator.Droid.Common
{
    public class AppOpenAdManager : BaseAdManager, ILifecycleObserver
    {
        private const string TAG = "AppOpenManager";
        public static bool IsShowingAd { get; set; }
        public static AppOpenAd AppOpenAd { get; set; }

        public bool IsAdAvailable => AppOpenAd != null;

        public AppOpenAdManager(MainApplication mainApplication) : base(mainApplication)
        {
            ProcessLifecycleOwner.Get().Lifecycle.AddObserver(this);
        }

        /// <summary>
        /// Returns false without loading when an ad is already held or the user is pro; then
        /// neither event handler is passed on.
        /// </summary>
        public bool FetchAdUpdateView(EventHandler onAdLoadedEvent, EventHandler onAdFailedToLoadEvent)
        {
            _logger.LogTrace("AppOpenManager.FetchAdUpdateView");

            if (IsAdAvailable || SettingsService.IsPro)
            {
                return false;
            }

            AppOpenAd.Load(_mainApplication, "YOUR_APP_OPEN_AD_UNIT_ID", GetAdRequest(), new MyAppOpenAdLoadCallback(onAdLoadedEvent, onAdFailedToLoadEvent));

            return true;
        }

        public void FetchAd()
        {
            _logger.LogTrace("AppOpenManager.FetchAd");

            if (IsAdAvailable || SettingsService.IsPro)
            {
                return;
            }

            // No handlers are passed, so no caller is notified when this load finishes.
            AppOpenAd.Load(_mainApplication, "YOUR_APP_OPEN_AD_UNIT_ID", GetAdRequest(), new MyAppOpenAdLoadCallback());
        }

        public bool ShowAdIfAvailable(EventHandler? continueEvent = null)
        {
            _logger.LogTrace("AppOpenManager.ShowAdIfAvailable");

            if (!IsShowingAd && IsAdAvailable)
            {
                // Will show ad
                _logger.LogTrace("AppOpenManager.Will show ad.");

                if (continueEvent != null)
                {
                    // The content callback gets this manager and, only when one was given, the
                    // caller's continue event.
                    AppOpenAd.FullScreenContentCallback = new FullScreenOpenAppContentCallback(this, continueEvent);
                }
                else
                {
                    AppOpenAd.FullScreenContentCallback = new FullScreenOpenAppContentCallback(this);
                }

                // currentActivity is the activity most recently started or resumed, as tracked by
                // BaseAdManager.
                AppOpenAd.Show(currentActivity);

                return true;
            }

            _logger.LogInformation("AppOpenManager.Can not show ad.");

            // A failed show starts a fetch, which itself does nothing when an ad is already held
            // or the user is pro.
            FetchAd();

            return false;
        }

        /// <summary>
        /// Export and the lifecycle event attribute expose this method to Java so the observer is
        /// called on the start event.
        /// </summary>
        [Export]
        [Event.OnStart]
        public void OnStart()
        {
            _logger.LogTrace("AppOpenManager.OnStart");

            // If we're not validated or we're pro, skip.
            if (!SettingsService.IsPurchaseValidated || SettingsService.IsPro)
            {
                return;
            }

            // If we're past 2 minutes
            if (SettingsService.LastInterstitialDisplayDate.AddMinutes(2) <= DateTime.UtcNow)
            {
                ShowAdIfAvailable();
            }
        }
    }
}
