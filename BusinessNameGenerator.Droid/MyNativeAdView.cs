/*
 * A FrameLayout that inflates the medium native-ad layout into itself and fills its TemplateView
 * with the given NativeAd on a white background. All the work happens in the constructor, so the
 * ad must already be loaded when the view is created.
 */
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Com.Google.Android.Ads.NativeTemplates;
using Android.Graphics.Drawables;
using Android.Graphics;
using Android.Gms.Ads.NativeAd;

namespace BusinessNameGenerator.Droid
{
    public class MyNativeAdView : FrameLayout
    {
        public MyNativeAdView(Context context, NativeAd nativeAd) : base(context)
        {
            Init(nativeAd);
        }

        private void Init(NativeAd nativeAd)
        {
            // Inflating with this view as root attaches the layout and returns the root itself, so
            // topLayout is this view; it is null only if no inflater was obtained.
            FrameLayout topLayout = Context.GetSystemService("layout_inflater").JavaCast<LayoutInflater>()?.Inflate(Resource.Layout.view_native_ad_medium, this) as FrameLayout;
            TemplateView template = topLayout.FindViewById<TemplateView>(Resource.Id.my_template);
            // The style is applied before the ad is bound to the template.
            template.SetStyles(new NativeTemplateStyle.Builder().WithMainBackgroundColor(new ColorDrawable(Color.White)).Build());
            template.SetNativeAd(nativeAd);
        }
    }
}
