using Android.Graphics;
using Android.Text;
using Android.Text.Style;

namespace BusinessNameGenerator.Droid.Common
{
    /// <summary>
    /// Applies a typeface to a span of text, faking bold or italic with paint settings where the
    /// typeface style calls for it.
    /// </summary>
    public class CustomTypefaceSpan : MetricAffectingSpan
    {
        private Typeface newType;

        public CustomTypefaceSpan(Typeface type)
        {
            newType = type;
        }

        public override void UpdateDrawState(TextPaint ds)
        {
            ApplyCustomTypeFace(ds, newType);
        }

        public override void UpdateMeasureState(TextPaint paint)
        {
            ApplyCustomTypeFace(paint, newType);
        }

        private void ApplyCustomTypeFace(Paint paint, Typeface tf)
        {
            // A paint without a typeface counts as style 0, so nothing is faked.
            var oldStyle = (int)(paint.Typeface?.Style ?? 0);

            // Only styles the paint asks for and the new typeface lacks are faked. For example,
            // Bold|Italic on the paint and Bold on the typeface gives Italic.
            var fakeStyle = oldStyle & ~(int)tf.Style;

            if ((fakeStyle & (int)TypefaceStyle.Bold) == (int)TypefaceStyle.Bold)
            {
                paint.FakeBoldText = true;
            }

            if ((fakeStyle & (int)TypefaceStyle.Italic) == (int)TypefaceStyle.Italic)
            {
                paint.TextSkewX = -0.25f;
            }

            // The typeface is set after the fake flags. Both the measure and draw passes call
            // this, so measured width matches drawn width.
            paint.SetTypeface(tf);
        }
    }
}
