#pragma warning disable 1591

namespace BusinessNameGenerator.Core
{
    /// <summary>
    /// The values must stay contiguous from 0, because GeneratorViewModel picks a random index up
    /// to the number of values.
    /// </summary>
    public enum Font
    {
        AkayaTelivigala_Regular = 0,
        AndadaPro_VariableFont = 1,
        ArchivoNarrow_Regular = 2,
        Baloo_Paaji_2_Bold = 3,
        Baloo_Paaji_2_Regular = 4,
        BebasNeue_Regular = 5,
        BioRhyme_Regular = 6,
        ConcertOne_Regular = 7,
        Cormorant_Regular = 8,
        DancingScript_VariableFont = 9,
        EncodeSans_VariableFont = 10,
        Epilogue_VariableFont = 11,
        Hahmlet_VariableFont = 12,
        Inter_VariableFont = 13,
        JetBrainsMono_VariableFont = 14,
        Lato_Regular = 15,
        Lora_VariableFont = 16,
        Manrope_VariableFont = 17,
        Merriweather_Regular = 18,
        Montserrat_Regular = 19,
        NotoSansJP_Regular = 20,
        Nunito_Regular = 21,
        NunitoSans_Regular = 22,
        OpenSans_Regular = 23,
        Orbitron_VariableFont = 24,
        Oswald_VariableFont = 25,
        Oxygen_Regular = 26,
        PlayfairDisplay_VariableFont = 27,
        Poppins_Regular = 28,
        Prompt_Regular = 29,
        PTSans_Regular = 30,
        Raleway_VariableFont = 31,
        ReggaeOne_Regular = 32,
        Roboto_Regular = 33,
        Slabo27px_Regular = 34,
        Sora_VariableFont = 35,
        SourceSansPro_Regular = 36,
        Spectral_Regular = 37,
        WorkSans_VariableFont = 38,
    }
}

#pragma warning restore 1591
