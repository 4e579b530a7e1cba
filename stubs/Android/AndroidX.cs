// Stand-in for the AndroidX libraries (activity, fragment, appcompat, cardview, core, lifecycle, recyclerview, viewpager): only the members this app calls.
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using AndroidX.Core.View;
using AndroidX.Fragment.App;

namespace AndroidX.Activity
{
    public class ComponentActivity : Android.App.Activity
    {
        private readonly List<IMenuProvider> _menuProviders = new();

        public ComponentActivity()
        {
        }

        protected ComponentActivity(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public void AddMenuProvider(IMenuProvider provider)
        {
            _menuProviders.Add(provider);
            InvalidateOptionsMenu();
        }

        public void RemoveMenuProvider(IMenuProvider provider)
        {
            if (_menuProviders.Remove(provider))
            {
                InvalidateOptionsMenu();
            }
        }

        private protected override void DispatchProviderMenu(IMenu menu) => _menuProviders.ToList().ForEach(p => p.OnCreateMenu(menu, MenuInflater));

        private protected override bool DispatchProviderItem(IMenuItem item) => _menuProviders.ToList().Any(p => p.OnMenuItemSelected(item));
    }
}

namespace AndroidX.Fragment.App
{
    public class FragmentActivity : AndroidX.Activity.ComponentActivity
    {
        public FragmentActivity()
        {
        }

        protected FragmentActivity(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }

    /// <summary>
    /// The host (or presenter) drives the life cycle through the Perform* methods.
    /// </summary>
    public class Fragment : Java.Lang.Object
    {
        public Fragment()
        {
        }

        protected Fragment(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public FragmentActivity Activity { get; private set; }
        public Context Context => Activity;
        public View View { get; private set; }
        public Bundle Arguments { get; set; }

        /// <summary>
        /// Attaches to the activity, runs OnAttach, OnCreate, OnCreateView and OnViewCreated, and
        /// adds the view to the container (when both are given). Returns the view.
        /// </summary>
        public View PerformCreate(FragmentActivity activity, ViewGroup container, Bundle savedInstanceState)
        {
            Activity = activity;
            OnAttach(activity);
            OnCreate(savedInstanceState);
            View = OnCreateView(LayoutInflater.From(activity), container, savedInstanceState);
            if (View != null)
            {
                if (container != null && View.Parent == null)
                {
                    container.AddView(View);
                }

                OnViewCreated(View, savedInstanceState);
            }

            return View;
        }

        public void PerformResume() => OnResume();

        public void PerformPause() => OnPause();

        /// <summary>
        /// Runs OnDestroyView (the view leaves its container) and OnDestroy.
        /// </summary>
        public void PerformDestroy()
        {
            OnDestroyView();
            View?.Parent?.RemoveView(View);
            View = null;
            OnDestroy();
        }

        /// <summary>
        /// Works without an attached activity here; the AndroidX fragment throws when it is not
        /// attached.
        /// </summary>
        public string GetString(int resId) => AppResources.GetString(resId);

        public virtual void OnAttach(Context context)
        {
        }

        public virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        public virtual View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) => null;

        public virtual void OnViewCreated(View view, Bundle savedInstanceState)
        {
        }

        public virtual void OnResume()
        {
        }

        public virtual void OnPause()
        {
        }

        public virtual void OnDestroyView()
        {
        }

        public virtual void OnDestroy()
        {
        }
    }
}

namespace AndroidX.AppCompat.App
{
    public class AppCompatActivity : FragmentActivity
    {
        public AppCompatActivity()
        {
        }

        protected AppCompatActivity(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public ActionBar SupportActionBar { get; private set; }

        public void SetSupportActionBar(Toolbar toolbar) => SupportActionBar = toolbar == null ? null : new ActionBar(toolbar);
    }

    /// <summary>
    /// The action bar shows on the toolbar it was set from.
    /// </summary>
    public class ActionBar : Java.Lang.Object
    {
        private readonly Toolbar _toolbar;

        internal ActionBar(Toolbar toolbar)
        {
            _toolbar = toolbar;
        }

        public string Title
        {
            get => _toolbar.Title;
            set => _toolbar.Title = value;
        }

        /// <summary>
        /// Empty here, as is the next method: no up arrow or home icon appears, unlike the
        /// AppCompat action bar.
        /// </summary>
        public void SetDisplayHomeAsUpEnabled(bool showHomeAsUp)
        {
        }

        public void SetDisplayShowHomeEnabled(bool showHome)
        {
        }
    }
}

namespace AndroidX.AppCompat.Widget
{
    public class Toolbar : ViewGroup
    {
        public Toolbar(Context context) : base(context)
        {
        }

        public string Title { get; set; }
    }

    public class SearchView : View
    {
        public SearchView(Context context) : base(context)
        {
        }

        public string Query { get; private set; } = string.Empty;

        public event EventHandler<QueryTextChangeEventArgs> QueryTextChange;

