/*
 * Adds no members to the base view model, so its screen relies only on the shared services and
 * helpers.
 */
using Microsoft.Extensions.Logging;
using MvvmCross.Navigation;

namespace BusinessNameGenerator.Core.ViewModels
{
    public class BrowserViewModel : BaseViewModel
    {
        public BrowserViewModel(ILoggerFactory logProvider, IMvxNavigationService navigationService) : base(logProvider, navigationService)
        {
        }
    }
}
