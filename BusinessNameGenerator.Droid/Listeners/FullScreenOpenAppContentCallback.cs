/*
 * Handles the full-screen lifecycle of an app-open ad. Its continuation is an optional
 * ContinueEvent rather than a command. On dismissal it clears AppOpenAdManager's static AppOpenAd
 * and IsShowingAd, asks the given manager instance to fetch another ad, then raises ContinueEvent.
 * A failure to show logs the error and raises ContinueEvent without fetching. Showing records the
 * UTC time in the same LastInterstitialDisplayDate setting that interstitials use, and marks the
 * manager as showing.
 */
using Android.Gms.Ads;
using BusinessNameGenerator.Droid.Common;
using BusinessNameGenerator.Model;
using MvvmCross;
using Microsoft.Extensions.Logging;
using System;

namespace BusinessNameGenerator.Droid.Listeners
{
    public class FullScreenOpenAppContentCallback : Android.Gms.Ads.FullScreenContentCallback
    {
        /// <summary>
        /// May be null; every raise uses a null-conditional call, so leaving it unset simply skips
        /// the continuation.
        /// </summary>
        public EventHandler ContinueEvent { get; set; }
        private readonly ILogger _logger;
        /// <summary>
        /// Used only to request a replacement ad after dismissal; the ad and flag themselves are
        /// static on AppOpenAdManager.
        /// </summary>
        private readonly AppOpenAdManager _appOpenManager;
        private readonly string TAG = nameof(FullScreenOpenAppContentCallback);

        public FullScreenOpenAppContentCallback(AppOpenAdManager appOpenManager)
        {
            var loggerFactory = Mvx.IoCProvider.Resolve<ILoggerFactory>();
            _logger = loggerFactory.CreateLogger(GetType().Name);
            _appOpenManager = appOpenManager;
        }

        /// <summary>
        /// Chains to the single-argument constructor, so the logger is created before the handler
        /// is stored.
        /// </summary>
        public FullScreenOpenAppContentCallback(AppOpenAdManager appOpenManager, EventHandler continueEvent) : this(appOpenManager)
        {
            ContinueEvent = continueEvent;
        }

        public override void OnAdDismissedFullScreenContent()
        {
            base.OnAdDismissedFullScreenContent();
            _logger.LogInformation(TAG + $".{nameof(OnAdDismissedFullScreenContent)}");
            // The static state is reset before the next fetch is requested and before the
            // continuation runs.
            AppOpenAdManager.AppOpenAd = null;
            AppOpenAdManager.IsShowingAd = false;
            _appOpenManager.FetchAd();
            ContinueEvent?.Invoke(this, EventArgs.Empty);
        }

        public override void OnAdFailedToShowFullScreenContent(AdError adError)
        {
            base.OnAdFailedToShowFullScreenContent(adError);
            var exception = new Exception(TAG + $".{nameof(OnAdFailedToShowFullScreenContent)}: " + adError.Message);
            _logger.LogError(exception, "");
            // Unlike dismissal, no new ad is fetched here and AppOpenAdManager's state is left as
            // it was.
            ContinueEvent?.Invoke(this, EventArgs.Empty);
        }

        public override void OnAdShowedFullScreenContent()
        {
            base.OnAdShowedFullScreenContent();
            // The display time is written before the showing flag is set.
            _logger.LogInformation(TAG + $".{nameof(OnAdShowedFullScreenContent)}");
            //  Save last time when ad was displayed
            SettingsService.LastInterstitialDisplayDate = DateTime.UtcNow;
            AppOpenAdManager.IsShowingAd = true;
        }
    }
}
