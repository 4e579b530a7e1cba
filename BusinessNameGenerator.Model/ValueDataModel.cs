/*
 * Style and content of one text segment: the text, color, font, italic flag and shadow settings.
 */
using System.Drawing;

namespace BusinessNameGenerator.Model
{
    public class ValueDataModel
    {
        public string Text { get; set; }
        public Color Color { get; set; }
        public Font Font { get; set; }
        public bool IsItalic { get; set; }
        public bool IsShadow { get; set; }
        /// <summary>
        /// Shadow starts off, but with size 10, an offset of 38 on both axes and a light gray color
        /// ready for when IsShadow is turned on.
        /// </summary>
        public float ShadowSize { get; set; } = 10f;
        public float ShadowX { get; set; } = 38f;
        public float ShadowY { get; set; } = 38f;
        public Color ShadowColor { get; set; } = Color.LightGray;
        public ValueDataModel(
            string text,
            Color color,
            Font font)
        {

            Text = text;
            Color = color;
            Font = font;
        }

        /// <summary>
        /// Leaves Text and Font null and Color at its default. Callers must fill them before the
        /// segment is drawn or joined.
        /// </summary>
        public ValueDataModel()
        {
        }
    }
}
