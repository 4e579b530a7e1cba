using MvvmCross;
using Plugin.InAppBilling;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace BusinessNameGenerator.Core.Services
{
    /// <summary>
    /// Handles the one-time purchase that removes adverts. Each call connects to the store and
    /// disconnects in finally, whatever the result.
    /// </summary>
    public class BillingService : IBillingService
    {
        private readonly IFirebaseAnalyticsService _analyticsService;
        private readonly string PRODUCT_ID = "remove_ads";

        public BillingService()
        {
            _analyticsService = Mvx.IoCProvider.Resolve<IFirebaseAnalyticsService>();
        }

        /// <summary>
        /// Returns false when billing is not supported, when the connection fails, or when an error
        /// occurs. Returns true only if a purchase of the product is on record.
        /// </summary>
        public async Task<bool> CheckIsPurchased()
        {
            var isInAppBillingSupported = CrossInAppBilling.IsSupported;

            if (!isInAppBillingSupported)
                return false;

            try
            {
                var billing = CrossInAppBilling.Current;

                if (!await billing.ConnectAsync())
                    return false;

                var purchases = await billing.GetPurchasesAsync(ItemType.InAppPurchase);
                if (purchases?.Any(p => p.ProductId == PRODUCT_ID) ?? false)
                    return true;
            }
            catch (Exception ex)
            {
                _analyticsService.LogError(ex.Message);
            }
            finally
            {
                // The disconnect also runs after the early returns inside try.
                await CrossInAppBilling.Current.DisconnectAsync();
            }
            return false;
        }

        /// <summary>
        /// Returns true only when the purchase reaches the Purchased state and is acknowledged.
        /// Cancelled, pending and failed purchases return false.
        /// </summary>
        public async Task<bool> PurchaseItem()
        {
            var billing = CrossInAppBilling.Current;
            try
            {
                var connected = await billing.ConnectAsync();
                if (!connected)
                    return false;

                var purchase = await billing.PurchaseAsync(PRODUCT_ID, ItemType.InAppPurchase, null);

                if (purchase != null && purchase.State == PurchaseState.Purchased)
                {
                    var acknowledged = await billing.AcknowledgePurchaseAsync(purchase.PurchaseToken);

                    if (acknowledged)
                        return true;
                    else
                        return false;
                }
            }
            catch (InAppBillingPurchaseException purchaseEx)
            {
                _analyticsService.LogError(purchaseEx.Message);
            }
            catch (Exception ex)
            {
                //Something else has gone wrong, log it
                _analyticsService.LogError(ex.Message);
            }
            finally
            {
                await billing.DisconnectAsync();
            }
            return false;
        }
    }
}
