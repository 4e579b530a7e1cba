/*
 * Contract for checking ownership of, and buying, the pro upgrade through the store.
 */
using BusinessNameGenerator.Model;

namespace BusinessNameGenerator.Service
{
    public interface IBillingService
    {
        Task<bool> CheckIsProPurchased();

        Task<PurchaseResult> PurchasePro();
    }
}
