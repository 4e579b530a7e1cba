#pragma warning disable 1591


namespace BusinessNameGenerator.Core.Models
{
    /// <summary>
    /// Input passed to KeywordGenerator by navigation. At least one of the two word flags is true
    /// when built by InputKeywordViewModel.
    /// </summary>
    public class KeywordSettings
    {
        public CategoryModel Category { get; set; }
        public string Keyword { get; set; }
        public InsertKeywordType InsertKeywordType { get; set; }
        public bool IsOneWordSelected { get; set; }
        public bool IsTwoWordSelected { get; set; }

        public KeywordSettings(CategoryModel categoryModel, string keyword, InsertKeywordType insertKeywordType, bool isOneWordSelected, bool isTwoWordSelected)
        {
            Category = categoryModel;
            Keyword = keyword;
            InsertKeywordType = insertKeywordType;
            IsOneWordSelected = isOneWordSelected;
            IsTwoWordSelected = isTwoWordSelected;
        }
    }
}

#pragma warning restore 1591
