/*
 * Stores the app's preferences in the platform settings store through CrossSettings, one property
 * per value. Each property reads its own fixed key, falls back to a default when nothing is
 * stored, and writes the value straight back on set. Nothing is cached, so every read goes to the
 * store. Lists are kept as JSON strings: Favorite hands the raw JSON to callers, while
 * RefundedOrders converts to and from a List<string> itself.
 */
using Newtonsoft.Json;
using Plugin.Settings;
using Plugin.Settings.Abstractions;
using System;
using System.Collections.Generic;

namespace BusinessNameGenerator.Model
{
    public static class SettingsService
    {
        /// <summary>
        /// Resolved on every access rather than held in a field.
        /// </summary>
        static ISettings AppSettings
        {
            get
            {
                return CrossSettings.Current;
            }
        }

        /// <summary>
        /// Each key is an opaque fixed string; changing one makes the value stored under the old
        /// key unreachable, so the property falls back to its default.
        /// </summary>
        static readonly string IS_PRIVACY_CONFIRMED = "48a34468-7613-493f-b541-a4ed2c84469a";

        public static bool IsPrivacyConfirmed
        {
            get
            {
                return AppSettings.GetValueOrDefault(IS_PRIVACY_CONFIRMED, false);
            }
            set
            {
                AppSettings.AddOrUpdateValue(IS_PRIVACY_CONFIRMED, value);
            }
        }

        static readonly string IS_NIGHT_MODE = "b07c4e92-0f13-4e51-9bd3-75afdbda5b28";

        public static bool IsNightMode
        {
            get
            {
                return AppSettings.GetValueOrDefault(IS_NIGHT_MODE, false);
            }
            set
            {
                AppSettings.AddOrUpdateValue(IS_NIGHT_MODE, value);
            }
        }

        static readonly string IS_ENGLISH_LANGUAGE = "471ba278-2a6e-40b5-a39f-3cdc10ff7081";

        public static bool IsEnglishLanguage
        {
            get
            {
                return AppSettings.GetValueOrDefault(IS_ENGLISH_LANGUAGE, false);
            }
            set
            {
                AppSettings.AddOrUpdateValue(IS_ENGLISH_LANGUAGE, value);
            }
        }

        static readonly string FAVORITE = "13ba1f0d-d418-4d94-851d-a553db124744";

        public static string Favorite
        {
            get
            {
                // With nothing stored, the default is an empty list serialized to "[]", so a fresh
                // install deserializes to an empty list rather than null.
                return AppSettings.GetValueOrDefault(FAVORITE, JsonConvert.SerializeObject(new List<OldResultModel>()));
            }
            set
            {
                // Takes the whole list as JSON; callers rewrite it in full after each change.
                AppSettings.AddOrUpdateValue(FAVORITE, value);
            }
        }

        static readonly string IS_DISABLED_ADS = "08160de6-2079-4c4c-86ce-2a50e1303281";

        public static bool IsDisabledAds
        {
            get
            {
                return AppSettings.GetValueOrDefault(IS_DISABLED_ADS, false);
            }
            set
            {
                AppSettings.AddOrUpdateValue(IS_DISABLED_ADS, value);
            }
        }

        static readonly string LAST_INTERSTITIAL_DISPLAY_DATE = "e1d5f44b-580d-4773-92c3-693fff3fbb9c";

        public static DateTime LastInterstitialDisplayDate
        {
            get
            {
                // MinValue stands for never, so the time elapsed since it is larger than any
                // realistic interval.
                return AppSettings.GetValueOrDefault(LAST_INTERSTITIAL_DISPLAY_DATE, DateTime.MinValue);
            }
            set
            {
                AppSettings.AddOrUpdateValue(LAST_INTERSTITIAL_DISPLAY_DATE, value);
            }
        }

        static readonly string FAVORITE_VIEW_APPEARED_COUNT = "4c898a60-d098-4f54-aa8c-e7282cc98fc8";

        public static int FavoriteViewAppearedCount
        {
            get
            {
                // Counters default to 0 and change only when a caller reads, adds and writes back;
                // the property itself doesn't increment.
                return AppSettings.GetValueOrDefault(FAVORITE_VIEW_APPEARED_COUNT, 0);
            }
            set
            {
                AppSettings.AddOrUpdateValue(FAVORITE_VIEW_APPEARED_COUNT, value);
            }
        }

        static readonly string INPUT_KEYBOARD_VIEW_APPEARED_COUNT = "3acb2574-0daa-4a62-a2ae-605c5ff73339";

        public static int InputKeyboardViewAppearedCount
        {
            get
            {
                return AppSettings.GetValueOrDefault(INPUT_KEYBOARD_VIEW_APPEARED_COUNT, 0);
            }
            set
            {
                AppSettings.AddOrUpdateValue(INPUT_KEYBOARD_VIEW_APPEARED_COUNT, value);
            }
        }

        static readonly string DEFAULT_LANGUAGE = "951a16c2-6e31-46de-baf2-2ae6f8dcd1a4";

