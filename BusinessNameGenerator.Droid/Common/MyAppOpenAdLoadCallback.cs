/*
 * Receives the result of an app-open ad load. On success it stores the ad in the static
 * AppOpenAdManager.AppOpenAd and raises the loaded handler. On failure it logs the error and
 * raises the failure handler. Either handler may be null, and then only the storing or logging
 * happens. Both constructors resolve ILoggerFactory from the MvvmCross IoC container, so the
 * container must be ready before an instance is created.
 */
using Android.Gms.Ads;
using Android.Gms.Ads.AppOpen;
using Microsoft.Extensions.Logging;
using MvvmCross;

namespace BusinessNameGenerator.Droid.Common
{
    public class MyAppOpenAdLoadCallback : Android.Gms.Ads.Hack.FixedAppOpenAdLoadCallback
    {
        private readonly Microsoft.Extensions.Logging.ILogger _logger;

        public EventHandler OnAdLoadedEvent { get; set; }
        public EventHandler OnAdFailedToLoadEvent { get; set; }

        readonly string TAG = "MyAppOpenAdLoadCallback";

        public MyAppOpenAdLoadCallback() : base()
        {
            var factory = Mvx.IoCProvider.Resolve<ILoggerFactory>();
            _logger = factory.CreateLogger(this.GetType().Name);
        }

        public MyAppOpenAdLoadCallback(EventHandler onAdLoadedEvent, EventHandler onAdFailedToLoadEvent) : base()
        {
            var factory = Mvx.IoCProvider.Resolve<ILoggerFactory>();
            _logger = factory.CreateLogger(this.GetType().Name);

            OnAdLoadedEvent = onAdLoadedEvent;
            OnAdFailedToLoadEvent = onAdFailedToLoadEvent;
        }

        public override void OnAdLoaded(AppOpenAd appOpenAd)
        {
            base.OnAdLoaded(appOpenAd);
            _logger.LogInformation(TAG + ".OnAdLoaded");

            // The ad is stored before the handler runs, so a handler that goes on to show it finds
            // it already in place.
            AppOpenAdManager.AppOpenAd = appOpenAd;
            OnAdLoadedEvent?.Invoke(this, EventArgs.Empty);
        }

        public override void OnAdFailedToLoad(LoadAdError loadAdError)
        {
            base.OnAdFailedToLoad(loadAdError);
            // The exception is built only to carry the load error's message into the log entry; it
            // is never thrown.
            var ex = new Exception(TAG + ".OnAdFailedToLoad: " + loadAdError.Message);
            _logger.LogError(ex, "");

            OnAdFailedToLoadEvent?.Invoke(this, EventArgs.Empty);
        }
    }
}
