// Stand-in for Android's android.widget API (no screen here): the widgets this app's code and layouts use, holding their values.
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Text;
using Android.Util;
using Android.Views;
using Java.Lang;

namespace Android.Widget
{
    public enum Orientation
    {
        Horizontal = 0,
        Vertical = 1
    }

    public enum ToastLength
    {
        Short = 0,
        Long = 1
    }

    public class Toast : Java.Lang.Object
    {
        private readonly string _text;

        private Toast(string text)
        {
            _text = text;
        }

        /// <summary>
        /// The duration is ignored here; on Android it sets how long the toast shows.
        /// </summary>
        public static Toast MakeText(Context context, string text, ToastLength duration) => new(text);

        public void Show() => Console.WriteLine("[toast] " + _text);
    }

    public class FrameLayout : ViewGroup
    {
        public FrameLayout(Context context) : base(context)
        {
        }

        public FrameLayout(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }

    public class ScrollView(Context context) : FrameLayout(context);

    public class RelativeLayout(Context context) : ViewGroup(context);

    public class LinearLayout : ViewGroup
    {
        public LinearLayout(Context context) : base(context)
        {
        }

        public LinearLayout(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public Orientation Orientation { get; set; }
        public GravityFlags Gravity { get; private set; }

        public void SetGravity(GravityFlags gravity) => Gravity = gravity;

        /// <summary>
        /// This stub always uses wrap_content; Android's LinearLayout gives match_parent width when
        /// vertical.
        /// </summary>
        protected override ViewGroup.LayoutParams GenerateDefaultLayoutParams() => new LayoutParams(LayoutParams.WrapContent, LayoutParams.WrapContent);

        public new class LayoutParams : MarginLayoutParams
        {
            public LayoutParams(int width, int height) : base(width, height)
            {
            }

            public GravityFlags Gravity { get; set; }
            public float Weight { get; set; }
        }
    }

    public class RadioGroup : LinearLayout
    {
        public RadioGroup(Context context) : base(context)
        {
        }

        public int CheckedRadioButtonId { get; private set; } = -1;

        public event EventHandler<CheckedChangeEventArgs> CheckedChange;

        /// <summary>
        /// Unlike Android's RadioGroup, this does not check or uncheck any radio button.
        /// </summary>
        public void Check(int id)
        {
            if (id != CheckedRadioButtonId)
            {
                CheckedRadioButtonId = id;
                CheckedChange?.Invoke(this, new CheckedChangeEventArgs(id));
            }
        }

        public class CheckedChangeEventArgs(int checkedId) : EventArgs
        {
            public int CheckedId { get; } = checkedId;
        }
    }

    public class TextView : View
    {
        private ICharSequence _text = new SpannableString(string.Empty);

        public TextView(Context context) : base(context)
        {
        }

        public TextView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        /// <summary>
        /// Setting the text raises AfterTextChanged, as a text watcher on a device sees it.
        /// </summary>
        public string Text
        {
            get => _text.ToString();
            set => TextFormatted = new SpannableString(value);
        }

        public ICharSequence TextFormatted
        {
            get => _text;
            set
            {
                _text = value ?? new SpannableString(string.Empty);
                AfterTextChanged?.Invoke(this, new AfterTextChangedEventArgs());
            }
        }

        public string Hint { get; set; }
        public Typeface Typeface { get; set; }
        public float TextSize { get; set; } = 14f;
        public int CurrentTextColor { get; private set; } = Color.Black.ToArgb();

        public event EventHandler<AfterTextChangedEventArgs> AfterTextChanged;

        public void SetTextColor(Color color) => CurrentTextColor = color.ToArgb();
    }

    public class EditText(Context context) : TextView(context);

    public class Button(Context context) : TextView(context);

    public class CheckedTextView(Context context) : TextView(context);

    public class CompoundButton : Button
    {
        private bool _checked;

        public CompoundButton(Context context) : base(context)
        {
        }

        public bool Checked
        {
            get => _checked;
            set
            {
                if (_checked != value)
                {
                    _checked = value;
                    CheckedChange?.Invoke(this, new CheckedChangeEventArgs(value));
                }
            }
        }

        public event EventHandler<CheckedChangeEventArgs> CheckedChange;

        public class CheckedChangeEventArgs(bool isChecked) : EventArgs
        {
            public bool IsChecked { get; } = isChecked;
        }
    }

    public class CheckBox(Context context) : CompoundButton(context);

    public class Switch(Context context) : CompoundButton(context);

    public class RadioButton(Context context) : CompoundButton(context);

    public class ImageView : View
    {
        public ImageView(Context context) : base(context)
        {
        }

        public ColorStateList ImageTintList { get; set; }
    }

    public class ImageButton(Context context) : ImageView(context);

    public class ProgressBar : View
    {
        private int _progress;

        public ProgressBar(Context context) : base(context)
        {
        }

        public bool Indeterminate { get; set; }
        public Drawable IndeterminateDrawable { get; set; } = new();
        public int Max { get; set; } = 100;

        public int Progress
        {
            get => _progress;
            set
            {
                // Not clamped here; Android's ProgressBar clamps progress to its range.
                if (_progress != value)
                {
                    _progress = value;
                    OnProgressChanged();
                }
            }
        }

        private protected virtual void OnProgressChanged()
        {
        }
    }

    public class SeekBar : ProgressBar
    {
        public SeekBar(Context context) : base(context)
        {
        }

        public event EventHandler<ProgressChangedEventArgs> ProgressChanged;

        private protected override void OnProgressChanged() => ProgressChanged?.Invoke(this, new ProgressChangedEventArgs(this, Progress, false));

        public class ProgressChangedEventArgs(SeekBar seekBar, int progress, bool fromUser) : EventArgs
        {
            public SeekBar SeekBar { get; } = seekBar;
            public int Progress { get; } = progress;
            public bool FromUser { get; } = fromUser;
        }
    }

    public class RatingBar : ProgressBar
    {
        private float _rating;

        public RatingBar(Context context) : base(context)
        {
        }

        /// <summary>
        /// Kept apart from Progress here; Android's RatingBar stores the rating as progress.
        /// </summary>
        public float Rating
        {
            get => _rating;
            set
            {
                if (_rating != value)
                {
                    _rating = value;
                    RatingBarChange?.Invoke(this, new RatingBarChangeEventArgs(this, value, false));
                }
            }
        }

        public event EventHandler<RatingBarChangeEventArgs> RatingBarChange;

        public class RatingBarChangeEventArgs(RatingBar ratingBar, float rating, bool fromUser) : EventArgs
        {
            public RatingBar RatingBar { get; } = ratingBar;
            public float Rating { get; } = rating;
            public bool FromUser { get; } = fromUser;
        }
    }
}
