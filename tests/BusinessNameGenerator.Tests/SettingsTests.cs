using Android.App;
using BusinessNameGenerator.Core;
using BusinessNameGenerator.Core.ViewModels;
using BusinessNameGenerator.Droid.Views;
using BusinessNameGenerator.Host;
using BusinessNameGenerator.Model;
using Plugin.InAppBilling;
using Xunit;

namespace BusinessNameGenerator.Tests
{
    public class SettingsTests : AppTestBase
    {
        private static async Task Select(ButtonAction action)
        {
            var settings = Tab<SettingsViewModel>();
            // Waits for idle so that any screen or dialog it opens is in place.
            await settings.SelectSettingCommand.ExecuteAsync(settings.Settings.OfType<SettingButtonModel>().First(b => b.ButtonAction == action));
            AndroidHost.WaitForIdle();
        }

        [Fact]
        public async Task NightMode_IsStored_RebuildsTheMainScreenInTheNightTheme_AndPicksTheDarkPolicyPage()
        {
            await StartOnMainScreen();
            var main = Screen;

            // Checking the switch alone triggers the rebuild. Until waits for a new MainActivity
            // instance.
            Tab<SettingsViewModel>().Settings.OfType<SettingButtonModel>().First(b => b.ButtonAction == ButtonAction.NightMode).IsChecked = true;
            Until(() => Screen != main && Screen is MainActivity);
            AndroidHost.WaitForIdle();

            Assert.True(SettingsService.IsNightMode);
            // The old main screen is finished, not kept under the new one.
            Assert.Single(Presenter.Activities);
            Assert.Equal(Droid.Resource.Style.Theme_Splash_Night, Screen.ThemeResId);

            await Select(ButtonAction.PrivacyPolicy);
            Assert.IsType<BrowserActivity>(Screen);
            // In night mode the policy link switches to the dark page.
            Assert.Contains("[web] " + Constants.PRIVACY_POLICY_URL_DARK, Output);
        }

        [Fact]
        public async Task About_Rate_Contact_AndThePolicyPage()
        {
            await StartOnMainScreen();

            await Select(ButtonAction.About);
            // The version line starts after a "\r\n" break inside the dialog message.
            Assert.Contains($"[dialog] {Text(LanguageKey.AppName)} | \r\n{Text(LanguageKey.Version)} 1.0 | ({Text(LanguageKey.Ok)})", Output);
            await Select(ButtonAction.RateApp);
            Assert.Contains("[intent] android.intent.action.VIEW market://details?id=businessnamegenerator.droid", Output);
            await Select(ButtonAction.Contact);
            Assert.Contains("[intent] android.intent.action.SENDTO mailto:support@mail.example android.intent.extra.SUBJECT=GOOD BRAND", Output);
            await Select(ButtonAction.PrivacyPolicy);
            Assert.Contains("[web] " + Constants.PRIVACY_POLICY_URL, Output);

            Screen.OnBackPressed();
            Assert.IsType<MainActivity>(Screen);
        }

        [Fact]
        public async Task UnlockPro_OfflineSaysSo_OnlineTheStoreAnswersUnpaid_AndProStaysLocked()
        {
            await StartOnMainScreen();
            var pro = Tab<ProViewModel>();

            // The connection is checked before the store is asked.
            Android.Net.ConnectivityManager.Online = false;
            await Tap(pro.UnlockProCommand);
            Assert.Contains("[toast] " + Text(LanguageKey.NoInternetConnection), Output);

            Android.Net.ConnectivityManager.Online = true;
            await Tap(pro.UnlockProCommand);
            // The store answers unpaid. The Pro tab reports CanceledOrder while the RemoveAds
            // setting reports CanceledPurchase for the same outcome.
            Assert.Contains("[toast] " + Text(LanguageKey.CanceledOrder), Output);
            await Select(ButtonAction.RemoveAds);
            Assert.Contains("[toast] " + Text(LanguageKey.CanceledPurchase), Output);

            Assert.False(SettingsService.IsPro);
            Assert.Contains(Presenter.Tabs, t => t is ProFragment);
        }

        [Fact]
        public async Task RestorePurchase_NoneFound_ARefundedOrderDoesNotCount_ARecordedPurchaseTurnsProOn()
        {
            await StartOnMainScreen();

            await Select(ButtonAction.RestorePurchase);
            Assert.Contains("[toast] " + Text(LanguageKey.ProNotFound), Output);
            Assert.False(SettingsService.IsPro);

            var purchase = CrossInAppBilling.RecordPurchase("remove_ads");
            // An order listed in RefundedOrders is ignored when restoring.
            SettingsService.RefundedOrders = new List<string> { purchase.Id };
            await Select(ButtonAction.RestorePurchase);
            Assert.False(SettingsService.IsPro);

            SettingsService.RefundedOrders = new List<string>();
            await Select(ButtonAction.RestorePurchase);
            Assert.Contains("[toast] " + Text(LanguageKey.YouAreUsingPro), Output);
            Assert.True(SettingsService.IsPro);
            // Once Pro is on, the Pro tab and the RemoveAds setting both disappear.
            Assert.Equal("[screen] MainActivity (MainViewModel) \"Business Name Generator\" tabs: Home, Favorite, Settings", AndroidHost.DescribeScreen());
            Assert.DoesNotContain(Tab<SettingsViewModel>().Settings.OfType<SettingButtonModel>(), b => b.ButtonAction == ButtonAction.RemoveAds);
        }
    }
}
