/*
 * Records the result of an interstitial ad load in the static fields of InterstitialAdManager. A
 * loaded ad is stored there, failures are logged as errors, and IsAdLoading is cleared in both
 * cases. The logger comes from the MvvmCross IoC container when the object is constructed.
 */
using Android.Gms.Ads;
using Android.Gms.Ads.Interstitial;
using Microsoft.Extensions.Logging;
using MvvmCross;

namespace BusinessNameGenerator.Droid.Common
{

    public class MyInterstitialAdLoadCallback : Android.Gms.Ads.Hack.FixedInterstitialAdLoadCallback
    {
        private readonly Microsoft.Extensions.Logging.ILogger _logger;

        readonly string TAG = "MyInterstitialAdLoadCallback";

        public MyInterstitialAdLoadCallback() : base()
        {
            var factory = Mvx.IoCProvider.Resolve<ILoggerFactory>();
            _logger = factory.CreateLogger(this.GetType().Name);
        }

        public override void OnAdLoaded(InterstitialAd interstitialAd)
        {
            base.OnAdLoaded(interstitialAd);
            _logger.LogInformation(TAG + ".OnAdLoaded");

            InterstitialAdManager.InterstitialAd = interstitialAd;
            // The flag is cleared only after the ad is stored, so once loading reads as finished
            // the ad is already there.
            InterstitialAdManager.IsAdLoading = false;
        }

        public override void OnAdFailedToLoad(LoadAdError loadAdError)
        {
            base.OnAdFailedToLoad(loadAdError);
            var ex = new Exception(TAG + ".OnAdFailedToLoad: " + loadAdError.Message);
            _logger.LogError(ex, "");

            // The flag is cleared on failure too, so it never stays set after a load attempt ends.
            InterstitialAdManager.IsAdLoading = false;
        }
    }
}