        public static string DefaultLanguage
        {
            get
            {
                // An empty string stands for no stored choice.
                return AppSettings.GetValueOrDefault(DEFAULT_LANGUAGE, string.Empty);
            }
            set
            {
                AppSettings.AddOrUpdateValue(DEFAULT_LANGUAGE, value);
            }
        }

        static readonly string IS_PRO = "5b0d2f8e-3c1a-4e7b-9f62-8d4a1c7e0b35";

        public static bool IsPro
        {
            get
            {
                return AppSettings.GetValueOrDefault(IS_PRO, false);
            }
            // IsPro and IsPurchaseValidated both default to false and are set independently of
            // each other.
            set
            {
                AppSettings.AddOrUpdateValue(IS_PRO, value);
            }
        }

        static readonly string IS_PURCHASE_VALIDATED = "c3e8a5d1-7b24-4f09-a6de-2f91b8c04e73";

        public static bool IsPurchaseValidated
        {
            get
            {
                return AppSettings.GetValueOrDefault(IS_PURCHASE_VALIDATED, false);
            }
            set
            {
                AppSettings.AddOrUpdateValue(IS_PURCHASE_VALIDATED, value);
            }
        }

        static readonly string REFUNDED_ORDERS = "9a71f4c2-0e6b-4d38-b5a9-61c2e7d83f10";

        public static List<string> RefundedOrders
        {
            get
            {
                // Stored as the JSON of the order ids; nothing stored means no refunds.
                return JsonConvert.DeserializeObject<List<string>>(AppSettings.GetValueOrDefault(REFUNDED_ORDERS, "[]"));
            }
            set
            {
                // The getter deserializes a new list on each read, so adding to the returned list
                // changes nothing until that list is assigned back here.
                AppSettings.AddOrUpdateValue(REFUNDED_ORDERS, JsonConvert.SerializeObject(value));
            }
        }

        static readonly string APP_RUN_COUNT = "e04b96d7-2f5c-4a81-8c3e-b7d15a9f6c22";

        public static int AppRunCount
        {
            get
            {
                return AppSettings.GetValueOrDefault(APP_RUN_COUNT, 0);
            }
            set
            {
                AppSettings.AddOrUpdateValue(APP_RUN_COUNT, value);
            }
        }

        static readonly string SELECTED_SORT_TYPE = "71d3c8b5-a94e-4f26-8b07-3e5f2c9a1d64";

        public static SortType SelectedSortType
        {
            get
            {
                // DateDesc is used until a sort type has been saved.
                return AppSettings.GetValueOrDefault(SELECTED_SORT_TYPE, SortType.DateDesc);
            }
            set
            {
                AppSettings.AddOrUpdateValue(SELECTED_SORT_TYPE, value);
            }
        }

        static readonly string DEFAULT_TEXT_SIZE = "2f6a9e13-5d87-4c0b-91e4-a8c3d7b25f90";

        public static float DefaultTextSize
        {
            get
            {
                // Defaults are 12 for MinTextSize, 32 here and 72 for MaxTextSize, so the defaults
                // keep min ≤ default ≤ max; the setters store any value as given.
                return AppSettings.GetValueOrDefault(DEFAULT_TEXT_SIZE, 32f);
            }
            set
            {
                AppSettings.AddOrUpdateValue(DEFAULT_TEXT_SIZE, value);
            }
        }

        static readonly string MIN_TEXT_SIZE = "b86e2d4a-1f39-4e75-a0c8-5d9b3e7f1a26";

        public static float MinTextSize
        {
            get
            {
                return AppSettings.GetValueOrDefault(MIN_TEXT_SIZE, 12f);
            }
            set
            {
                AppSettings.AddOrUpdateValue(MIN_TEXT_SIZE, value);
            }
        }

        static readonly string MAX_TEXT_SIZE = "4d1c7a95-e2b8-4f63-9a0d-c6e8f3b52d17";

        public static float MaxTextSize
        {
            get
            {
                return AppSettings.GetValueOrDefault(MAX_TEXT_SIZE, 72f);
            }
            set
            {
                AppSettings.AddOrUpdateValue(MAX_TEXT_SIZE, value);
            }
        }

        static readonly string NPA = "f2a85c3e-6b1d-4907-8e4f-1c7d9b3a6e58";

        public static string Npa
        {
            get
            {
                // "1" asks for non-personalised ads until consent says otherwise.
                return AppSettings.GetValueOrDefault(NPA, "1");
            }
            set
            {
                AppSettings.AddOrUpdateValue(NPA, value);
            }
        }

        static readonly string IS_CONSENT_GRANTED = "83e6b1f9-4c2a-4d75-b0e3-9a5f7c1d2e84";

        public static bool IsConsentGranted
        {
            get
            {
                // Kept separately from Npa; setting one leaves the other unchanged.
                return AppSettings.GetValueOrDefault(IS_CONSENT_GRANTED, false);
            }
            set
            {
                AppSettings.AddOrUpdateValue(IS_CONSENT_GRANTED, value);
            }
        }
    }
}
