namespace BusinessNameGenerator.Model
{
    /// <summary>
    /// What a generator list is asked for: the brand generator reads Style and Category, the
    /// business generator Category and WordsLength.
    /// </summary>
    public class GeneratorSettingsModel
    {
        public Style Style { get; set; }
        public BusinessNameCategory Category { get; set; }
        public Length WordsLength { get; set; }

        public GeneratorSettingsModel()
        {
        }

        public GeneratorSettingsModel(BusinessNameCategory category, Length wordsLength)
        {
            Category = category;
            WordsLength = wordsLength;
        }
    }
}
