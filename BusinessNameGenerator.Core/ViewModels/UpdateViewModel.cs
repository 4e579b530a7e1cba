/*
 * Startup step after the update screen. It refreshes purchase state once, counts the run, then
 * opens PrivacyViewModel until privacy is confirmed, and MainViewModel after that.
 */
#region

using System;
using System.Linq;
using System.Threading.Tasks;
using BusinessNameGenerator.Model;
using Microsoft.Extensions.Logging;
using MvvmCross.Navigation;

#endregion

namespace BusinessNameGenerator.Core.ViewModels
{
    public class UpdateViewModel : BaseViewModel
    {
        public UpdateViewModel(ILoggerFactory logProvider, IMvxNavigationService navigationService) : base(logProvider, navigationService)
        {
        }
        
        public void Continue()
        {
            // Continue returns immediately. The work runs on a thread-pool task that the caller
            // never awaits.
            Task.Run(async () =>
            {
                await ValidatePurchase();
                
                // Incremented on every Continue, after the purchase check.
                SettingsService.AppRunCount++;
                
                if (!SettingsService.IsPrivacyConfirmed)
                {
                    await NavigationService.Navigate<PrivacyViewModel>();
                    return;
                }

                await NavigationService.Navigate<MainViewModel>(Constants.ClearBackStackBundle);
            });
        }

        private async Task ValidatePurchase()
        {
            Log.LogTrace(TAG + "." + nameof(ValidatePurchase));
            
            try
            {
                // The check runs once: after a pass that reaches the flag, later runs skip it.
                if (!SettingsService.IsPurchaseValidated)
                {
                    var refundedOrders = await GetRefundedOrders();
                    
                    if (refundedOrders.Any())
                    {
                        SettingsService.RefundedOrders = refundedOrders;
                    }
            
                    SettingsService.IsPro = await billingService.CheckIsProPurchased();
                
                    // Set last, so if the refund lookup or billing check throws, the flag stays
                    // false and the next start tries again.
                    SettingsService.IsPurchaseValidated = true;
                }
            }
            catch (Exception ex)
            {
                // The exception is logged and swallowed so startup navigation still goes ahead.
                Log.LogError(ex, "");
            }
        }
    }
}
