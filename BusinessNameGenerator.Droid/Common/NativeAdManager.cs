/*
 * Keeps a pool of native ads and hands them out in turn. FetchAds, on a background task, asks for
 * enough ads to bring the pool to five, and each loaded ad arrives in OnNativeAdLoaded and is
 * appended. GetAd cycles through the pool, and CachedAds is where the row binding stores which ad
 * each row id got.
 */
using Android.Gms.Ads;
using Android.Gms.Ads.NativeAd;
using BusinessNameGenerator.Model;
using Java.Interop;

namespace BusinessNameGenerator.Droid.Common
{
    public class NativeAdManager : BaseAdManager, NativeAd.IOnNativeAdLoadedListener
    {
        /// <summary>
        /// Position of the next ad GetAd hands out; it wraps to 0 past the end.
        /// </summary>
        private int index = 0;

        public List<NativeAd> Ads { get; set; } = new List<NativeAd>();
        public Dictionary<Guid, NativeAd> CachedAds { get; set; } = new Dictionary<Guid, NativeAd>();

        public NativeAdManager(MainApplication mainApplication) : base(mainApplication)
        {
        }

        public void FetchAds()
        {
            Task.Run(() =>
            {
                if (!SettingsService.IsPro && Ads.Count < 5)
                {
                    var builder = new AdLoader.Builder(_mainApplication, "YOUR_NATIVE_AD_UNIT_ID")
                        .ForNativeAd(this)
                        .WithAdListener(new MyAdListener())
                        .WithNativeAdOptions(new NativeAdOptions.Builder().Build());
                    var adLoader = builder.Build();
                    // Example: with 2 ads pooled, 3 more are requested.
                    adLoader.LoadAds(GetAdRequest(), 5 - Ads.Count);
                }
            });
        }

        public NativeAd GetAd()
        {
            // With 3 ads and index 3, index resets so this call returns Ads[0].
            if (index >= Ads.Count)
            {
                index = 0;
            }

            // Reached only when the pool is empty, so null means no ad has loaded yet.
            if (Ads.Count <= index)
            {
                return null;
            }

            return Ads[index++];
        }

        public void OnNativeAdLoaded(NativeAd nativeAd)
        {
            Ads.Add(nativeAd);
        }

        class MyAdListener : AdListener
        {
            private const string TAG = "NativeAdManager.MyAdListener";

            public override void OnAdFailedToLoad(LoadAdError loadAdError)
            {
                base.OnAdFailedToLoad(loadAdError);

                // Load failures are only written to the Android log.
                Android.Util.Log.Debug(TAG, loadAdError.Message);
            }
        }
    }
}
