/*
 * Binds a row's Guid to a FrameLayout that hosts a native ad, so a row keeps showing the same ad
 * as its container is reused. Ads come from the shared NativeAdManager on MainApplication: the ad
 * already stored in CachedAds under the row id is used, or else the next pooled ad from GetAd is
 * stored under that id. When neither yields an ad, the container is hidden. Any exception is
 * logged and not rethrown.
 */
using Android.Content;
using Android.Gms.Ads.NativeAd;
using Android.Widget;
using Microsoft.Extensions.Logging;
using Microsoft.Maui.ApplicationModel;
using MvvmCross;
using MvvmCross.Binding;
using MvvmCross.Binding.Bindings.Target;

namespace BusinessNameGenerator.Droid.Bindings
{
    public class MyNativeAdViewBinding : MvxTargetBinding<FrameLayout, Guid>
    {
        private const string TAG = "MyNativeAdViewBinding";
        private readonly ILogger _logger;

        /// <summary>
        /// Ad views are built with the activity currently in front, taken from the MAUI Platform
        /// helper.
        /// </summary>
        public Context Context => Platform.CurrentActivity;

        public override MvxBindingMode DefaultMode => MvxBindingMode.OneWay;

        public MyNativeAdViewBinding(FrameLayout target) : base(target)
        {
            var loggerFactory = Mvx.IoCProvider.Resolve<ILoggerFactory>();
            _logger = loggerFactory.CreateLogger(GetType().Name);
        }

        protected override void SetValue(Guid uuid)
        {
            // If the ID isn't set, leave.
            if (uuid == Guid.Empty)
            {
                return;
            }

            try
            {
                // A container collapsed for an earlier row shows again; it collapses below when no
                // ad is available.
                Target.Visibility = Android.Views.ViewStates.Visible;

                // An empty container gets the ad already remembered under this row's id, else the
                // next pooled ad, which is remembered under that id.
                if (Target.ChildCount == 0)
                {
                    // GetAd returns null when the pool is empty, which leads to the hidden branch
                    // below.
                    var ad = MainApplication.NativeAdManager.CachedAds.ContainsKey(uuid) ? MainApplication.NativeAdManager.CachedAds[uuid] : MainApplication.NativeAdManager.GetAd();

                    if (ad is not null)
                    {
                        MainApplication.NativeAdManager.CachedAds[uuid] = ad;

                        Target.RemoveAllViews();
                        Target.AddView(new MyNativeAdView(Context, ad));
                    }
                    else
                    {
                        Target.Visibility = Android.Views.ViewStates.Gone;
                    }
                }
                else if (MainApplication.NativeAdManager.CachedAds.ContainsKey(uuid))
                {
                    // A reused container still holding another row's ad view is cleared and gets a
                    // new view for this id's ad.
                    Target.RemoveAllViews();
                    Target.AddView(new MyNativeAdView(Context, MainApplication.NativeAdManager.CachedAds[uuid]));
                }
                else
                {
                    // A filled container whose id has no stored ad yet takes the next pooled ad.
                    var ad = MainApplication.NativeAdManager.GetAd();

                    if (ad is not null)
                    {
                        // The key was just checked to be absent, so Add cannot hit a duplicate
                        // here.
                        MainApplication.NativeAdManager.CachedAds.Add(uuid, ad);

                        Target.RemoveAllViews();
                        Target.AddView(new MyNativeAdView(Context, ad));
                    }
                    else
                    {
                        Target.Visibility = Android.Views.ViewStates.Gone;
                    }
                }
            }
            catch (Exception ex)
            {
                // Only the message is logged; the container keeps whatever visibility and children
                // it had when the exception was thrown.
                _logger.LogError("MyNativeAdViewBinding: " + ex.Message);
            }
        }
    }
}
