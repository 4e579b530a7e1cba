/*
 * Base for the ad managers: it resolves a logger through MvvmCross, keeps the MainApplication and
 * registers for activity lifecycle callbacks so currentActivity follows the activity most recently
 * started or resumed. GetAdRequest builds the request the managers share, sending the stored npa
 * setting to the AdMob, AppLovin and Vungle adapters and updating AppLovin and Vungle consent from
 * it before each request.
 */
using Android.App;
using Android.Gms.Ads;
using Android.OS;
using BusinessNameGenerator.Model;
using Com.Applovin.Mediation.Adapters;
using Com.Applovin.Sdk;
using Com.Google.Ads.Mediation.Vungle;
using Com.Vungle.Warren;
using Java.Lang;
using Microsoft.Extensions.Logging;
using MvvmCross;
using Application = Android.App.Application;

namespace BusinessNameGenerator.Droid.Common
{
    public class BaseAdManager : Java.Lang.Object, Application.IActivityLifecycleCallbacks
    {
        #region Fields

        protected readonly ILogger _logger;

        protected MainApplication _mainApplication;

        /// <summary>
        /// Set on every start and resume and cleared on destroy; subclasses show full-screen ads on
        /// it.
        /// </summary>
        protected Activity currentActivity;

        #endregion

        #region Constructors

        public BaseAdManager(MainApplication mainApplication)
        {
            var loggerFactory = Mvx.IoCProvider.Resolve<ILoggerFactory>();
            _logger = loggerFactory.CreateLogger(GetType().Name);

            _mainApplication = mainApplication;

            // Registering in the constructor means each subclass instance gets callbacks from
            // construction on.
            _mainApplication.RegisterActivityLifecycleCallbacks(this);
        }

        #endregion

        public void OnActivityCreated(Activity activity, Bundle savedInstanceState)
        {
        }

        public void OnActivityPaused(Activity activity)
        {
        }

        public void OnActivitySaveInstanceState(Activity activity, Bundle outState)
        {
        }

        public void OnActivityStopped(Activity activity)
        {
        }

        public void OnActivityDestroyed(Activity activity)
        {
            // This is cleared only when the tracked activity is destroyed, not when one finished
            // below it is; then currentActivity stays null until the next start or resume.
            if (currentActivity == activity)
            {
                currentActivity = null;
            }
        }

        public void OnActivityResumed(Activity activity)
        {
            currentActivity = activity;
        }

        public void OnActivityStarted(Activity activity)
        {
            currentActivity = activity;
        }

        public static AdRequest GetAdRequest()
        {
            var extras = new Bundle();
            extras.PutString("npa", SettingsService.Npa);

            // Only an npa value of "0" counts as consent for AppLovin and Vungle; any other value,
            // including null, counts as opted out.
            AppLovinPrivacySettings.SetHasUserConsent(SettingsService.Npa == "0", Android.App.Application.Context);
            // The string argument is the consent message version passed to Vungle.
            Vungle.UpdateConsentStatus(SettingsService.Npa == "0" ? Vungle.Consent.OptedIn : Vungle.Consent.OptedOut, "1.0.0");

            // The same extras bundle is attached for each of the three mediation adapters.
            return new AdRequest.Builder()
                .AddNetworkExtrasBundle(Class.FromType(typeof(Google.Ads.Mediation.Admob.AdMobAdapter)), extras)
                .AddNetworkExtrasBundle(Class.FromType(typeof(AppLovinMediationAdapter)), extras)
                .AddNetworkExtrasBundle(Class.FromType(typeof(VungleMediationAdapter)), extras)
                .Build();
        }
    }
}
