/*
 * Bindable wrapper around a color that keeps a display string for it in step with the color
 * whenever SetColor runs.
 */
using System.Drawing;
using MvvmCross.ViewModels;

namespace BusinessNameGenerator.Model
{
    public class ColorModel : MvxViewModel
    {
        private Color _color;
        private string _colorText;

        public ColorModel(Color color)
        {
            SetColor(color);
        }

        public void SetColor(Color color)
        {
            Color = color;
            // The hex form comes from an extension not defined here and is followed by decimal
            // channels. For example, R=255, G=0, B=0 ends with "rgb(255,0,0)". Alpha does not
            // appear in the text.
            ColorText = $"{color.ToHex()} rgb({color.R},{color.G},{color.B})";
        }

        public Color Color
        {
            get => _color;
            set => SetProperty(ref _color, value);
        }

        public string ColorText
        {
            get => _colorText;
            set => SetProperty(ref _colorText, value);
        }
    }
}
