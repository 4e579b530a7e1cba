/*
 * Renders a ValueModel into a ResultView in one direction. First it sets the card background to a
 * gradient or a flat colour. Then it builds one styled string for the primary line and one for the
 * secondary line, each joined from text segments that carry their own colour, font, italic flag
 * and optional shadow. One alignment covers each whole line, the secondary view is hidden when it
 * has no segments, and view heights and spacing change only for text sizes inside the
 * SettingsService bounds.
 */
using Android.App;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Text;
using Android.Text.Style;
using Android.Widget;
using BusinessNameGenerator.Droid.Common;
using BusinessNameGenerator.Model;
using MvvmCross.Binding;
using MvvmCross.Binding.Bindings.Target;
using MvvmCross.Plugin.Color.Platforms.Android;
using System.Linq;
using Google.Android.Material.Slider;

namespace BusinessNameGenerator.Droid.Bindings
{
    public class ResultViewValueMvxTargetBinding : MvxTargetBinding<ResultView, ValueModel>
    {
        public ResultViewValueMvxTargetBinding(ResultView target)
            : base(target)
        {

        }

        class ShadowSpan : CharacterStyle
        {
            public float Dx;
            public float Dy;
            public float Radius;
            public Color Color;
            public ShadowSpan(ValueDataModel valueData)
            {
                Radius = valueData.ShadowSize;
                Dx = valueData.ShadowX;
                Dy = valueData.ShadowY;
                Color = valueData.ShadowColor.ToNativeColor();
            }

            public override void UpdateDrawState(TextPaint tp)
            {
                // Stored offsets are centred on 25, so ShadowX 30 and ShadowY 20 shift the shadow
                // 5 right and 5 up, and 25 gives no shift.
                tp.SetShadowLayer(Radius, Dx - 25, Dy - 25, Color);
            }
        }

        public override MvxBindingMode DefaultMode => MvxBindingMode.OneWay;