        /// <summary>
        /// As typing: the new query goes to QueryTextChange.
        /// </summary>
        public void SetQuery(string query, bool submit)
        {
            // The submit flag is ignored: no submit is raised, as AndroidX would raise one when it
            // is true.
            Query = query ?? string.Empty;
            QueryTextChange?.Invoke(this, new QueryTextChangeEventArgs(Query));
        }

        public class QueryTextChangeEventArgs(string newText) : EventArgs
        {
            public string NewText { get; } = newText;
            public bool Handled { get; set; }
        }
    }
}

namespace AndroidX.CardView.Widget
{
    public class CardView : FrameLayout
    {
        public CardView(Context context) : base(context)
        {
        }

        public CardView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public ColorStateList CardBackgroundColor { get; private set; }

        public void SetCardBackgroundColor(int color) => CardBackgroundColor = ColorStateList.ValueOf(new Color(color));
    }
}

namespace AndroidX.Core.Content
{
    public static class ContextCompat
    {
        public static int GetColor(Context context, int id) => AppResources.GetColor(id);
    }
}

namespace AndroidX.Core.Content.Resources
{
    public static class ResourcesCompat
    {
        /// <summary>
        /// A typeface named after the font resource.
        /// </summary>
        public static Typeface GetFont(Context context, int id) => Typeface.Create(AppResources.Find("Font", id)?.Name ?? id.ToString(), TypefaceStyle.Normal);
    }
}

namespace AndroidX.Core.View
{
    public interface IMenuProvider
    {
        void OnCreateMenu(IMenu menu, MenuInflater menuInflater);
        bool OnMenuItemSelected(IMenuItem menuItem);
    }
}

namespace AndroidX.Core.Widget
{
    public static class ImageViewCompat
    {
        public static void SetImageTintList(ImageView view, ColorStateList tintList) => view.ImageTintList = tintList;
    }
}

namespace AndroidX.Lifecycle
{
    public interface ILifecycleObserver
    {
    }

    public interface ILifecycleOwner
    {
        Lifecycle Lifecycle { get; }
    }

    /// <summary>
    /// Keeps its observers; no process life-cycle events are sent here.
    /// </summary>
    public class Lifecycle : Java.Lang.Object
    {
        private readonly List<ILifecycleObserver> _observers = new();

        public void AddObserver(ILifecycleObserver observer) => _observers.Add(observer);

        public void RemoveObserver(ILifecycleObserver observer) => _observers.Remove(observer);

        public sealed class Event : Java.Lang.Object
        {
            private Event()
            {
            }

            [AttributeUsage(AttributeTargets.Method)]
            public sealed class OnStartAttribute : Attribute
            {
            }
        }
    }

    public sealed class ProcessLifecycleOwner : Java.Lang.Object, ILifecycleOwner
    {
        private static readonly ProcessLifecycleOwner s_instance = new();

        private ProcessLifecycleOwner()
        {
        }

        public Lifecycle Lifecycle { get; } = new();

        public static ILifecycleOwner Get() => s_instance;
    }
}

namespace AndroidX.RecyclerView.Widget
{
    /// <summary>
    /// Keeps its adapter, layout manager and scroll listeners; no rows are laid out here.
    /// </summary>
    public class RecyclerView : ViewGroup
    {
        private readonly List<OnScrollListener> _scrollListeners = new();
        private Adapter _adapter;
        private LayoutManager _layoutManager;

        public RecyclerView(Context context) : base(context)
        {
        }

        public RecyclerView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        protected RecyclerView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public bool HasFixedSize { get; set; }

        public Adapter GetAdapter() => _adapter;

        public virtual void SetAdapter(Adapter adapter) => _adapter = adapter;

        public LayoutManager GetLayoutManager() => _layoutManager;

        public virtual void SetLayoutManager(LayoutManager layout)
        {
            _layoutManager = layout;
            if (layout != null)
            {
                layout.RecyclerView = this;
            }
        }

        public void SetItemViewCacheSize(int size)
        {
        }

        public void AddOnScrollListener(OnScrollListener listener) => _scrollListeners.Add(listener);

        /// <summary>
        /// As a scroll by the user: the scroll listeners get OnScrolled.
        /// </summary>
        public void ScrollBy(int x, int y) => _scrollListeners.ToList().ForEach(l => l.OnScrolled(this, x, y));

        public abstract class Adapter : Java.Lang.Object
        {
            public abstract int ItemCount { get; }

            public abstract ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType);

            public abstract void OnBindViewHolder(ViewHolder holder, int position);

            public virtual int GetItemViewType(int position) => 0;

            /// <summary>
            /// The Notify methods do nothing here; AndroidX would lay out and rebind the affected
            /// rows.
            /// </summary>
            public void NotifyDataSetChanged()
            {
            }

            public void NotifyItemChanged(int position)
            {
            }

            public void NotifyItemInserted(int position)
            {
            }

            public void NotifyItemRemoved(int position)
            {
            }

            public void NotifyItemMoved(int fromPosition, int toPosition)
            {
            }

            public void NotifyItemRangeChanged(int positionStart, int itemCount)
            {
            }

            public void NotifyItemRangeInserted(int positionStart, int itemCount)
            {
            }

