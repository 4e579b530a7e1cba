/*
 * Plain pairing of a background color with the text color drawn on it, with no change
 * notification.
 */
using System.Drawing;

namespace BusinessNameGenerator.Model.Common
{
    public class ColorModel
    {
        public Color TextColor { get; set; }
        public Color BackgroundColor { get; set; }

        public ColorModel(Color backgroundColor, Color textColor)
        {
            BackgroundColor = backgroundColor;
            TextColor = textColor;
        }
    }
}
