/*
 * Declares asynchronous billing calls that check whether the item is already purchased and start a
 * purchase.
 */
using System.Threading.Tasks;

namespace BusinessNameGenerator.Core.Services
{
    public interface IBillingService
    {
        Task<bool> CheckIsPurchased();

        Task<bool> PurchaseItem();
    }
}
