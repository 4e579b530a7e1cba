namespace BusinessNameGenerator.Core
{
    /// <summary>
    /// The values of the RadioModel options in KeywordGeneratorSettingsViewModel.InsertKeywordTypes.
    /// </summary>
    public enum InsertKeywordType
    {
        Before,
        After
    }
}
