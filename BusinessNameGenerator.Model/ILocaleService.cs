using System;

namespace BusinessNameGenerator.Model
{
    /// <summary>
    /// Each member's trailing comment records its implicit integer value, so new fonts go at the
    /// end and existing ones are never reordered or removed, or any stored or passed numeric font
    /// value would map to a different font.
    /// </summary>
    public enum Font
    {
        Aileron_UltraLight, //0
        Aileron_Thin, //1
        Aileron_Light, //2
        Aileron_Regular, //3
        Aileron_SemiBold, //4
        Aileron_Bold, //5
        Aileron_Heavy, //6
        Aileron_Black, //7
        Anders_Regular, //8
        AnsleyDisplay_Inline, //9
        AnsleyDisplay_Regular, //10
        AnsleyDisplay_Bold, //11
        AnsleyDisplay_Black, //12
        Aqua_Regular, //13
        Azonix_Regular, //14
        Barbaro_Regular, //15
        BebasNeue_Thin, //16
        BebasNeue_Light, //17
        BebasNeue_Book, //18
        BebasNeue_Regular, //19
        BebasNeue_Bold, //20
        Blowbrush_Bold, //21
        Cabana_Regular, //22
        CurrentRegular_Bold, //23
        Deserta_Bold, //24
        EliantoRegular_Bold, //25
        FARRAY_Bold, //26
        FenixStd_Bold, //27
        FignoRegular_Bold, //28
        Frizon_Bold, //29
        HalloSans_Regular, //30
        HalloSans_Black, //31
        HalloSans_Light, //32
        Koliko_Bold, //33
        Koliko_Light, //34
        Koliko_Regular, //35
        LeagueSpartan_Black, //36
        LeagueSpartan_Bold, //37
        LeagueSpartan_ExtraBold, //38
        LeagueSpartan_ExtraLight, //39
        LeagueSpartan_Light, //40
        LeagueSpartan_Medium, //41
        LeagueSpartan_Regular, //42
        LeagueSpartan_SemiBold, //43
        Lumberjack_Bold, //44
        LumberjackInlineRough_Bold, //45
        LumberjackRough_Bold, //46
        MANIFESTO_Regular, //47
        MAXWELL_Bold, //48
        MAXWELL_Light, //49
        MAXWELL_Regular, //50
        ModerneSansFont_Regular, //51
        Mohave_Bold, //52
        Mohave_Light, //53
        Mohave_Medium, //54
        Mohave_Regular, //55
        Montserrat_Bold, //56
        Montserrat_Regular, //57
        Montserrat_Black, //58
        Montserrat_ExtraBold, //59
        Montserrat_ExtraLight, //60
        Montserrat_Light, //61
        Montserrat_Medium, //62
        Montserrat_SemiBold, //63
        Montserrat_Thin, //64
        Morganite_Black, //65
        Morganite_Bold, //66
        Morganite_Light, //67
        Morganite_Medium, //68
        Mosk_Bold, //69
        Mosk_ExtraBold, //70
        Mosk_ExtraLight, //71
        Mosk_Light, //72
        Mosk_Medium, //73
        Mosk_Normal, //74
        Mosk_SemiBold, //75
        Mosk_Thin, //76
        Mosk_UltraBold, //77
        Nelda_Regular, //78
        Nikea_Bold, //79
        Norwester_Bold, //80
        Orkney_Bold, //81
        Orkney_Light, //82
        Orkney_Medium, //83
        Orkney_Regular, //84
        PeaceSans_Bold, //85
        PlovdivDisplay_Bold, //86
        PlovdivDisplay_Light, //87
        PlovdivDisplay_Regular, //88
        PlovdivMainaMode_Light, //89
        PlovdivPictograms_ExtraLight, //90
        PlovdivSans_Regular, //91
        PlovdivScript_Regular, //92
        Royals_Regular, //93
        RoyalsRush_Regular, //94
        Slot_Regular, //95
        Timber_Regular, //96
        Track_Regular, //97
        Zaio_Regular, //98
        /// <summary>
        /// From here several members carry no weight suffix; the name is used as it stands.
        /// </summary>
        Rainbay, //99
        UbuntuSans_Bold, //100
        UbuntuSans_ExtraBold, //101
        UbuntuSans_ExtraLight, //102
        UbuntuSans_Light, //103
        UbuntuSans_Medium, //104
        UbuntuSans_Regular, //105
        UbuntuSans_SemiBold, //106
        UbuntuSans_Thin, //107
        Reedo_Bold, //108
        Reedo_Regular, //109
        WhiteNT_Bold, //110
        Santuy, //111
        Roundo_Bold, //112
        Roundo_ExtraLight, //113
        Roundo_Light, //114
        Roundo_Medium, //115
        Roundo_Regular, //116
        Roundo_SemiBold, //117
        ScienceGothic, //118
        Stopbuck, //119
        Sunday_Thin, //120
        TarunoWide, //121
        Tostada, //122
        Ghetto, //123
        Gothica_Bold, //124
        Gothica_Book, //125
        Grames, //126
        Hitmo_Black, //127
        Hitmo_Bold, //128
        Hitmo_Light, //129
        Hitmo_Regular, //130
        Impasse, //131
        Impasse_Bold, //132
        Kido_Bold, //133
        Kido_Medium, //134
        Kido_Regular, //135
        KidsDraw, //136
        /// <summary>
        /// The numbering continues unbroken here; Leporid is 137 even though the spacing before its
        /// comment differs.
        /// </summary>
        Leporid,//137
        Motorblock,//138
        QTFrank,//139
        Aguante, //140
        Angeline, //141
        Barracuda_Bold, //142
        Barracuda_Light, //143
        Barracuda_Regular, //144
        Combat, //145
        CrackerBanana, //146
        CrossedOut, //147
        EazyChat, //148
        /// <summary>
        /// The last member is 149, so the enum holds 150 values; a range check or random pick over
        /// fonts should use that count, not a hard-coded bound.
        /// </summary>
        Farringdon_Bold, //149
    }

