/*
 * Lets a managed subclass receive the Java onAdLoaded(AppOpenAd) callback of the app-open ad
 * loader. The Register attribute names GetOnAdLoadedHandler as the connector. That connector
 * builds a JNI delegate once and caches it. When Java calls onAdLoaded, n_onAdLoaded turns the raw
 * handles into managed objects and calls the virtual OnAdLoaded that subclasses override.
 */
using Android.Gms.Ads.AppOpen;
using Android.Runtime;
using System;

namespace Android.Gms.Ads.Hack
{
    public abstract class FixedAppOpenAdLoadCallback : AppOpenAd.AppOpenAdLoadCallback
    {
        /// <summary>
        /// Created on the first connector request and reused for every later one.
        /// </summary>
        private static Delegate cb_onAdLoaded;

        protected FixedAppOpenAdLoadCallback()
        {
        }

        /// <summary>
        /// The base implementation does nothing; subclasses override it to take the loaded ad.
        /// </summary>
        [Register("onAdLoaded", "(Lcom/google/android/gms/ads/appopen/AppOpenAd;)V", "GetOnAdLoadedHandler")]
        public virtual void OnAdLoaded(AppOpenAd appOpenAd)
        {
        }

        private static Delegate GetOnAdLoadedHandler()
        {
            if (cb_onAdLoaded == null)
            {
                // The three pointers are the JNI environment, the Java receiver and the AppOpenAd
                // argument, matching the registered signature.
                cb_onAdLoaded = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, IntPtr>)n_onAdLoaded);
            }

            return cb_onAdLoaded;
        }

        private static void n_onAdLoaded(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            // DoNotTransfer leaves the JNI references with the caller, so the wrapper does not
            // take ownership of them.
            var callback = Java.Lang.Object.GetObject<FixedAppOpenAdLoadCallback>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            var appOpenAd = Java.Lang.Object.GetObject<AppOpenAd>(native_p0, JniHandleOwnership.DoNotTransfer);
            callback.OnAdLoaded(appOpenAd);
        }
    }
}
