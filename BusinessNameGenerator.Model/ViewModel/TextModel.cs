/*
 * Pairs a label with a category, stored as that category's integer value.
 */
namespace BusinessNameGenerator.Model.ViewModel
{
    public class TextModel
    {
        public string Text { get; set; }
        public int EnumValue { get; set; }

        public TextModel(string text, BusinessNameCategory enumValue)
        {
            Text = text;
            // The number depends on member order in BusinessNameCategory. For example, Advertising
            // gives 1.
            EnumValue = (int)enumValue;
        }
    }
}
