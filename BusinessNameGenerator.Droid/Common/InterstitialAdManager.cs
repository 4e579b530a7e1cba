/*
 * Loads and shows an interstitial ad kept in static properties, so all instances share one ad and
 * one loading flag. FetchAd starts a load unless an ad is held, a load is running or the user is
 * pro; ShowAdIfAvailable shows the held ad with the caller's callback, or else starts a fetch.
 */
using Android.Gms.Ads;
using Android.Gms.Ads.Interstitial;
using BusinessNameGenerator.Model;
using Microsoft.Extensions.Logging;
using Microsoft.Maui.ApplicationModel;

namespace BusinessNameGenerator.Droid.Common
{
    public class InterstitialAdManager : BaseAdManager
    {
        private const string TAG = "InterstitialAdManager";
        public static bool IsShowingAd { get; set; }
        public static InterstitialAd InterstitialAd { get; set; }
        public static bool IsAdAvailable => InterstitialAd is not null;
        public static bool IsAdLoading { get; set; }

        public InterstitialAdManager(MainApplication mainApplication) : base(mainApplication)
        {
        }

        public void FetchAd()
        {
            if (IsAdAvailable || IsAdLoading || SettingsService.IsPro)
            {
                return;
            }

            // Set before Load so a second FetchAd during the load returns early.
            IsAdLoading = true;
            // Loading uses the MAUI current activity, while showing uses currentActivity from
            // BaseAdManager.
            InterstitialAd.Load(Platform.CurrentActivity, "YOUR_INTERSTITIAL_AD_UNIT_ID", GetAdRequest(), new MyInterstitialAdLoadCallback());
        }

        public bool ShowAdIfAvailable(FullScreenContentCallback callback)
        {
            _logger.LogTrace("InterstitialAdManager.ShowAdIfAvailable");

            if (!IsShowingAd && IsAdAvailable)
            {
                // Will show ad
                _logger.LogInformation("InterstitialAdManager.Will show ad.");

                // The caller's callback replaces any earlier one, so it receives this show's
                // events.
                InterstitialAd.FullScreenContentCallback = callback;
                InterstitialAd.Show(currentActivity);

                return true;
            }

            _logger.LogInformation("InterstitialAdManager.Can not show ad.");

            FetchAd();

            return false;
        }
    }
}
