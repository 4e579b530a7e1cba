// Stand-in for Android's android.view and android.webkit APIs (no screen here): a view tree with ids, only the members this app calls.
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Util;
using Android.Widget;

namespace Android.Views
{
    public enum ViewStates
    {
        Visible = 0,
        Invisible = 4,
        Gone = 8
    }

    [Flags]
    public enum GravityFlags
    {
        Left = 3,
        Right = 5,
        Center = 17,
        Top = 48,
        Bottom = 80
    }

    public enum MotionEventActions
    {
        Down = 0,
        Up = 1,
        Move = 2,
        Cancel = 3
    }

    public class MotionEvent : Java.Lang.Object
    {
        public MotionEventActions ActionMasked { get; init; }
    }

    public class InflateException : Java.Lang.Exception
    {
        public InflateException(string message) : base(message)
        {
        }
    }

    public class View : Java.Lang.Object
    {
        private IOnClickListener _clickListener;

        /// <summary>
        /// Stands for the window the view is attached to.
        /// </summary>
        public Java.Lang.Object WindowToken => this;

        public View(Context context)
        {
            Context = context;
        }

        public View(Context context, IAttributeSet attrs) : this(context)
        {
        }

        protected View(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public Context Context { get; }
        public int Id { get; set; } = -1;
        public ViewStates Visibility { get; set; }
        public ViewGroup Parent { get; internal set; }
        public Drawable Background { get; set; }
        public float Alpha { get; set; } = 1f;
        public string ContentDescription { get; set; }
        public ViewGroup.LayoutParams LayoutParameters { get; set; }

        /// <summary>
        /// No layout pass runs here, so views have no size.
        /// </summary>
        public int Width { get; }
        public int Height { get; }

        public event EventHandler Click;

        /// <summary>
        /// Handlers are dropped, so a long click never reaches them, unlike Android.
        /// </summary>
        public event EventHandler LongClick
        {
            add { }
            remove { }
        }

        public void SetOnClickListener(IOnClickListener l) => _clickListener = l;

        /// <summary>
        /// The listener is discarded and no touch is ever delivered to it.
        /// </summary>
        public void SetOnTouchListener(IOnTouchListener l)
        {
        }

        public void SetBackgroundColor(Color color) => Background = new ColorDrawable(color);

        /// <summary>
        /// Padding is not stored here, unlike Android.
        /// </summary>
        public void SetPadding(int left, int top, int right, int bottom)
        {
        }

        public virtual void Draw(Canvas canvas)
        {
        }

        /// <summary>
        /// A tap: raises Click and calls the click listener; false when nothing listens.
        /// </summary>
        public bool PerformClick()
        {
            Click?.Invoke(this, EventArgs.Empty);
            _clickListener?.OnClick(this);
            return Click != null || _clickListener != null;
        }

        public View FindViewById(int id) => FindViewTraversal(id);

        public T FindViewById<T>(int id) where T : View => (T)FindViewTraversal(id);

        internal virtual View FindViewTraversal(int id) => id == Id ? this : null;

        public interface IOnClickListener
        {
            void OnClick(View v);
        }

        public interface IOnTouchListener
        {
            bool OnTouch(View v, MotionEvent e);
        }
    }

    public class ViewGroup : View
    {
        private readonly List<View> _children = new();

        public ViewGroup(Context context) : base(context)
        {
        }

