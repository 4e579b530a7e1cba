/*
 * Names each possible outcome of an in-app purchase attempt, either success or a specific failure.
 */
namespace BusinessNameGenerator.Model
{
    public enum PurchaseResult
    {
        /// <summary>
        /// Purchased is zero, the enum's default value, and later members count upward in
        /// declaration order.
        /// </summary>
        Purchased,
        BillingUnavailable,
        UserCancelled,
        AppStoreUnavailable,
        PaymentNotAllowed,
        PaymentInvalid,
        ServiceUnavailable,
        AlreadyOwned,
        GeneralError,
        ItemUnavailable,
        UnknownInApp,
        FeatureNotSupported,
        WaitingForPayment,
        DeveloperError,
        UnexpectedError
    }
}
