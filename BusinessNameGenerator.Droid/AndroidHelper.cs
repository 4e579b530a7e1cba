using Android.Content;
using Android.Widget;
using AndroidX.Core.Content.Resources;
using Android.App;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using BusinessNameGenerator.Core;
using BusinessNameGenerator.Model;
using Resource = BusinessNameGenerator.Droid.Resource;

namespace BusinessNameGenerator.Droid
{
    /// <summary>
    /// Maps user settings from Core onto Android theme and font resources.
    /// </summary>
    public partial class AndroidHelper
    {
        /// <summary>
        /// Applies the day or night splash style to the context. It only affects views inflated
        /// after the call, so call it before the layout is set.
        /// </summary>
        public static void SetTheme(Context context)
        {
            var theme = GetCurrentTheme();
            // A resource id of 0 means no resource. Skipping it leaves the context's existing
            // theme in place.
            if (theme != 0)
            {
                context.SetTheme(theme);
            }
        }

        /// <summary>
        /// Reads SettingsService.IsNightMode on every call and caches nothing, so a changed setting
        /// takes effect at the next SetTheme.
        /// </summary>
        public static int GetCurrentTheme()
        {
            if (!SettingsService.IsNightMode)
            {
                return Resource.Style.Theme_Splash_Day;
            }
            return Resource.Style.Theme_Splash_Night;
        }

        /// <summary>
        /// The gradient directions in the order of ValueModel.GradientDirection (0 to 7), turning
        /// clockwise from top to bottom.
        /// </summary>
        public static readonly GradientDrawable.Orientation[] GradientDirections =
        {
            GradientDrawable.Orientation.TopBottom,
            GradientDrawable.Orientation.TrBl,
            GradientDrawable.Orientation.RightLeft,
            GradientDrawable.Orientation.BrTl,
            GradientDrawable.Orientation.BottomTop,
            GradientDrawable.Orientation.BlTr,
            GradientDrawable.Orientation.LeftRight,
            GradientDrawable.Orientation.TlBr
        };

        /// <summary>
        /// The typeface of a font, by its family and weight name (e.g. "Montserrat Medium").
        /// </summary>
        public static Typeface GetFont(BusinessNameGenerator.Model.Font font, Activity activity)
        {
            return Typeface.Create(Helper.GetFontName(font), TypefaceStyle.Normal);
        }

        /// <summary>
        /// Tints a menu icon; a missing icon is left alone.
        /// </summary>
        public static void SetColorFilter(Drawable drawable, Color color)
        {
            if (drawable == null)
            {
                return;
            }

            if (Build.VERSION.SdkInt >= BuildVersionCodes.Q)
            {
                drawable.SetColorFilter(new BlendModeColorFilter(color, BlendMode.SrcAtop));
            }
            else
            {
                drawable.SetColorFilter(color, PorterDuff.Mode.SrcAtop);
            }
        }
    }
}
