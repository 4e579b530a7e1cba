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
        public const string ADMOB_INTERSTITIAL_ID = "ca-app-pub-0000000000000000/0000000000";
    }
}