        public ViewGroup(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        protected ViewGroup(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public int ChildCount => _children.Count;

        public View GetChildAt(int index) => index >= 0 && index < _children.Count ? _children[index] : null;

        public virtual void AddView(View child) => AddView(child, -1);

        public virtual void AddView(View child, int index)
        {
            if (child.Parent != null)
            {
                throw new Java.Lang.Exception("IllegalStateException: The specified child already has a parent.");
            }

            child.LayoutParameters ??= GenerateDefaultLayoutParams();
            child.Parent = this;
            _children.Insert(index < 0 ? _children.Count : index, child);
        }

        public virtual void RemoveView(View view)
        {
            if (_children.Remove(view))
            {
                view.Parent = null;
            }
        }

        public virtual void RemoveAllViews()
        {
            _children.ForEach(c => c.Parent = null);
            _children.Clear();
        }

        protected virtual LayoutParams GenerateDefaultLayoutParams() => new MarginLayoutParams(LayoutParams.WrapContent, LayoutParams.WrapContent);

        internal LayoutParams DefaultLayoutParams() => GenerateDefaultLayoutParams();

        internal override View FindViewTraversal(int id) =>
            id == Id ? this : _children.Select(c => c.FindViewTraversal(id)).FirstOrDefault(v => v != null);

        public class LayoutParams : Java.Lang.Object
        {
            public const int MatchParent = -1;
            public const int WrapContent = -2;

            public LayoutParams(int width, int height)
            {
                Width = width;
                Height = height;
            }

            public int Width { get; set; }
            public int Height { get; set; }
        }

        public class MarginLayoutParams : LayoutParams
        {
            public MarginLayoutParams(int width, int height) : base(width, height)
            {
            }

            public int LeftMargin { get; set; }
            public int TopMargin { get; set; }
            public int RightMargin { get; set; }
            public int BottomMargin { get; set; }
        }
    }

    public class WindowManagerLayoutParams : ViewGroup.LayoutParams
    {
        public WindowManagerLayoutParams() : base(MatchParent, MatchParent)
        {
        }

        /// <summary>
        /// Only width and height are copied, and it always returns 0. Android copies every field
        /// and returns flags for the fields that changed.
        /// </summary>
        public int CopyFrom(WindowManagerLayoutParams o)
        {
            Width = o.Width;
            Height = o.Height;
            return 0;
        }
    }

    public class Window : Java.Lang.Object
    {
        private readonly FrameLayout _decor;

        internal Window(Context context)
        {
            _decor = new FrameLayout(context);
        }

        public WindowManagerLayoutParams Attributes { get; set; } = new();

        /// <summary>
        /// The root of the window's view tree; SetContentView puts the content in it.
        /// </summary>
        public View DecorView => _decor;

        internal ViewGroup ContentParent => _decor;
    }

    public interface IMenu
    {
        IMenuItem Add(int groupId, int itemId, int order, string title);
        IMenuItem FindItem(int id);
        IMenuItem GetItem(int index);
        int Size();
        void RemoveItem(int id);
        void Clear();
    }

    public interface IMenuItem
    {
        int ItemId { get; }
        string Title { get; }
        Drawable Icon { get; }
        View ActionView { get; }
        IMenuItem SetIcon(Drawable icon);
        IMenuItem SetActionView(View view);
    }

    internal sealed class MenuBuilder : IMenu
    {
        private readonly List<IMenuItem> _items = new();

        public IMenuItem Add(int groupId, int itemId, int order, string title)
        {
            var item = new MenuItem(itemId, title);
            _items.Add(item);
            return item;
        }

        public IMenuItem FindItem(int id) => _items.FirstOrDefault(i => i.ItemId == id);

        public IMenuItem GetItem(int index) => _items[index];

        public int Size() => _items.Count;

        public void RemoveItem(int id) => _items.RemoveAll(i => i.ItemId == id);

        public void Clear() => _items.Clear();

        private sealed class MenuItem(int itemId, string title) : Java.Lang.Object, IMenuItem
        {
            public int ItemId { get; } = itemId;
            public string Title { get; } = title;
            public Drawable Icon { get; private set; }
            public View ActionView { get; private set; }

            public IMenuItem SetIcon(Drawable icon)
            {
                Icon = icon;
                return this;
            }

            public IMenuItem SetActionView(View view)
            {
                ActionView = view;
                return this;
            }
        }
    }
}

namespace Android.Views.InputMethods
{
    /// <summary>
    /// There is no soft keyboard here, so hiding it does nothing.
    /// </summary>
    public class InputMethodManager : Java.Lang.Object
    {
        private InputMethodManager()
        {
        }

        internal static InputMethodManager Instance { get; } = new();

        public bool HideSoftInputFromWindow(Java.Lang.Object windowToken, int flags) => true;
    }
}

namespace Android.Webkit
{
    public class WebView : Android.Views.View
    {
        public WebView(Context context) : base(context)
        {
        }

        public WebView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public string Url { get; private set; }

        public void LoadUrl(string url)
        {
            Url = url;
            Console.WriteLine("[web] " + url);
        }
    }
}
