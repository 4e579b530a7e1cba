#pragma warning disable 1591

using System.Drawing;

namespace BusinessNameGenerator.Core.Models
{
    /// <summary>
    /// Wraps a colour so it can be passed around as an object.
    /// </summary>
    public class ColorModel
    {
        public Color Color { get; set; }

        public ColorModel(Color color)
        {
            Color = color;
        }
    }
}

#pragma warning restore 1591
