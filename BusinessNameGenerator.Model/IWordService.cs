namespace BusinessNameGenerator.Model
{
    /// <summary>
    /// Implicit values 0 to 2, ordered from shortest to longest.
    /// </summary>
    public enum Length
    {
        Short,
        Medium,
        Long
    }

    public enum Randomness
    {
        Low,
        Medium,
        High
    }

    /// <summary>
    /// AlreadyOwned sits before GeneralError, so GeneralError has value 8.
    /// </summary>
    public enum PurchaseResult
    {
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

    /// <summary>
    /// Evocative is 3, the last value added after Brandable.
    /// </summary>
    public enum Style
    {
        Auto,
        CompoundWords,
        Brandable,
        Evocative
    }
}
