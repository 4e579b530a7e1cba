/*
 * Runs the Pro unlock purchase and restore. UnlockProCommand stops at once when there is no
 * connection. Otherwise it shows a loader while billingService.PurchasePro runs, and turns each
 * result into a toast. AlreadyOwned goes to RestorePurchase, which stores any refunded order ids,
 * re-checks ownership and sets SettingsService.IsPro from that check. Whenever IsPro ends up true,
 * MainViewModel is opened with the back stack cleared, so the app restarts from its main screen.
 */
using System.Linq;
using System.Threading.Tasks;
using BusinessNameGenerator.Model;
using Microsoft.Extensions.Logging;
using MvvmCross.Commands;
using MvvmCross.Navigation;

namespace BusinessNameGenerator.Core.ViewModels;

public class ProViewModel : BaseViewModel
{
    public ProViewModel(ILoggerFactory logProvider, IMvxNavigationService navigationService) : base(logProvider, navigationService)
    {
    }

    private IMvxAsyncCommand _unlockProCommand;
    public IMvxAsyncCommand UnlockProCommand => _unlockProCommand ?? (_unlockProCommand = new MvxAsyncCommand(async () =>
    {
        if (!helperService.IsConnected)
        {
            ShowToast(GetTranslation(Model.LanguageKey.NoInternetConnection));
            return;
        }

        // The using block hides the loader when the block exits, on every path including the early
        // return.
        using (loaderService.Loading(GetTranslation(Model.LanguageKey.ActivatingPro)))
        {
            var purchaseResult = await billingService.PurchasePro();
            switch (purchaseResult)
            {
                // Returns at once, so the IsPro check after the switch is not reached on this
                // path.
                case PurchaseResult.Purchased:
                    Log.LogDebug(TAG, "Purchased");
                    SettingsService.IsPro = true;
                    ShowToast(Model.LanguageKey.AppUnlocked, true);
                    return;
                case PurchaseResult.UserCancelled:
                    ShowToast(Model.LanguageKey.CanceledOrder, true);
                    break;
                case PurchaseResult.ServiceUnavailable:
                    ShowToast(Model.LanguageKey.ServiceUnavailable, true);
                    break;
                case PurchaseResult.PaymentInvalid:
                    ShowToast(Model.LanguageKey.InvalidProduct, true);
                    break;
                case PurchaseResult.UnknownInApp:
                    ShowToast(Model.LanguageKey.UnknownProduct, true);
                    break;
                case PurchaseResult.FeatureNotSupported:
                    ShowToast(Model.LanguageKey.UnsupportFeature, true);
                    break;
                case PurchaseResult.ItemUnavailable:
                    ShowToast(Model.LanguageKey.ItemUnavailable, true);
                    break;
                case PurchaseResult.AlreadyOwned:
                    await RestorePurchase();
                    break;
                case PurchaseResult.WaitingForPayment:
                    ShowToast(Model.LanguageKey.WaitingPayment, true);
                    break;
            }

            // Reached for every result except Purchased; IsPro can be true here because of
            // RestorePurchase or because it was already set earlier.
            if (SettingsService.IsPro)
            {
                await NavigationService.Navigate<MainViewModel>(Constants.ClearBackStackBundle);
            }
        }
    }));

    private async Task RestorePurchase()
    {
        var refundedOrdersId = await GetRefundedOrders();
        // Refunded ids are saved only when there are any, so an empty result does not overwrite a
        // list stored earlier.
        if (refundedOrdersId.Any())
        {
            SettingsService.RefundedOrders = refundedOrdersId;
        }

        // Ownership is taken from the billing check, so this can also set IsPro back to false.
        SettingsService.IsPro = await billingService.CheckIsProPurchased();
        var toastMessageKey = SettingsService.IsPro ? Model.LanguageKey.RestoredProVersion : Model.LanguageKey.NoPurchaseToRestore;
        ShowToast(GetTranslation(toastMessageKey));
        if (SettingsService.IsPro)
        {
            await NavigationService.Navigate<MainViewModel>(Constants.ClearBackStackBundle);
        }
    }
}
