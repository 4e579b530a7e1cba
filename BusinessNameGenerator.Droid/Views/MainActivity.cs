using Android.App;
using BusinessNameGenerator.Core.ViewModels;
using BusinessNameGenerator.Droid.Common;

namespace BusinessNameGenerator.Droid.Views
{
    /// <summary>
    /// The tab host: Home, Pro (free users only), Favorites and Settings.
    /// </summary>
    [Activity(Theme = "@style/AppTheme", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait, LaunchMode = Android.Content.PM.LaunchMode.SingleTask)]
    public class MainActivity : BaseActivity<MainViewModel>
    {
        public static MainActivity Instance { get; private set; }

        protected override void OnCreate(Android.OS.Bundle? bundle)
        {
            base.OnCreate(bundle);
            Instance = this;
            SetContentView(Resource.Layout.activity_main);

            // Asked once the main screen shows; the answer sets the ads' personalisation.
            new ConsentManager(this).RequestConsentInfoUpdate();

            if (bundle == null)
            {
                ViewModel.ShowInitialViewModelsCommand.Execute();
            }
        }
    }
}
