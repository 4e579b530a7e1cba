/*
 * Card view that inflates the result_view layout into itself and exposes the inner card and its
 * primary and secondary text views. Every constructor runs the same setup, so instances built from
 * XML or from code end up alike.
 */
using Android.Content;
using Android.Graphics.Drawables;
using Android.Util;
using Android.Views;
using Google.Android.Material.Card;
using Google.Android.Material.TextView;

namespace BusinessNameGenerator.Droid.Common
{
    public class ResultView : MaterialCardView
    {
        public MaterialCardView View { get; set; }
        public MaterialTextView PrimaryTextView { get; set; }
        public MaterialTextView SecondaryTextView { get; set; }

        public Drawable DefaultBackground { get; set; }

        public ResultView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
            InitControl();
        }

        public ResultView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            InitControl();
        }

        public ResultView(Context context) : base(context)
        {
            InitControl();
        }

        private void InitControl()
        {
            var inflater = (LayoutInflater)Context.GetSystemService(Context.LayoutInflaterService);
            // Inflating with this view as root attaches the layout's views as children, so the
            // FindViewById calls below find them.
            inflater.Inflate(Resource.Layout.result_view, this);

            View = FindViewById<MaterialCardView>(Resource.Id.resultViewCard);
            PrimaryTextView = FindViewById<MaterialTextView>(Resource.Id.primaryTextView);
            SecondaryTextView = FindViewById<MaterialTextView>(Resource.Id.secondaryTextView);

            // Holds the inner card's background as inflated, before any later change to it.
            DefaultBackground = View.Background;
        }
    }
}
