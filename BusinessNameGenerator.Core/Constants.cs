using BusinessNameGenerator.Model;
using MvvmCross.ViewModels;

namespace BusinessNameGenerator.Core
{
    public class Constants
    {
        /// <summary>
        /// The light and dark variants are separate pages, so the caller picks one based on the
        /// current theme.
        /// </summary>
        public const string PRIVACY_POLICY_URL = "https://www.apps.example/apps/business-name-generator/privacy_policy.html";
        public const string PRIVACY_POLICY_URL_DARK = "https://www.apps.example/apps/business-name-generator/privacy_policy_dark.html";
        public const string CONTACT_MAIL = "contact@apps.example";
        public const string ADMOB_PUBLISHER_ID = "pub-0000000000000000";
        /// <summary>
        /// This is static but not const, so it can be changed at runtime, unlike the other entries.
        /// </summary>
        public static bool SHOW_SETTINGS = false;
        /// <summary>
        /// Shows the next view model as the only screen: the back stack is cleared.
        /// </summary>
        public static IMvxBundle ClearBackStackBundle => new MvxBundle(new Dictionary<string, string> { { "ClearBackStack", "true" } });
        /// <summary>
        /// Font families, as the start of Font member names, that only Pro users may pick.
        /// </summary>
        public static IEnumerable<string> PremiumFonts => Helper.PremiumFonts;
        public const string ADMOB_INTERSTITIAL_ID = "ca-app-pub-0000000000000000/0000000000";
    }
}
