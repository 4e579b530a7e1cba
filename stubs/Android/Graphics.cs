// Stand-in for Android's android.graphics, android.text and android.util APIs (nothing is drawn here): only the members this app calls.
using System.Globalization;
using System.Text;
using Android.Graphics;
using Java.Lang;

namespace Android.Graphics
{
    public struct Color
    {
        private readonly int _argb;

        public Color(int argb)
        {
            _argb = argb;
        }

        public Color(int r, int g, int b) : this(r, g, b, 255)
        {
        }

        public Color(int r, int g, int b, int a)
        {
            _argb = (a & 255) << 24 | (r & 255) << 16 | (g & 255) << 8 | (b & 255);
        }

        public static Color White => new(-1);
        public static Color Black => new(unchecked((int)0xFF000000));
        public static Color Transparent => new(0);

        public byte A => (byte)(_argb >> 24);
        public byte R => (byte)(_argb >> 16);
        public byte G => (byte)(_argb >> 8);
        public byte B => (byte)_argb;

        /// <summary>
        /// Reads "#RRGGBB" or "#AARRGGBB".
        /// </summary>
        public static Color ParseColor(string colorString)
        {
            // Android accepts only 7 or 9 characters starting with '#' (or a color name) and
            // throws IllegalArgumentException otherwise. Here the '#' is optional, names throw
            // FormatException, and other lengths are kept as read, so "#FFF" gives 0x00000FFF.
            var argb = uint.Parse(colorString.TrimStart('#'), NumberStyles.HexNumber);
            return new Color(unchecked((int)(colorString.Length == 7 ? argb | 0xFF000000 : argb)));
        }

        public int ToArgb() => _argb;

        public static explicit operator int(Color color) => color._argb;

        public override string ToString() => $"#{_argb:X8}";
    }

    public enum TypefaceStyle
    {
        Normal = 0,
        Bold = 1,
        Italic = 2,
        BoldItalic = 3
    }

    public class Typeface : Java.Lang.Object
    {
        private Typeface(string familyName, TypefaceStyle style)
        {
            FamilyName = familyName;
            Style = style;
        }

        public static Typeface Default { get; } = new("sans-serif", TypefaceStyle.Normal);

        public string FamilyName { get; }
        public TypefaceStyle Style { get; }

        public static Typeface Create(string familyName, TypefaceStyle style) => new(familyName, style);

        /// <summary>
        /// A null family gives a null FamilyName here; Android falls back to the default typeface.
        /// </summary>
        public static Typeface Create(Typeface family, TypefaceStyle style) => new(family?.FamilyName, style);
    }

    public class Paint : Java.Lang.Object
    {
        public Typeface Typeface { get; set; }
        public bool FakeBoldText { get; set; }
        public float TextSkewX { get; set; }

        public Typeface SetTypeface(Typeface typeface) => Typeface = typeface;

        public void SetShadowLayer(float radius, float dx, float dy, Color shadowColor)
        {
        }
    }

    public class Bitmap : Java.Lang.Object
    {
        private Bitmap(int width, int height)
        {
            Width = width;
            Height = height;
        }

        public int Width { get; }
        public int Height { get; }

        public static Bitmap CreateBitmap(int width, int height, Config config) => new(width, height);

        public enum Config
        {
            Argb8888
        }
    }

    public class Canvas : Java.Lang.Object
    {
        public Canvas(Bitmap bitmap)
        {
        }
    }

    public class Point : Java.Lang.Object
    {
        public int X;
        public int Y;
    }

    public class PointF : Java.Lang.Object
    {
        public float X;
        public float Y;
    }

    public enum BlendMode
    {
        SrcAtop
    }

    public class PorterDuff : Java.Lang.Object
    {
        public enum Mode
        {
            SrcAtop
        }
    }

    public class ColorFilter : Java.Lang.Object
    {
    }

    public class BlendModeColorFilter : ColorFilter
    {
        public BlendModeColorFilter(Color color, BlendMode mode)
        {
        }
    }
}

namespace Android.Graphics.Drawables
{
    public class Drawable : Java.Lang.Object
    {
        public void SetColorFilter(ColorFilter colorFilter)
        {
        }

