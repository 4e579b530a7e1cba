// Stand-in for the in-app billing plug-in (no store here): it answers unpaid. No purchase exists and a
// purchase does not go through (the buyer does not pay); only a test's own call to RecordPurchase puts one in the store.
namespace Plugin.InAppBilling
{
    public enum ItemType
    {
        InAppPurchase,
        Subscription
    }

    public enum PurchaseState
    {
        Unknown,
        Purchased,
        Canceled,
        Pending
    }

    public enum PurchaseError
    {
        GeneralError,
        AppStoreUnavailable,
        BillingUnavailable,
        PaymentInvalid,
        PaymentNotAllowed,
        ItemUnavailable,
        AlreadyOwned,
        InvalidOfferedPriceForProduct,
        InvalidProduct,
        UserCancelled,
        ConsumerHasNoAccess,
        RestoreFailed,
        RestoreCanceled
    }

    public class InAppBillingPurchaseException : Exception
    {
        public InAppBillingPurchaseException(PurchaseError error) : base(error.ToString())
        {
            PurchaseError = error;
        }

        public PurchaseError PurchaseError { get; }
    }

    public class InAppBillingPurchase
    {
        public string Id { get; set; }
        public string ProductId { get; set; }
        public string TransactionIdentifier { get; set; }
        public DateTime TransactionDateUtc { get; set; }
        public PurchaseState State { get; set; }
        public bool? IsAcknowledged { get; set; }
    }

    public interface IInAppBilling
    {
        /// <summary>
        /// Connecting always succeeds here, with no store to reach.
        /// </summary>
        Task<bool> ConnectAsync(bool enablePendingPurchases = true);
        Task DisconnectAsync();
        Task<IEnumerable<InAppBillingPurchase>> GetPurchasesAsync(ItemType itemType);
        Task<IEnumerable<InAppBillingPurchase>> GetPurchasesHistoryAsync(ItemType itemType);
        Task<InAppBillingPurchase> PurchaseAsync(string productId, ItemType itemType);
        Task<IEnumerable<(string Id, bool Success)>> FinalizePurchaseAsync(params string[] transactionIdentifier);
    }

    public static class CrossInAppBilling
    {
        public static bool IsSupported => true;

        public static IInAppBilling Current { get; } = new UnpaidStore();

        /// <summary>
        /// For tests only: records a purchase of the product, as if the store had been paid.
        /// </summary>
        public static InAppBillingPurchase RecordPurchase(string productId, DateTime? transactionDateUtc = null)
        {
            var id = "GPA." + Guid.NewGuid().ToString("N");
            var purchase = new InAppBillingPurchase
            {
                Id = id,
                ProductId = productId,
                TransactionIdentifier = id,
                TransactionDateUtc = transactionDateUtc ?? DateTime.UtcNow,
                State = PurchaseState.Purchased,
                IsAcknowledged = true
            };
            lock (UnpaidStore.Purchases)
            {
                UnpaidStore.Purchases.Add(purchase);
            }
            return purchase;
        }

        /// <summary>
        /// For tests only: forgets every recorded purchase.
        /// </summary>
        public static void ClearPurchases()
        {
            lock (UnpaidStore.Purchases)
            {
                UnpaidStore.Purchases.Clear();
            }
        }

        private class UnpaidStore : IInAppBilling
        {
            internal static readonly List<InAppBillingPurchase> Purchases = new List<InAppBillingPurchase>();

            public Task<bool> ConnectAsync(bool enablePendingPurchases = true) => Task.FromResult(true);

            public Task DisconnectAsync() => Task.CompletedTask;

            /// <summary>
            /// The item type is ignored, so in-app and subscription queries both return every
            /// recorded purchase.
            /// </summary>
            public Task<IEnumerable<InAppBillingPurchase>> GetPurchasesAsync(ItemType itemType) => Task.FromResult(Recorded());

            public Task<IEnumerable<InAppBillingPurchase>> GetPurchasesHistoryAsync(ItemType itemType) => Task.FromResult(Recorded());

            /// <summary>
            /// An owned product is refused as already owned; any other purchase is left unpaid, as a buyer who cancels.
            /// </summary>
            public Task<InAppBillingPurchase> PurchaseAsync(string productId, ItemType itemType)
            {
                if (Recorded().Any(p => p.ProductId == productId))
                {
                    throw new InAppBillingPurchaseException(PurchaseError.AlreadyOwned);
                }
                Console.WriteLine($"[billing] purchase of {productId} not paid");
                throw new InAppBillingPurchaseException(PurchaseError.UserCancelled);
            }

            public Task<IEnumerable<(string Id, bool Success)>> FinalizePurchaseAsync(params string[] transactionIdentifier) =>
                Task.FromResult(transactionIdentifier.Select(id => (id, Recorded().Any(p => p.TransactionIdentifier == id))));

            private static IEnumerable<InAppBillingPurchase> Recorded()
            {
                lock (Purchases)
                {
                    return Purchases.ToList();
                }
            }
        }
    }
}
