/*
 * Enumerations that name business categories and the actions that buttons and toggles can trigger.
 * TextModel stores a category as its integer value, so these numbers depend on member order.
 */
namespace BusinessNameGenerator.Model
{
    /// <summary>
    /// Members take implicit values counting up from 0, starting with None. Inserting or reordering
    /// members shifts the integers of every later member, which changes any stored integer values.
    /// </summary>
    public enum BusinessNameCategory
    {
        None,
        Advertising,
        Agritourism,
        Art,
        Business,
        Care,
        Catering,
        Clothes,
        Construction,
        Cosmetics,
        CyberSecurity,
        Ecommerce,
        Education,
        Food,
        Games,
        Graphics,
        Hairdressing,
        Handel,
        IT,
        Legal,
        Moto,
        Movies,
        Music,
        Photography,
        Repair,
        Security,
        Tourism,
        Transport,
        /// <summary>
        /// Any sits between the older members and a later block, so its number is 28 rather than 0
        /// or the last value.
        /// </summary>
        Any,
        Accessories,
        Books,
        Clothing,
        Fashion,
        FinanceMoney,
        FoodBeverage,
        Football,
        Health,
        Household,
        Outdoor,
        Retail,
        Sports,
        Tv,
        Telephone,
        Tattoo,
        Tools,
        Travel,
        Vacation,
        Weapons,
        Toys,
        Video,
        Technology
    }

    /// <summary>
    /// Each settings, home or keyword button carries one of these so a single handler can switch on
    /// which control was used.
    /// </summary>
    public enum ButtonAction
    {
        RestorePurchase,
        RemoveAds,
        RateApp,
        PrivacyPolicy,
        About,
        Contact,
        BrandNames,
        BusinessNames,
        RandomnessLow,
        RandomnessMedium,
        RandomnessHigh,
        StyleAuto,
        StyleCompoundWords,
        StyleBrandable,
        StyleEvocative,
        NightMode,
        LengthShort,
        LengthMedium,
        LengthLong,
        KeywordGenerator,
    }
}