        public void SetColorFilter(Color color, PorterDuff.Mode mode)
        {
        }
    }

    public class ColorDrawable : Drawable
    {
        public ColorDrawable(Color color)
        {
            Color = color;
        }

        public Color Color { get; }
    }

    public class GradientDrawable : Drawable
    {
        public GradientDrawable(Orientation orientation, int[] colors)
        {
        }

        public void SetCornerRadius(float radius)
        {
        }

        public enum Orientation
        {
            TopBottom,
            TrBl,
            RightLeft,
            BrTl,
            BottomTop,
            BlTr,
            LeftRight,
            TlBr
        }
    }
}

namespace Android.Text
{
    /// <summary>
    /// Only the nested Alignment is used here.
    /// </summary>
    public abstract class Layout : Java.Lang.Object
    {
        public enum Alignment
        {
            AlignNormal,
            AlignOpposite,
            AlignCenter
        }
    }

    public enum SpanTypes
    {
        ExclusiveExclusive = 33
    }

    public class TextPaint : Paint
    {
    }

    public class AfterTextChangedEventArgs : EventArgs
    {
    }

    /// <summary>
    /// Keeps the text; spans are accepted and not rendered.
    /// </summary>
    public class SpannableString : Java.Lang.Object, ICharSequence
    {
        private readonly string _text;

        public SpannableString(string source)
        {
            _text = source ?? string.Empty;
        }

        public SpannableString(ICharSequence source) : this(source?.ToString())
        {
        }

        public void SetSpan(Java.Lang.Object what, int start, int end, SpanTypes flags)
        {
        }

        public int Length() => _text.Length;

        public override string ToString() => _text;
    }

    public class SpannableStringBuilder : Java.Lang.Object, ICharSequence
    {
        private readonly StringBuilder _text = new();

        public SpannableStringBuilder(ICharSequence text)
        {
            Append(text);
        }

        public SpannableStringBuilder Append(ICharSequence text)
        {
            _text.Append(text?.ToString());
            return this;
        }

        public int Length() => _text.Length;

        public override string ToString() => _text.ToString();
    }
}

namespace Android.Text.Style
{
    public abstract class CharacterStyle : Java.Lang.Object
    {
        public abstract void UpdateDrawState(TextPaint tp);
    }

    public abstract class MetricAffectingSpan : CharacterStyle
    {
        public override void UpdateDrawState(TextPaint tp) => UpdateMeasureState(tp);

        public abstract void UpdateMeasureState(TextPaint textPaint);
    }

    public class ForegroundColorSpan : CharacterStyle
    {
        public ForegroundColorSpan(Color color)
        {
            ForegroundColor = color.ToArgb();
        }

        public int ForegroundColor { get; }

        public override void UpdateDrawState(TextPaint tp)
        {
        }
    }

    public class StyleSpan : MetricAffectingSpan
    {
        public StyleSpan(TypefaceStyle style)
        {
            Style = style;
        }

        public TypefaceStyle Style { get; }

        public override void UpdateMeasureState(TextPaint textPaint)
        {
        }
    }

    public class AlignmentSpanStandard : Java.Lang.Object
    {
        public AlignmentSpanStandard(Layout.Alignment align)
        {
            Alignment = align;
        }

        public Layout.Alignment Alignment { get; }
    }
}

namespace Android.Util
{
    public interface IAttributeSet
    {
        int AttributeCount { get; }
        string GetAttributeName(int index);
        string GetAttributeValue(int index);
        string GetAttributeValue(string namespaceUri, string name);
    }

    public class DisplayMetrics : Java.Lang.Object
    {
        public int DensityDpi { get; set; } = 420;
    }

    /// <summary>
    /// The device log: errors and warnings go to standard error, the rest is dropped.
    /// </summary>
    public static class Log
    {
        public static int Debug(string tag, string msg) => 0;

        public static int Info(string tag, string msg) => 0;

        public static int Warn(string tag, string msg) => Write("W", tag, msg);

        public static int Error(string tag, string msg) => Write("E", tag, msg);

        private static int Write(string level, string tag, string msg)
        {
            Console.Error.WriteLine($"{level}/{tag}: {msg}");
            return 0;
        }
    }
}