    /// <summary>
    /// Declared in the locale file but describes which generator mode is active; the values are
    /// implicit, 0 to 2, in the order shown.
    /// </summary>
    public enum GeneratorType
    {
        BrandGenerator,
        BusinessGenerator,
        KeywordGenerator,
    }
    /// <summary>
    /// Keys for localized interface texts. The values are implicit and follow declaration order, so
    /// inserting a key shifts every later number; add new keys at the end if numbers are stored
    /// anywhere.
    /// </summary>
    public enum LanguageKey
    {
        TheName,
        HasBeenCopiedToTheClipboard,
        TheNameHasBeenRemoved,
        TheNameHasBeenSaved,
        TheNameHasAlreadyBeenAddedToFavorites,
        AddedToFavorites,
        DeletedFromFavorites,
        Error,
        PleaseEnterAKeywordToContinue,
        PrivacyPolicy,
        PleaseAcceptThePrivacyPolicyToContinue,
        Version,
        Close,
        PressBackAgainToExit,
        FavoriteNames,
        CompanyNames,
        BrandNames,
        KeywordGenerator,
        Settings,
        AppName,
        Confirm,
        Cancel,
        Before,
        After,
        PleaseSelectWords,
        ReviewApp,
        NetworkConnectionError,
        RequiresNetworkConnection,
        TryAgain,
        Loading,
        AdsWereBlockedFor10min,
        NoAdAvailableAtTheMoment,
        RestoringPurchase,
        PurchaseHasBeenRestored,
        PurchaseCouldNotBeRestored,
        RemovingAds,
        /// <summary>
        /// The purchase outcome keys below share their names with PurchaseResult members, except
        /// AlreadyOwned, which has no key here.
        /// </summary>
        AdsHaveBeenRemoved,
        Purchased,
        BillingUnavailable,
        UserCancelled,
        AppStoreUnavailable,
        PaymentNotAllowed,
        PaymentInvalid,
        ServiceUnavailable,
        GeneralError,
        NameCopiedToClipboard,
        Deleted,
        Undo,
        About,
        Contact,
        RateApp,
        Other,
        Ads,
        RestorePurchase,
        RemoveAds,
        AdsPersonalization,
        BrandDescription,
        BusinessDescription,
        KeywordDescription,
        BusinessNames,
        Sorting,
        /// <summary>
        /// The sorting keys repeat the SortType member names in the same order.
        /// </summary>
        NameAsc,
        NameDesc,
        DateAsc,
        DateDesc,
        /// <summary>
        /// Low, Medium and High serve both the length and the randomness labels; the Randomness
        /// variants follow separately.
        /// </summary>
        Low,
        Medium,
        High,
        LowRandomness,
        MediumRandomness,
        HighRandomness,
        Auto,
        CompoundWords,
        BrandableNames,
        AutoDescription,
        CompoundWordsDescription,
        BrandableNamesDescription,
        General,
        NightMode,
        Information,
        /// <summary>
        /// The identifier's spelling is part of the key name; renaming it breaks every reference to
        /// it.
        /// </summary>
        DoYouWatToExitWithoutSavingChanges,
        Ok,
        InputTextToSetColor,
        InputTextToSetFont,
        TheFunctionIsAvailableOnlyForTheProVersion,
        InputTextToSetStyle,
        ValueHasBeenAdded,
        TheMinimumNumberOfColorsIs2,
        ChangesHasBeenSaved,
        TheFontHasBeenRestored,
        TheFontHasBeenChanged,
        StyleHasBeenChanged,
        RestoredDefaultShadowSettings,
        CannotDeletePrimaryText,
        ChangesHasBeenRestored,
        NoSecondaryText,
        InputKeywordToContinue,
        WatchRewardedAdToRemoveAdsFor10min,
        MemoryAccess,
        AllocateAccessToTheDeviceMemoryInTheSystemSettingsOfTheApp,
        TheAppMustAccessMemoryToContinue,
        ShareImageTo,
        AddNewValue,
        Color,
        Gradient,
        EditValue,
        Font,
        Style,
        SizeAndAlignment,
        /// <summary>
        /// A second pair of ad keys close in wording to AdsWereBlockedFor10min and
        /// NoAdAvailableAtTheMoment; both pairs are distinct keys.
        /// </summary>
        AdsTurnedOffFor10Min,
        NoAdsAvailableAtTheMoment,
        UnlockPro,
        Editor,
        AdvertisingAndMarketing,
        Agritourism,
        Art,
        Automotive,
        BeautyAndCosmetics,
        BusinessAndConsulting,
        Catering,
        Clothing,
        ConstructionAndRenovation,
        CyberSecurity,
        Ecommerce,
        Education,
        FoodAndDrink,
        GameDevelopment,
        Graphics,
        Hairdressing,
        IT,
        Law,
        MedicineAndCare,
        Movies,
        Music,
        Photography,
        RetailTrade,
        Security,
        ServiceAndRepair,
        Tourism,
        Transport,
        /// <summary>
        /// Short and Long, plus Medium above, give the Length labels; the Desc keys after them hold
        /// their descriptions.
        /// </summary>
        Short,
        Long,
        ShortDesc,
        MediumDesc,
        LongDesc,
        Evocative,
        EvocativeDescription,
        /// <summary>
        /// Last member; appending after it keeps earlier values unchanged.
        /// </summary>
        KeywordLimitWarn,
        Name,
        Copy,
        ConnectionError,
        MobileDataPopup,
        Retry,
        AdLoading,
        Attention,
        InfoPopupContent,
        CancelPopupButton,
        Accessories,
        Books,
        Fashion,
        FinanceMoney,
        FoodBeverage,
        Games,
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
        Technology,
        Relational,
        RelationalDescription,
        Compound,
        CompoundDescription,
        Brandable,
        BrandableDescription,
        category_advertising,
        category_agritourism,
        category_art,
        category_business,
        category_care,
        category_catering,
        category_clothes,
        category_construction,
        category_cosmetics,
        category_cyber_security,
        category_ecommerce,
        category_education,
        category_food,
        category_games,
        category_graphics,
        category_hairdressing,
        category_handel,
        category_it,
        category_legal,
        category_moto,
        category_movies,
        category_music,
        category_photography,
        category_repair,
        category_security,
        category_tourism,
        category_transport,
        category_short,
        category_desc_small,
        category_desc_medium,
        category_long,
        category_desc_big,
        please_wait,
        ChangeTextColorMessage,
        ChangeFontTypeMessage,
        ChangeStyleNotPurchasedMessage,
        ChangeStyleMessage,
        SuccesfullSaveMessage,
        AtLeastTwoColorsForGradientDisplaying,
        ChangesHaveBeenSaved,
        PleaseInsertText,
        PleaseInsertTextFirst,
        Ooops,
        PleaseUpgradeProToAccessThisFeature,
        Upgrade,
        PleaseSelectFontFirst,
        SuccessfullyChangesSaved,
        SuccessfullyRestored,
        FontSuccessfullyChanged,
        updateIsComplete,
        editorIsComplete,
        shadowStyleIsComplete,
        CannotRemoveOne,
        RestoredEditor,
        Pro,
        ProContent,
        Accept,
        NeedSecondaryText,
        ItemUpdated,
        GenericError,
        SortAZ,
        SortZA,
        SortDateAsc,
        SortDateDesc,
        SomethingWentWrong,
        SortNames,
        BrandNameGenerator,
        DescBrandNameGenerator,
        BusinessNameGenerator,
        DescBusinessNameGenerator,
        KeywordNameGenerator,
        DescKeywordNameGenerator,
        RemovedFromFavorites,
        MessageConfirm,
        NoInternetConnection,
        ActivatingPro,
        AppUnlocked,
        CanceledOrder,
        InvalidProduct,
        UnknownProduct,
        UnsupportFeature,
        ItemUnavailable,
        WaitingPayment,
        RestoredProVersion,
        NoPurchaseToRestore,
        NoNetwork,
        Purchasing,
        ProPurchased,
        CanceledPurchase,
        AlreadyPurchased,
        ItemNotFound,
        DeveloperError,
        UnexpectedError,
        CheckingPurchases,
        YouAreUsingPro,
        ProNotFound,
        AppearanceSetting,
        Rate,
        Purchases,
        RestorePurchases,
        Agriculture,
        Beauty,
        Cafe,
        Cleaning,
        Communication,
        Construction,
        Corporate,
        Crafts,
        Creative,
        Cute,
        Desert,
        Dog,
        Events,
        Fast,
        Finance,
        Fitnes,
        Food,
        Gaming,
        Garden,
        Groups,
        Home,
        Kids,
        Love,
        Luxury,
        Marketing,
        Media,
        Nature,
        News,
        Organic,
        Peaceful,
        Pets,
        Podcast,
        Printing,
        RealEstate,
        Services,
        Shoes,
        Skincare,
        Space,
        Tech,
        Vape,
        Wood,
        Yoga,
        All,
        BrandGenerator,
        ListSettings,
        BusinessGenerator,
        my_generation,
        permission_request,
        storage_alert_save,
        storage_alert_sharing,
        PRO_alert_download,
        We_need_your_PhotoMedia_files_to_save_the_picture,
        share_image,
        AddValue,
        ChangeColor,
        ChangeColors,
        EditorEditValueTitle,
        EditorFontTitle,
        EditorTextSizeTitle,
        TextStyle,
    }
}
