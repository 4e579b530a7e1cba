using Android.Gms.Ads.Interstitial;
using Android.Runtime;
using System;

namespace Android.Gms.Ads.Hack
{
    /// <summary>
    /// Routes the Java onAdLoaded callback to a managed override, as FixedAppOpenAdLoadCallback
    /// does for app-open ads.
    /// </summary>
    public abstract class FixedInterstitialAdLoadCallback : InterstitialAdLoadCallback
    {
        private static Delegate cb_onAdLoaded;

        protected FixedInterstitialAdLoadCallback()
        {
        }

        /// <summary>
        /// The last argument names the connector method below as a string, so renaming
        /// GetOnAdLoadedHandler breaks the Java callback binding.
        /// </summary>
        [Register("onAdLoaded", "(Lcom/google/android/gms/ads/interstitial/InterstitialAd;)V", "GetOnAdLoadedHandler")]
        public virtual void OnAdLoaded(InterstitialAd interstitialAd)
        {
        }

        private static Delegate GetOnAdLoadedHandler()
        {
            if (cb_onAdLoaded == null)
            {
                // The delegate is created once and shared by every instance.
                cb_onAdLoaded = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, IntPtr>)n_onAdLoaded);
            }

            return cb_onAdLoaded;
        }

        private static void n_onAdLoaded(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            // DoNotTransfer is used because both handles are only borrowed for this call, so no
            // reference is taken over.
            var callback = Java.Lang.Object.GetObject<FixedInterstitialAdLoadCallback>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            var interstitialAd = Java.Lang.Object.GetObject<InterstitialAd>(native_p0, JniHandleOwnership.DoNotTransfer);
            // The base OnAdLoaded is empty, so a subclass has to override it to receive the ad.
            callback.OnAdLoaded(interstitialAd);
        }
    }
}
