/*
 * Bindable row for one font choice. It holds the ValueModel to preview, the font and its display
 * name, and flags for selection and premium status.
 */
using System.Drawing;
using System.Linq;
using MvvmCross.ViewModels;

namespace BusinessNameGenerator.Model
{
    public class FontModel : MvxViewModel
    {
        /// <summary>
        /// Plain property that raises no change notification. The constructor also reads it to
        /// derive TintColor.
        /// </summary>
        public ValueModel Value { get; set; }

        /// <summary>
        /// The tint is fixed from the first primary segment at construction and does not follow
        /// later edits to Value. An empty PrimaryTextData makes First throw. The display name comes
        /// from Helper.GetFontName.
        /// </summary>
        public FontModel(ValueModel value, Font font, bool isSelected, bool isPremiumFont)
        {
            this.Value = value;
            Font = font;
            TintColor = value.PrimaryTextData.First().Color;
            IsSelected = isSelected;
            IsPremiumFont = isPremiumFont;
            FontName = Helper.GetFontName(font);
        }

        private Font _font;
        public Font Font
        {
            get => _font;
            set => SetProperty(ref _font, value);
        }

        private Color _tintColor;
        public Color TintColor
        {
            get => _tintColor;
            set => SetProperty(ref _tintColor, value);
        }

        private string _favoriteIcon;
        public string FavoriteIcon
        {
            get => _favoriteIcon;
            set => SetProperty(ref _favoriteIcon, value);
        }

        private string _fontName;
        public string FontName
        {
            get => _fontName;
            set => SetProperty(ref _fontName, value);
        }

        private bool _isSelected;
        public bool IsSelected
        {
            get => _isSelected;
            set => SetProperty(ref _isSelected, value);
        }

        private bool _isPremiumFont;
        public bool IsPremiumFont
        {
            get => _isPremiumFont;
            set => SetProperty(ref _isPremiumFont, value);
        }
    }
}
