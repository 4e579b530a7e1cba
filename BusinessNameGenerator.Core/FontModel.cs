/*
 * Pairs a display name with a Font value for the font picker list.
 */
namespace BusinessNameGenerator.Core
{
    public class FontModel
    {
        public string Name { get; set; }
        public Font Font { get; set; }

        public FontModel(string name, Font font)
        {
            this.Name = name;
            this.Font = font;
        }
    }
}
