/*
 * Shows the keyword-generator list settings screen and answers the view model's ShowAdEvent with
 * an interstitial ad. When an ad is shown, ContinueCommand is handed to its
 * FullScreenContentCallback; when none is available, the command runs directly. The handler is
 * subscribed in OnCreate and removed in OnDestroy.
 */
using Android.App;
using Android.Content;
using BusinessNameGenerator.Core.ViewModels;
using BusinessNameGenerator.Droid.Listeners;
using CheeseBind;

namespace BusinessNameGenerator.Droid.Views
{
    [Activity(Theme = "@style/AppTheme", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait, LaunchMode = Android.Content.PM.LaunchMode.SingleTop)]
    public class KeywordGeneratorSettingsActivity : BaseActivity<KeywordGeneratorSettingsViewModel>
    {
        protected override void OnCreate(Android.OS.Bundle? bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.activity_generator_settings_keyword);
            Cheeseknife.Bind(this);
            SetToolbar(GetTranslation(BusinessNameGenerator.Model.LanguageKey.ListSettings));

            ViewModel.ShowAdEvent += ShowAdEvent_Handler;
        }

        protected override void OnDestroy()
        {
            ViewModel.ShowAdEvent -= ShowAdEvent_Handler;
            base.OnDestroy();
        }

        private void ShowAdEvent_Handler(object? sender, EventArgs e)
        {
            // Both the ad call and the direct command run happen on the UI thread, whatever thread
            // raised the event.
            RunOnUiThread(() =>
            {
                var isShownAd = MainApplication.InterstitialAdManager.ShowAdIfAvailable(new FullScreenContentCallback(ViewModel.ContinueCommand));

                if (!isShownAd)
                {
                    ViewModel.ContinueCommand.Execute();
                }
            });
        }
    }
}
