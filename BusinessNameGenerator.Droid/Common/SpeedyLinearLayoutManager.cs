/*
 * LinearLayoutManager whose smooth scrolls run through a custom scroller with a fixed speed, given
 * as MILLISECONDS_PER_INCH.
 */
using Android.Content;
using Android.Graphics;
using Android.Util;
using AndroidX.RecyclerView.Widget;

namespace BusinessNameGenerator.Droid.Common
{
    public class SpeedyLinearLayoutManager : LinearLayoutManager
    {
        private const float MILLISECONDS_PER_INCH = 50f;

        public SpeedyLinearLayoutManager(Context context) : base(context)
        {
        }

        public SpeedyLinearLayoutManager(Context context, int orientation, bool reverseLayout) : base(context, orientation, reverseLayout)
        {
        }

        public SpeedyLinearLayoutManager(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes)
        {
        }

        public override void SmoothScrollToPosition(RecyclerView recyclerView, RecyclerView.State state, int position)
        {
            // Each smooth scroll gets a new scroller aimed at the requested position; the state
            // argument is not used.
            var smoothScroller = new CustomLinearSmoothScroller(recyclerView.Context) { TargetPosition = position };
            StartSmoothScroll(smoothScroller);
        }

        private class CustomLinearSmoothScroller : LinearSmoothScroller
        {
            public CustomLinearSmoothScroller(Context context) : base(context)
            {
            }

            public override PointF ComputeScrollVectorForPosition(int targetPosition)
            {
                return base.ComputeScrollVectorForPosition(targetPosition);
            }

            protected override float CalculateSpeedPerPixel(DisplayMetrics displayMetrics)
            {
                // Time per pixel is milliseconds per inch over dots per inch: at 420 dpi that is
                // 50 / 420, about 0.119 ms per pixel, so 1000 pixels take about 119 ms. A smaller
                // constant scrolls faster.
                return MILLISECONDS_PER_INCH / (int)displayMetrics.DensityDpi;
            }
        }
    }
}
