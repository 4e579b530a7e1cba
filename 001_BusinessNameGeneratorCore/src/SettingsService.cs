using BusinessNameGenerator.Core.Models;
using Newtonsoft.Json;
using Plugin.Settings;
using Plugin.Settings.Abstractions;
using System;
using System.Collections.Generic;

namespace BusinessNameGenerator.Core
{
    /// <summary>
    /// Each key is a fixed GUID string. Changing one orphans the value already stored under the old
    /// key, and the getter falls back to its default.
    /// </summary>
    public static class SettingsService
    {
        static ISettings AppSettings
        {
            get
            {
                return CrossSettings.Current;
            }
        }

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
                // With nothing stored, this returns the JSON of an empty list ("[]"), so
                // deserialising the result always yields a list rather than null.
                return AppSettings.GetValueOrDefault(FAVORITE, JsonConvert.SerializeObject(new List<ResultModel>()));
            }
            set
            {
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
                // DateTime.MinValue means never displayed, so any elapsed-time check against it
                // counts as long overdue.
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
                // An empty string means no language has been chosen. MyResxTextProvider then
                // leaves the default culture unchanged.
                return AppSettings.GetValueOrDefault(DEFAULT_LANGUAGE, string.Empty);
            }
            set
            {
                AppSettings.AddOrUpdateValue(DEFAULT_LANGUAGE, value);
            }
        }
    }
}