            public void NotifyItemRangeRemoved(int positionStart, int itemCount)
            {
            }
        }

        public abstract class ViewHolder : Java.Lang.Object
        {
            protected ViewHolder(View itemView)
            {
                ItemView = itemView;
            }

            public View ItemView { get; }
            public int ItemViewType { get; }
            /// <summary>
            /// Always -1 here, the AndroidX value for no position, since rows are never bound;
            /// ItemViewType likewise stays 0.
            /// </summary>
            public int AdapterPosition { get; } = -1;
        }

        public class State : Java.Lang.Object
        {
        }

        /// <summary>
        /// Every row of the adapter counts as shown.
        /// </summary>
        public abstract class LayoutManager : Java.Lang.Object
        {
            internal RecyclerView RecyclerView { get; set; }

            public int ItemCount => RecyclerView?.GetAdapter()?.ItemCount ?? 0;

            public int ChildCount => ItemCount;

            /// <summary>
            /// No scroll happens and no scroll listener hears of it, unlike AndroidX;
            /// StartSmoothScroll is empty too.
            /// </summary>
            public virtual void SmoothScrollToPosition(RecyclerView recyclerView, State state, int position)
            {
            }

            public void StartSmoothScroll(SmoothScroller smoothScroller)
            {
            }
        }

        public abstract class SmoothScroller : Java.Lang.Object
        {
            public int TargetPosition { get; set; } = -1;
        }

        public abstract class OnScrollListener : Java.Lang.Object
        {
            public virtual void OnScrolled(RecyclerView recyclerView, int dx, int dy)
            {
            }

            public virtual void OnScrollStateChanged(RecyclerView recyclerView, int newState)
            {
            }
        }
    }

    public class LinearLayoutManager : RecyclerView.LayoutManager
    {
        public const int Horizontal = 0;
        public const int Vertical = 1;

        public LinearLayoutManager(Context context) : this(context, Vertical, false)
        {
        }

        public LinearLayoutManager(Context context, int orientation, bool reverseLayout)
        {
            Orientation = orientation;
            ReverseLayout = reverseLayout;
        }

        public LinearLayoutManager(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : this(context)
        {
        }

        public int Orientation { get; set; }
        public bool ReverseLayout { get; set; }

        public int FindFirstVisibleItemPosition() => ItemCount > 0 ? 0 : -1;

        public int FindLastVisibleItemPosition() => ItemCount - 1;
    }

    public class LinearSmoothScroller : RecyclerView.SmoothScroller
    {
        public LinearSmoothScroller(Context context)
        {
        }

        /// <summary>
        /// Always null here; AndroidX asks the layout manager for the direction toward the target.
        /// </summary>
        public virtual PointF ComputeScrollVectorForPosition(int targetPosition) => null;

        protected virtual float CalculateSpeedPerPixel(DisplayMetrics displayMetrics) => 25f / displayMetrics.DensityDpi;
    }

    public class ItemTouchHelper : Java.Lang.Object
    {
        public const int Up = 1;
        public const int Down = 2;
        public const int Left = 4;
        public const int Right = 8;
        public const int ActionStateIdle = 0;
        public const int ActionStateSwipe = 1;
        public const int ActionStateDrag = 2;

        private readonly Callback _callback;

        public ItemTouchHelper(Callback callback)
        {
            _callback = callback;
        }

        /// <summary>
        /// No touch handling is attached, so only StartDrag reaches the callback; AndroidX would
        /// track swipes and drags from touches.
        /// </summary>
        public void AttachToRecyclerView(RecyclerView recyclerView)
        {
        }

        /// <summary>
        /// The row is selected for dragging; no drag motion follows here.
        /// </summary>
        public void StartDrag(RecyclerView.ViewHolder viewHolder) => _callback.OnSelectedChanged(viewHolder, ActionStateDrag);

        public abstract class Callback : Java.Lang.Object
        {
            public static int MakeMovementFlags(int dragFlags, int swipeFlags) =>
                MakeFlag(ActionStateIdle, swipeFlags | dragFlags) | MakeFlag(ActionStateSwipe, swipeFlags) | MakeFlag(ActionStateDrag, dragFlags);

            public static int MakeFlag(int actionState, int directions) => directions << (actionState * 8);

            public abstract int GetMovementFlags(RecyclerView recyclerView, RecyclerView.ViewHolder viewHolder);

            public abstract bool OnMove(RecyclerView recyclerView, RecyclerView.ViewHolder viewHolder, RecyclerView.ViewHolder target);

            public abstract void OnSwiped(RecyclerView.ViewHolder viewHolder, int direction);

            public virtual void OnSelectedChanged(RecyclerView.ViewHolder viewHolder, int actionState)
            {
            }

            public virtual void ClearView(RecyclerView recyclerView, RecyclerView.ViewHolder viewHolder)
            {
            }
        }
    }
}

namespace AndroidX.ViewPager.Widget
{
    public class ViewPager : ViewGroup
    {
        public ViewPager(Context context) : base(context)
        {
        }

        public ViewPager(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public int CurrentItem { get; set; }
    }
}
