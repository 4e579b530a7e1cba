// Stand-in for Google Mobile Ads and its mediation/consent companions (no ad network here): every load reports that no ad is available.
using Android.App;
using Android.Content;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Util;
using Android.Widget;
using Android.Gms.Ads;
using Android.Gms.Ads.NativeAd;

namespace Android.Gms.Ads
{
    public class AdRequest : Java.Lang.Object
    {
        private AdRequest()
        {
        }

        public class Builder : Java.Lang.Object
        {
            /// <summary>
            /// The network extras are dropped, so no mediation settings reach any adapter, as they
            /// would with the real builder.
            /// </summary>
            public Builder AddNetworkExtrasBundle(Java.Lang.Class adapterClass, Bundle networkExtras) => this;

            public AdRequest Build() => new();
        }
    }

    public class AdError : Java.Lang.Object
    {
        public AdError(int code, string message, string domain)
        {
            Code = code;
            Message = message;
            Domain = domain;
        }

        public int Code { get; }
        public string Message { get; }
        public string Domain { get; }
    }

    public class LoadAdError : AdError
    {
        public LoadAdError(int code, string message, string domain) : base(code, message, domain)
        {
        }

        /// <summary>
        /// The answer to every load here: no fill.
        /// </summary>
        internal static LoadAdError NoFill() => new(3, "No ad available.", "com.google.android.gms.ads");
    }

    public abstract class AdLoadCallback : Java.Lang.Object
    {
        public virtual void OnAdFailedToLoad(LoadAdError adError)
        {
        }
    }

    public abstract class FullScreenContentCallback : Java.Lang.Object
    {
        public virtual void OnAdDismissedFullScreenContent()
        {
        }

        public virtual void OnAdFailedToShowFullScreenContent(AdError adError)
        {
        }

        public virtual void OnAdShowedFullScreenContent()
        {
        }
    }

    public abstract class AdListener : Java.Lang.Object
    {
        public virtual void OnAdFailedToLoad(LoadAdError adError)
        {
        }
    }

    public class AdLoader : Java.Lang.Object
    {
        private readonly AdListener _listener;

        private AdLoader(AdListener listener)
        {
            _listener = listener;
        }

        /// <summary>
        /// The listener hears at once that no ad is available.
        /// </summary>
        public void LoadAds(AdRequest adRequest, int maxNumberOfAds) => _listener?.OnAdFailedToLoad(LoadAdError.NoFill());

        public class Builder : Java.Lang.Object
        {
            private AdListener _listener;

            public Builder(Context context, string adUnitId)
            {
            }

            public Builder ForNativeAd(NativeAd.NativeAd.IOnNativeAdLoadedListener onNativeAdLoadedListener) => this;

            public Builder WithAdListener(AdListener listener)
            {
                _listener = listener;
                return this;
            }

            public Builder WithNativeAdOptions(NativeAdOptions options) => this;

            /// <summary>
            /// Only the ad listener is kept; the native-ad listener passed to ForNativeAd is
            /// dropped, since no ad ever loads here.
            /// </summary>
            public AdLoader Build() => new(_listener);
        }
    }
}

namespace Android.Gms.Ads.AppOpen
{
    public abstract class AppOpenAd : Java.Lang.Object
    {
        public FullScreenContentCallback FullScreenContentCallback { get; set; }

        /// <summary>
        /// The callback hears at once that no ad is available.
        /// </summary>
        public static void Load(Context context, string adUnitId, AdRequest request, AppOpenAdLoadCallback loadCallback) =>
            loadCallback.OnAdFailedToLoad(LoadAdError.NoFill());

        public abstract void Show(Activity activity);

        public abstract class AppOpenAdLoadCallback : AdLoadCallback
        {
        }
    }
}

namespace Android.Gms.Ads.Interstitial
{
    public abstract class InterstitialAdLoadCallback : AdLoadCallback
    {
    }

    public abstract class InterstitialAd : Java.Lang.Object
    {
        public FullScreenContentCallback FullScreenContentCallback { get; set; }

        /// <summary>
        /// The callback hears at once that no ad is available.
        /// </summary>
        public static void Load(Context context, string adUnitId, AdRequest request, InterstitialAdLoadCallback loadCallback) =>
            loadCallback.OnAdFailedToLoad(LoadAdError.NoFill());

        public abstract void Show(Activity activity);
    }
}

namespace Android.Gms.Ads.NativeAd
{
    public abstract class NativeAd : Java.Lang.Object
    {
        public interface IOnNativeAdLoadedListener
        {
            void OnNativeAdLoaded(NativeAd nativeAd);
        }
    }

    public class NativeAdOptions : Java.Lang.Object
    {
        private NativeAdOptions()
        {
        }

        public class Builder : Java.Lang.Object
        {
            public NativeAdOptions Build() => new();
        }
    }
}

namespace Com.Google.Android.Ads.NativeTemplates
{
    public class TemplateView : FrameLayout
    {
        public TemplateView(Context context) : base(context)
        {
        }

        public TemplateView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public void SetStyles(NativeTemplateStyle styles)
        {
        }

