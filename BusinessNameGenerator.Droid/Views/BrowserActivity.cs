using Android.App;
using Android.Webkit;
using BusinessNameGenerator.Core;
using BusinessNameGenerator.Core.ViewModels;
using BusinessNameGenerator.Model;

namespace BusinessNameGenerator.Droid.Views
{
    /// <summary>
    /// Shows the privacy policy, the dark page in night mode.
    /// </summary>
    [Activity(Theme = "@style/AppTheme", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait, LaunchMode = Android.Content.PM.LaunchMode.SingleTop)]
    public class BrowserActivity : BaseActivity<BrowserViewModel>
    {
        protected override void OnCreate(Android.OS.Bundle? bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.activity_browser);
            SetToolbar(GetTranslation(LanguageKey.PrivacyPolicy), true);
            // Night mode is read only here, so a later switch shows the other page only after the
            // activity is recreated.
            FindViewById<WebView>(Resource.Id.webView).LoadUrl(SettingsService.IsNightMode ? Constants.PRIVACY_POLICY_URL_DARK : Constants.PRIVACY_POLICY_URL);
        }
    }
}
