/*
 * Wraps the cross-platform in-app billing plugin to check whether the pro product is owned and to
 * buy it, returning a bool or a PurchaseResult rather than throwing. Both public methods pass the
 * fixed product id to a private routine. That routine connects to the store, does its work, and
 * disconnects in a finally block. Ownership checks skip any order whose id is in
 * SettingsService.RefundedOrders. Errors reported by the plugin during a purchase are turned into
 * app-level PurchaseResult codes.
 */
using BusinessNameGenerator.Model;
using Microsoft.Extensions.Logging;
using MvvmCross;
using Plugin.InAppBilling;

namespace BusinessNameGenerator.Service
{
    public class BillingService : IBillingService
    {
        private readonly ILogger _logger;

        /// <summary>
        /// Store product identifier used both for the ownership check and for the purchase.
        /// </summary>
        private readonly string PRODUCT_ID_PRO = "remove_ads";

        public BillingService()
        {
            // The logger factory comes from the MvvmCross IoC container, so ILoggerFactory must be
            // registered before this service is constructed.
            ILoggerFactory loggerFactory = Mvx.IoCProvider.Resolve<ILoggerFactory>();
            _logger = loggerFactory.CreateLogger(GetType().Name);
        }

        public async Task<bool> CheckIsProPurchased()
        {
            return await CheckIsPurchased(PRODUCT_ID_PRO);
        }

        public async Task<PurchaseResult> PurchasePro()
        {
            return await PurchaseItem(PRODUCT_ID_PRO);
        }

        private async Task<bool> CheckIsPurchased(string productId)
        {
            // Unsupported platforms report not purchased without contacting the store, and because
            // this return comes before the try, no disconnect is attempted.
            if (!CrossInAppBilling.IsSupported)
            {
                return false;
            }

            try
            {
                var billing = CrossInAppBilling.Current;
                var isConnected = await billing.ConnectAsync(true);
                if (!isConnected)
                {
                    return false;
                }

                var transactionHistory = await billing.GetPurchasesHistoryAsync(ItemType.InAppPurchase);
                // Any history entry, whatever its product, counts as owning pro if it is dated
                // before this UTC cutoff and its id is not in the refunded list. Later purchases
                // are judged only by the current purchases query below.
                var paymentFixUpdate = new DateTime(2022, 12, 1).ToUniversalTime();
                if (transactionHistory.Any(x => x.TransactionDateUtc < paymentFixUpdate && !SettingsService.RefundedOrders.Contains(x.Id)))
                {
                    return true;
                }

                var transactions = await billing.GetPurchasesAsync(ItemType.InAppPurchase);
                // A purchase counts only if it matches the product, is in the Purchased state and
                // has an id absent from the refunded list.
                if (transactions.Any(x => x.ProductId == productId && x.State == PurchaseState.Purchased && !SettingsService.RefundedOrders.Contains(x.Id)))
                {
                    return true;
                }
            }
            catch (Exception e)
            {
                // The exception is logged with an empty message, execution falls through to return
                // false, and the finally block still disconnects.
                _logger.LogError(e, "");
            }
            finally
            {
                await CrossInAppBilling.Current.DisconnectAsync();
            }

            return false;
        }

        private async Task<PurchaseResult> PurchaseItem(string productId)
        {
            var billing = CrossInAppBilling.Current;

            try
            {
                var isConnected = await billing.ConnectAsync(true);
                if (!isConnected)
                {
                    return PurchaseResult.BillingUnavailable;
                }

                var purchase = await billing.PurchaseAsync(productId, ItemType.InAppPurchase);
                // A null purchase, or any state other than Purchased, skips this block and ends at
                // the GeneralError return below.
                if (purchase != null && purchase.State == PurchaseState.Purchased)
                {
                    var isFinalized = false;

                    // Only unacknowledged purchases are finalized here. First throws if the result
                    // has no entry for this transaction, and the general catch then yields
                    // GeneralError.
                    if (purchase.IsAcknowledged == false)
                    {
                        var isSuccess = await billing.FinalizePurchaseAsync(purchase.TransactionIdentifier).ConfigureAwait(false);
                        isFinalized = isSuccess.First(x => x.Item1 == purchase.TransactionIdentifier).Item2;

                        if (!isFinalized)
                        {
                            await Task.Delay(1000).ConfigureAwait(false); // Сделал задержку после чего проверяем повторно, иначе валится крашами
                            isSuccess = await billing.FinalizePurchaseAsync(purchase.TransactionIdentifier).ConfigureAwait(false);
                            isFinalized = isSuccess.FirstOrDefault(x => x.Item1 == purchase.TransactionIdentifier).Item2;
                        }
                    }

                    return isFinalized ? PurchaseResult.Purchased : PurchaseResult.GeneralError;
                }
            }
            catch (InAppBillingPurchaseException pEx)
            {
                _logger.LogError(pEx, "");
                // Maps plugin error codes onto app results, including both restore errors. Any
                // code not listed becomes GeneralError.
                switch (pEx.PurchaseError)
                {
                    case PurchaseError.AppStoreUnavailable:
                        return PurchaseResult.AppStoreUnavailable;

                    case PurchaseError.InvalidOfferedPriceForProduct:
                        return PurchaseResult.PaymentInvalid;

                    case PurchaseError.InvalidProduct:
                        return PurchaseResult.ItemUnavailable;

                    case PurchaseError.UserCancelled:
                        return PurchaseResult.UserCancelled;

                    case PurchaseError.ConsumerHasNoAccess:
                        return PurchaseResult.PaymentNotAllowed;

                    case PurchaseError.RestoreFailed:
                        return PurchaseResult.BillingUnavailable;

                    case PurchaseError.RestoreCanceled:
                        return PurchaseResult.UserCancelled;

                    case PurchaseError.AlreadyOwned:
                        return PurchaseResult.AlreadyOwned;

                    default:
                        return PurchaseResult.GeneralError;
                }
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, "");
            }
            finally
            {
                // Runs on every exit from the try, including the early BillingUnavailable return
                // and the mapped error returns.
                await billing.DisconnectAsync();
            }

            return PurchaseResult.GeneralError;
        }
    }
}