        protected override void SetValue(ValueModel value)
        {
            // A null model leaves the view exactly as it was.
            if (value == null)
            {
                return;
            }

            if (value.BackgroundType == BackgroundType.Gradient)
            {
                // The direction value indexes AndroidHelper's table of gradient orientations, and
                // each background colour becomes a packed ARGB int in list order.
                var gradientDrawable = new GradientDrawable(
                            AndroidHelper.GradientDirections[value.GradientDirection], value.BackgroundColors.Select(x => (int)x.ToNativeColor()).ToArray());
                gradientDrawable.SetCornerRadius(0f);

                Target.View.Background = gradientDrawable;
                // The card's own colour is made transparent so it does not cover the gradient set
                // as the view background.
                Target.View.SetCardBackgroundColor((int)Android.Graphics.Color.Transparent);
            }
            else
            {
                // A flat colour restores the background saved on the ResultView, undoing any
                // earlier gradient, before the card colour is applied.
                Target.View.Background = Target.DefaultBackground;
                Target.View.SetCardBackgroundColor((int)value.BackgroundColor.ToNativeColor());
            }

            Target.PrimaryTextView.Text = string.Empty;
            Target.SecondaryTextView.Text = string.Empty;

            // The current activity supplies the context used to load each segment's font.
            Activity activity = Microsoft.Maui.ApplicationModel.Platform.CurrentActivity;

            var primarySpannable = new SpannableString(string.Empty);
            var secondarySpannable = new SpannableString(string.Empty);

            var primaryTextSize = (int)value.PrimaryTextSize;
            var secondaryTextSize = (int)value.SecondaryTextSize;

            // Each segment gets its styles over its own full length and is then appended by
            // copying the text built so far into a new builder, which keeps the earlier segments'
            // spans.
            for (int i = 0; i < value.PrimaryTextData.Count; i++)
            {
                var spannable = new SpannableString(value.PrimaryTextData[i].Text);
                spannable.SetSpan(new ForegroundColorSpan(value.PrimaryTextData[i].Color.ToNativeColor()), 0, spannable.Length(), SpanTypes.ExclusiveExclusive);
                spannable.SetSpan(new CustomTypefaceSpan(AndroidHelper.GetFont(value.PrimaryTextData[i].Font, activity)), 0, spannable.Length(), SpanTypes.ExclusiveExclusive);
                spannable.SetSpan(new StyleSpan(value.PrimaryTextData[i].IsItalic ? Android.Graphics.TypefaceStyle.Italic : Android.Graphics.TypefaceStyle.Normal), 0, spannable.Length(), SpanTypes.ExclusiveExclusive);
                if (value.PrimaryTextData[i].IsShadow)
                {
                    spannable.SetSpan(new ShadowSpan(value.PrimaryTextData[i]), 0, spannable.Length(), SpanTypes.ExclusiveExclusive);
                }

                var spannableStringBuilder = new SpannableStringBuilder(primarySpannable);
                spannableStringBuilder.Append(spannable);
                primarySpannable = new SpannableString(spannableStringBuilder);
            }
            // Alignment applies to the whole paragraph, so it is set once over the joined text;
            // with no segments it spans zero characters.
            primarySpannable.SetSpan(new AlignmentSpanStandard(GetAlignment(value.PrimaryTextAlignment)), 0, primarySpannable.Length(), SpanTypes.ExclusiveExclusive);

            // A null or empty list sets the secondary view to Gone, so it takes no space in the
            // layout, and its spannable stays empty.
            if (value.SecondaryTextData != null && value.SecondaryTextData.Any())
            {
                Target.SecondaryTextView.Visibility = Android.Views.ViewStates.Visible;
                for (int i = 0; i < value.SecondaryTextData.Count; i++)
                {
                    var spannable = new SpannableString(value.SecondaryTextData[i].Text);
                    spannable.SetSpan(new ForegroundColorSpan(value.SecondaryTextData[i].Color.ToNativeColor()), 0, spannable.Length(), SpanTypes.ExclusiveExclusive);
                    spannable.SetSpan(new CustomTypefaceSpan(AndroidHelper.GetFont(value.SecondaryTextData[i].Font, activity)), 0, spannable.Length(), SpanTypes.ExclusiveExclusive);
                    spannable.SetSpan(new StyleSpan(value.SecondaryTextData[i].IsItalic ? Android.Graphics.TypefaceStyle.Italic : Android.Graphics.TypefaceStyle.Normal), 0, spannable.Length(), SpanTypes.ExclusiveExclusive);
                    if (value.SecondaryTextData[i].IsShadow)
                    {
                        spannable.SetSpan(new ShadowSpan(value.SecondaryTextData[i]), 0, spannable.Length(), SpanTypes.ExclusiveExclusive);
                    }

                    var spannableStringBuilder = new SpannableStringBuilder(secondarySpannable);
                    spannableStringBuilder.Append(spannable);
                    secondarySpannable = new SpannableString(spannableStringBuilder);
                }

                secondarySpannable.SetSpan(new AlignmentSpanStandard(GetAlignment(value.SecondaryTextAlignment)), 0, secondarySpannable.Length(), SpanTypes.ExclusiveExclusive);
            }
            else
            {
                Target.SecondaryTextView.Visibility = Android.Views.ViewStates.Gone;
            }

            // Text size becomes the view's height in pixels only inside the allowed range; outside
            // it the previous parameters stay. LineSpacing is offset by 50, so 60 gives a 10 pixel
            // bottom margin, and values under 50 give a negative margin.
            if (primaryTextSize >= SettingsService.MinTextSize && primaryTextSize <= SettingsService.MaxTextSize)
            {
                var layoutParameters = Target.PrimaryTextView.LayoutParameters as LinearLayout.LayoutParams;
                layoutParameters.Height = primaryTextSize;
                layoutParameters.BottomMargin = value.LineSpacing - 50;
                Target.PrimaryTextView.LayoutParameters = layoutParameters;
            }

            if (secondaryTextSize >= SettingsService.MinTextSize && secondaryTextSize <= SettingsService.MaxTextSize)
            {
                var layoutParameters = Target.SecondaryTextView.LayoutParameters as LinearLayout.LayoutParams;
                layoutParameters.Height = secondaryTextSize;
                // This uses the same offset as the primary bottom margin, so with both sizes in
                // range the two margins add up: LineSpacing 60 gives a 20 pixel gap.
                layoutParameters.TopMargin = value.LineSpacing - 50;
                Target.SecondaryTextView.LayoutParameters = layoutParameters;
            }

            Target.PrimaryTextView.TextFormatted = primarySpannable;
            Target.SecondaryTextView.TextFormatted = secondarySpannable;
        }

        /// <summary>
        /// Maps the stored alignment code: 2 centres, 3 aligns to the opposite side, and any other
        /// value, such as 0 or 1, falls back to normal alignment.
        /// </summary>
        private Layout.Alignment GetAlignment(int value)
        {
            switch (value)
            {
                case 2:
                    return Layout.Alignment.AlignCenter;
                case 3:
                    return Layout.Alignment.AlignOpposite;
                default:
                    return Layout.Alignment.AlignNormal;
            }
        }
    }
}
