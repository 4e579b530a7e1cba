using Android.App;
using BusinessNameGenerator.Core.ViewModels;
using BusinessNameGenerator.DataAccess;
using BusinessNameGenerator.Droid.Views;
using BusinessNameGenerator.Host;
using BusinessNameGenerator.Model;
using MvvmCross;
using Xunit;

namespace BusinessNameGenerator.Tests
{
    public class StartTests : AppTestBase
    {
        [Fact]
        public async Task FirstStart_ShowsPrivacy_ContinueNeedsTheTick_ThenMainWithTabsAndSamples()
        {
            // With no stored state, the start leads to the privacy screen.
            Start();
            Assert.IsType<PrivacyActivity>(Screen);

            var privacy = ViewModel<PrivacyViewModel>();
            // Continue without the tick only shows a toast.
            await Tap(privacy.ContinueCommand);
            Assert.Contains("[toast] " + Text(LanguageKey.MessageConfirm), Output);
            Assert.IsType<PrivacyActivity>(Screen);

            privacy.IsPrivacyPolicyConfirmed = true;
            await Tap(privacy.ContinueCommand);

            Assert.IsType<MainActivity>(Screen);
            // The privacy screen is finished once main opens.
            Assert.Single(Presenter.Activities);
            Assert.Equal("[screen] MainActivity (MainViewModel) \"Business Name Generator\" tabs: Home, Pro, Favorite, Settings", AndroidHost.DescribeScreen());
            // The first start seeds two sample favourites.
            var favorites = await Mvx.IoCProvider.Resolve<IFavoriteRepository>().GetAll();
            Assert.Equal(2, favorites.Count);
            Assert.Equal(2, Tab<FavoriteViewModel>().Favorite.Count);
        }

        [Fact]
        public async Task SecondStart_GoesStraightToTheMainScreen()
        {
            await StartOnMainScreen();

            Start();

            Assert.IsType<MainActivity>(Screen);
            Assert.DoesNotContain(Presenter.Activities, a => a is PrivacyActivity);
            // A second start adds no samples; the count stays at 2.
            Assert.Equal(2, Tab<FavoriteViewModel>().Favorite.Count);
        }

        [Fact]
        public void NoStoreServicesForTheUpdateCheck_TheLauncherStillMovesOn()
        {
            // The launcher goes on even when the update check cannot reach store services.
            Xamarin.Google.Android.Play.Core.AppUpdate.AppUpdateManagerFactory.StoreServicesUnavailable = true;

            Start();

            Assert.IsType<PrivacyActivity>(Screen);
        }

        [Fact]
        public async Task Offline_MainScreenShowsTheConnectionPopup_RetryShowsItAgainWhileOffline()
        {
            await StartOnMainScreen();
            Android.Net.ConnectivityManager.Online = false;

            Start();

            var popup = (AlertDialog)Dialog.LastShown;
            Assert.Contains($"[dialog] {Text(LanguageKey.ConnectionError)} | {Text(LanguageKey.MobileDataPopup)} | ({Text(LanguageKey.Retry)})", Output);
            // The dialog cannot be cancelled, so Retry is the only way out.
            Assert.False(popup.IsCancelable);
            popup.ClickButton(AlertDialog.ButtonPositive);
            // Retrying while offline shows a new dialog.
            Assert.NotSame(popup, Dialog.LastShown);

            Android.Net.ConnectivityManager.Online = true;
            var again = Dialog.LastShown;
            ((AlertDialog)again).ClickButton(AlertDialog.ButtonPositive);
            // Once online, Retry shows no further dialog.
            Assert.Same(again, Dialog.LastShown);
        }
    }
}
