// Stand-in for the Material components and the colour picker view (no screen here): only the members this app calls.
using Android.Content;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.CardView.Widget;

namespace Google.Android.Material.Card
{
    public class MaterialCardView : CardView
    {
        public MaterialCardView(Context context) : base(context)
        {
        }

        public MaterialCardView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public MaterialCardView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs)
        {
        }
    }
}

namespace Google.Android.Material.TextView
{
    public class MaterialTextView : global::Android.Widget.TextView
    {
        public MaterialTextView(Context context) : base(context)
        {
        }

        public MaterialTextView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }
}

namespace Google.Android.Material.Slider
{
    public interface IBaseOnChangeListener
    {
        void OnValueChange(Java.Lang.Object slider, float value, bool fromUser);
    }

    /// <summary>
    /// A changed Value goes to the change listeners (fromUser false), as on a device.
    /// </summary>
    public class BaseSlider : View
    {
        private readonly List<IBaseOnChangeListener> _listeners = new();
        private float _value;

        public BaseSlider(Context context) : base(context)
        {
        }

        public float ValueFrom { get; set; }
        public float ValueTo { get; set; } = 1f;
        public float StepSize { get; set; }

        public float Value
        {
            get => _value;
            set
            {
                if (_value != value)
                {
                    _value = value;
                    _listeners.ToList().ForEach(l => l.OnValueChange(this, value, false));
                }
            }
        }

        public void AddOnChangeListener(IBaseOnChangeListener listener) => _listeners.Add(listener);
    }

    public class Slider(Context context) : BaseSlider(context);
}

namespace Google.Android.Material.Snackbar
{
    public class Snackbar : Java.Lang.Object
    {
        public const int LengthIndefinite = -2;
        public const int LengthShort = -1;
        public const int LengthLong = 0;

        private readonly string _text;
        private string _actionText;
        private Action<View> _action;

        /// <summary>
        /// The snackbar shown last, for a test to tap its action as a user would.
        /// </summary>
        public static Snackbar LastShown { get; private set; }

        private Snackbar(string text)
        {
            _text = text;
        }

        /// <summary>
        /// This stub ignores the view and the duration, and nothing ever hides the snackbar.
        /// </summary>
        public static Snackbar Make(View view, string text, int duration) => new(text);

        public Snackbar SetAction(string text, Action<View> clickHandler)
        {
            _actionText = text;
            _action = clickHandler;
            return this;
        }

        public void Show()
        {
            LastShown = this;
            Console.WriteLine(_actionText == null ? $"[snackbar] {_text}" : $"[snackbar] {_text} ({_actionText})");
        }

        public void PerformAction() => _action?.Invoke(null);

        /// <summary>
        /// It does nothing here, while Android's Dismiss hides a shown snackbar.
        /// </summary>
        public void Dismiss()
        {
        }
    }
}

namespace Google.Android.Material.Tabs
{
    public class TabLayout : FrameLayout
    {
        private readonly List<Tab> _tabs = new();

        public TabLayout(Context context) : base(context)
        {
        }

        public TabLayout(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public int TabCount => _tabs.Count;
        public int SelectedTabPosition { get; private set; } = -1;

        public Tab NewTab() => new(this);

        public void AddTab(Tab tab)
        {
            _tabs.Add(tab);
            if (SelectedTabPosition < 0)
            {
                SelectedTabPosition = 0;
            }
        }

        public Tab GetTabAt(int index) => index >= 0 && index < _tabs.Count ? _tabs[index] : null;

        public void RemoveAllTabs()
        {
            _tabs.Clear();
            SelectedTabPosition = -1;
        }

        public class Tab : Java.Lang.Object
        {
            private readonly TabLayout _parent;

            internal Tab(TabLayout parent)
            {
                _parent = parent;
            }

            public string Text { get; set; }
            public int Position => _parent._tabs.IndexOf(this);

            public Tab SetText(string text)
            {
                Text = text;
                return this;
            }

            public void Select() => _parent.SelectedTabPosition = Position;
        }
    }
}

namespace Com.Jaredrummler.Android.Colorpicker
{
    public class ColorPickerView : View
    {
        private int _color = -16777216;

        public ColorPickerView(Context context) : base(context)
        {
        }

        public int Color
        {
            get => _color;
            set => SetColor(value, false);
        }

        public event EventHandler<ColorChangedEventArgs> ColorChanged;

        /// <summary>
        /// With callback true the change goes to ColorChanged, as a colour picked by the user.
        /// </summary>
        public void SetColor(int color, bool callback)
        {
            _color = color;
            if (callback)
            {
                ColorChanged?.Invoke(this, new ColorChangedEventArgs(color));
            }
        }

        public class ColorChangedEventArgs(int p0) : EventArgs
        {
            public int P0 { get; } = p0;
        }
    }
}