        /// <summary>
        /// An empty body: the template shows nothing, while the real one fills its views from the
        /// ad.
        /// </summary>
        public void SetNativeAd(NativeAd nativeAd)
        {
        }
    }

    public class NativeTemplateStyle : Java.Lang.Object
    {
        private NativeTemplateStyle()
        {
        }

        public class Builder : Java.Lang.Object
        {
            public Builder WithMainBackgroundColor(ColorDrawable mainBackgroundColor) => this;

            public NativeTemplateStyle Build() => new();
        }
    }
}

namespace Google.Ads.Mediation.Admob
{
    public class AdMobAdapter : Java.Lang.Object
    {
    }
}

namespace Com.Google.Ads.Mediation.Vungle
{
    public class VungleMediationAdapter : Java.Lang.Object
    {
    }
}

namespace Com.Vungle.Warren
{
    public static class Vungle
    {
        /// <summary>
        /// An empty body: the consent status is not recorded here, while the Vungle SDK keeps it.
        /// </summary>
        public static void UpdateConsentStatus(Consent status, string consentMessageVersion)
        {
        }

        public enum Consent
        {
            OptedIn,
            OptedOut
        }
    }
}

namespace Com.Applovin.Mediation.Adapters
{
    public class AppLovinMediationAdapter : Java.Lang.Object
    {
    }
}

namespace Com.Applovin.Sdk
{
    public static class AppLovinPrivacySettings
    {
        /// <summary>
        /// Empty as well; the AppLovin SDK stores this consent flag.
        /// </summary>
        public static void SetHasUserConsent(bool hasUserConsent, Context context)
        {
        }
    }
}

namespace Xamarin.Facebook.Ads
{
    public static class AudienceNetworkAds
    {
        /// <summary>
        /// The Audience Network SDK is not started here.
        /// </summary>
        public static void Initialize(Context context)
        {
        }
    }
}

namespace Xamarin.Google.UserMesssagingPlatform
{
    public interface IConsentInformationOnConsentInfoUpdateSuccessListener
    {
        void OnConsentInfoUpdateSuccess();
    }

    public interface IConsentInformationOnConsentInfoUpdateFailureListener
    {
        void OnConsentInfoUpdateFailure(FormError error);
    }

    public interface IConsentFormOnConsentFormDismissedListener
    {
        void OnConsentFormDismissed(FormError error);
    }

    public interface IConsentForm
    {
        void Show(Activity activity, IConsentFormOnConsentFormDismissedListener onConsentFormDismissedListener);
    }

    public interface IConsentInformation
    {
        /// <summary>
        /// 0 unknown, 1 not required, 2 required, 3 obtained.
        /// </summary>
        int ConsentStatus { get; }

        void RequestConsentInfoUpdate(Activity activity, ConsentRequestParameters parameters, IConsentInformationOnConsentInfoUpdateSuccessListener onConsentInfoUpdateSuccessListener, IConsentInformationOnConsentInfoUpdateFailureListener onConsentInfoUpdateFailureListener);
    }

    public class FormError : Java.Lang.Object
    {
        public FormError(int errorCode, string message)
        {
            ErrorCode = errorCode;
            Message = message;
        }

        public int ErrorCode { get; }
        public string Message { get; }
    }

    public class ConsentRequestParameters : Java.Lang.Object
    {
        private ConsentRequestParameters()
        {
        }

        public class Builder : Java.Lang.Object
        {
            public Builder SetTagForUnderAgeOfConsent(bool tagForUnderAgeOfConsent) => this;

            public ConsentRequestParameters Build() => new();
        }
    }

    /// <summary>
    /// Consent is not required here: the update succeeds with status 1, and no form is available.
    /// </summary>
    public static class UserMessagingPlatform
    {
        private static readonly ConsentInformation s_information = new();

        public static IConsentInformation GetConsentInformation(Context context) => s_information;

        public static void LoadConsentForm(Context context, IOnConsentFormLoadSuccessListener onConsentFormLoadSuccessListener, IOnConsentFormLoadFailureListener onConsentFormLoadFailureListener) =>
            onConsentFormLoadFailureListener.OnConsentFormLoadFailure(new FormError(1, "No consent form available."));

        public interface IOnConsentFormLoadSuccessListener
        {
            void OnConsentFormLoadSuccess(IConsentForm form);
        }

        public interface IOnConsentFormLoadFailureListener
        {
            void OnConsentFormLoadFailure(FormError error);
        }

        private sealed class ConsentInformation : Java.Lang.Object, IConsentInformation
        {
            public int ConsentStatus => 1;

            /// <summary>
            /// Success is reported at once on the caller's thread, with no network request, while
            /// the real update answers later on the main thread.
            /// </summary>
            public void RequestConsentInfoUpdate(Activity activity, ConsentRequestParameters parameters, IConsentInformationOnConsentInfoUpdateSuccessListener onConsentInfoUpdateSuccessListener, IConsentInformationOnConsentInfoUpdateFailureListener onConsentInfoUpdateFailureListener) =>
                onConsentInfoUpdateSuccessListener.OnConsentInfoUpdateSuccess();
        }
    }
}
