using System.Drawing;

namespace BusinessNameGenerator.Model
{
    public static class ColorExtensions
    {
        /// <summary>
        /// "#RRGGBB", alpha left out.
        /// </summary>
        public static string ToHex(this Color color)
        {
            return $"#{color.R:X2}{color.G:X2}{color.B:X2}";
        }
    }
}
