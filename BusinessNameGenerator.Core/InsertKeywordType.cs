namespace BusinessNameGenerator.Core
{
    /// <summary>
    /// The values match the RadioModel values 0 and 1 in InputKeywordViewModel.
    /// </summary>
    public enum InsertKeywordType
    {
        Before,
        After
    }
}
