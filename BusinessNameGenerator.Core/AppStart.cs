/*
 * Picks the first screen at startup: while the stored privacy confirmation is false, the privacy
 * view model opens; otherwise the main view model does.
 */
using BusinessNameGenerator.Core.ViewModels;
using BusinessNameGenerator.Model;
using MvvmCross.ViewModels;
using System.Threading.Tasks;
using MvvmCross.Navigation;

namespace BusinessNameGenerator.Core
{
    public class AppStart : MvxAppStart
    {
        public AppStart(IMvxApplication app, IMvxNavigationService mvxNavigationService)
            : base(app, mvxNavigationService)
        {

        }

        protected override Task NavigateToFirstViewModel(object hint = null)
        {
            // An unset flag reads as false, so a fresh install lands on the privacy screen.
            if(!SettingsService.IsPrivacyConfirmed)
            {
                return NavigationService.Navigate<PrivacyViewModel>();
            }
            return NavigationService.Navigate<MainViewModel>();
        }
    }
}
