using Android.App;
using BusinessNameGenerator.Core.ViewModels;

namespace BusinessNameGenerator.Droid.Views
{
    /// <summary>
    /// The first-run screen: accept the privacy policy to continue.
    /// </summary>
    [Activity(Theme = "@style/AppTheme", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait, LaunchMode = Android.Content.PM.LaunchMode.SingleTop)]
    public class PrivacyActivity : BaseActivity<PrivacyViewModel>
    {
        protected override void OnCreate(Android.OS.Bundle? bundle)
        {
            base.OnCreate(bundle);
            // No Cheeseknife.Bind follows, as this activity declares no bound fields.
            SetContentView(Resource.Layout.activity_privacy);
            SetToolbar(GetTranslation(BusinessNameGenerator.Model.LanguageKey.PrivacyPolicy));
        }
    }
}
