// Stand-in for Android's android.app API (no device here): application, activities and dialogs, only the members this app and its host call.
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

namespace Android
{
    /// <summary>
    /// The framework's own resource ids.
    /// </summary>
    public static class Resource
    {
        public static class Animation
        {
            public const int FadeIn = 17432576;
            public const int FadeOut = 17432577;
        }

        public static class Id
        {
            public const int Home = 16908332;
        }
    }
}

namespace Android.App
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public string Theme { get; set; }
        public bool MainLauncher { get; set; }
        public bool NoHistory { get; set; }
        public ScreenOrientation ScreenOrientation { get; set; }
        public LaunchMode LaunchMode { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ApplicationAttribute : Attribute
    {
        public string Label { get; set; }
    }

    public enum Result
    {
        Canceled = 0,
        FirstUser = 1,
        Ok = -1
    }

    public class Application : Context
    {
        private static Application s_current;
        private readonly List<IActivityLifecycleCallbacks> _callbacks = new();

        public Application()
        {
            s_current = this;
        }

        public Application(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
            s_current = this;
        }

        /// <summary>
        /// The running application: the one created last.
        /// </summary>
        public static Android.Content.Context Context => s_current;

        public virtual void OnCreate()
        {
        }

        public void RegisterActivityLifecycleCallbacks(IActivityLifecycleCallbacks callback) => _callbacks.Add(callback);

        public void UnregisterActivityLifecycleCallbacks(IActivityLifecycleCallbacks callback) => _callbacks.Remove(callback);

        internal static void Dispatch(Action<IActivityLifecycleCallbacks> call)
        {
            foreach (var callback in s_current?._callbacks.ToArray() ?? [])
            {
                call(callback);
            }
        }

        public interface IActivityLifecycleCallbacks
        {
            void OnActivityCreated(Activity activity, Bundle savedInstanceState);
            void OnActivityStarted(Activity activity);
            void OnActivityResumed(Activity activity);
            void OnActivityPaused(Activity activity);
            void OnActivityStopped(Activity activity);
            void OnActivitySaveInstanceState(Activity activity, Bundle outState);
            void OnActivityDestroyed(Activity activity);
        }
    }

    /// <summary>
    /// The host drives the life cycle through the Perform* methods. As on a device, the base
    /// OnCreate/OnStart/OnResume/OnPause/OnStop/OnDestroy notify the application's lifecycle callbacks.
    /// </summary>
    public class Activity : Context
    {
        private Window _window;
        private IMenu _menu;

        public Activity()
        {
        }

        protected Activity(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        /// <summary>
        /// Called by Finish when set (a host that keeps the activity stack). When not set, Finish
        /// ends the life cycle at once (pause, stop, destroy).
        /// </summary>
        public static Action<Activity> ActivityFinisher { get; set; }

        /// <summary>
        /// The activity created, started or resumed last and not destroyed since.
        /// </summary>
        internal static Activity Current { get; private set; }

        public Intent Intent { get; set; }
        public string Title { get; set; }
        public bool IsFinishing { get; private set; }
        public bool IsDestroyed { get; private set; }
        public Application Application => Android.App.Application.Context as Application;
        public Window Window => _window ??= new Window(this);
        public LayoutInflater LayoutInflater => LayoutInflater.From(this);
        public MenuInflater MenuInflater => new(this);

        /// <summary>
        /// The options menu, built at the first resume and rebuilt on invalidation.
        /// </summary>
        public IMenu OptionsMenu => _menu;

        public void PerformCreate(Bundle savedInstanceState) => OnCreate(savedInstanceState);

        public void PerformStart() => OnStart();

        public void PerformResume()
        {
            OnResume();
            if (_menu == null)
            {
                BuildMenu();
            }
        }

        public void PerformPause() => OnPause();

        public void PerformStop() => OnStop();

        public void PerformDestroy()
        {
            OnDestroy();
            IsDestroyed = true;
        }

        public void PerformActivityResult(int requestCode, Result resultCode, Intent data) => OnActivityResult(requestCode, resultCode, data);

        /// <summary>
        /// Selects the options-menu item with this id, as a tap on it would.
        /// </summary>
        public bool PerformOptionsItemSelected(int itemId)
        {
            var item = _menu?.FindItem(itemId);
            return item != null && (OnOptionsItemSelected(item) || DispatchProviderItem(item));
        }

        protected virtual void OnCreate(Bundle savedInstanceState)
        {
            Current = this;
            Android.App.Application.Dispatch(c => c.OnActivityCreated(this, savedInstanceState));
        }

        protected virtual void OnStart()
        {
            Current = this;
            Android.App.Application.Dispatch(c => c.OnActivityStarted(this));
        }

        protected virtual void OnResume()
        {
            Current = this;
            Android.App.Application.Dispatch(c => c.OnActivityResumed(this));
        }

        protected virtual void OnPause() => Android.App.Application.Dispatch(c => c.OnActivityPaused(this));

        protected virtual void OnStop() => Android.App.Application.Dispatch(c => c.OnActivityStopped(this));

        protected virtual void OnDestroy()
        {
            Android.App.Application.Dispatch(c => c.OnActivityDestroyed(this));
            if (Current == this)
            {
                Current = null;
            }
        }

        protected virtual void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data)
        {
        }

        public virtual void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Permission[] grantResults)
        {
        }

        public virtual bool OnCreateOptionsMenu(IMenu menu) => true;

        public virtual bool OnOptionsItemSelected(IMenuItem item) => false;

        public virtual void OnBackPressed() => Finish();

        public virtual void InvalidateOptionsMenu()
        {
            if (_menu != null)
            {
                BuildMenu();
            }
        }

        public void SetContentView(int layoutResId)
        {
            Window.ContentParent.RemoveAllViews();
            LayoutInflater.Inflate(layoutResId, Window.ContentParent, true);
        }

        public void SetContentView(View view)
        {
            Window.ContentParent.RemoveAllViews();
            Window.ContentParent.AddView(view);
        }

        public View FindViewById(int id) => Window.DecorView.FindViewById(id);

        public T FindViewById<T>(int id) where T : View => Window.DecorView.FindViewById<T>(id);

        /// <summary>
        /// Everything runs on one thread here, so the action runs at once.
        /// </summary>
        public void RunOnUiThread(Action action) => action();

        /// <summary>
        /// No configuration changes happen here, so there is nothing to rebuild.
        /// </summary>
        public void Recreate()
        {
        }

        public virtual void Finish()
        {
            if (IsFinishing)
            {
                return;
            }

            IsFinishing = true;
            if (ActivityFinisher != null)
            {
                ActivityFinisher(this);
            }
            else if (!IsDestroyed)
            {
                PerformPause();
                PerformStop();
                PerformDestroy();
            }
        }

        public void OverridePendingTransition(int enterAnim, int exitAnim)
        {
        }

        public void StartActivityForResult(Intent intent, int requestCode) => StartActivity(intent);

        private protected virtual void DispatchProviderMenu(IMenu menu)
        {
        }

        private protected virtual bool DispatchProviderItem(IMenuItem item) => false;

        private void BuildMenu()
        {
            var menu = new MenuBuilder();
            OnCreateOptionsMenu(menu);
            DispatchProviderMenu(menu);
            _menu = menu;
        }
    }

    public class Dialog : Java.Lang.Object
    {
        private View _view;

        public Dialog(Context context)
        {
            Context = context;
            Window = new Window(context);
        }

        public Context Context { get; }
        public Window Window { get; }
        public bool IsShowing { get; private set; }
        public bool IsCancelable { get; set; } = true;

        public event EventHandler CancelEvent;

        public void SetContentView(View view) => _view = view;

        /// <summary>
        /// Prints the texts the dialog shows.
        /// </summary>
        public void Show()
        {
            IsShowing = true;
            LastShown = this;
            Console.WriteLine("[dialog] " + string.Join(" | ", Describe()));
        }

        private protected virtual IEnumerable<string> Describe() => Texts(_view);

        /// <summary>
        /// The dialog shown last, for a test to answer as a user would.
        /// </summary>
        public static Dialog LastShown { get; private set; }

        public void Dismiss() => IsShowing = false;

        /// <summary>
        /// As a back press or an outside tap on a cancelable dialog.
        /// </summary>
        public void Cancel()
        {
            CancelEvent?.Invoke(this, EventArgs.Empty);
            Dismiss();
        }

        private protected static IEnumerable<string> Texts(View view) => view switch
        {
            TextView text => [text.Text],
            ViewGroup group => Enumerable.Range(0, group.ChildCount).SelectMany(i => Texts(group.GetChildAt(i))),
            _ => []
        };
    }

    public class DialogClickEventArgs : EventArgs
    {
        public DialogClickEventArgs(int which)
        {
            Which = which;
        }

        public int Which { get; }
    }

    public class DialogMultiChoiceClickEventArgs : DialogClickEventArgs
    {
        public DialogMultiChoiceClickEventArgs(int which, bool isChecked) : base(which)
        {
            IsChecked = isChecked;
        }

        public bool IsChecked { get; }
    }

    /// <summary>
    /// Shows its title, message, items and buttons as one line; a test answers it through
    /// ClickButton and ChooseItem, as a tap would.
    /// </summary>
    public class AlertDialog : Dialog
    {
        public const int ButtonPositive = -1;
        public const int ButtonNegative = -2;

        private string _title;
        private string _message;
        private string[] _items;
        private bool[] _checked;
        private int _selected = -1;
        private EventHandler<DialogClickEventArgs> _itemHandler;
        private EventHandler<DialogMultiChoiceClickEventArgs> _multiHandler;
        private readonly Dictionary<int, (string Text, EventHandler<DialogClickEventArgs> Handler)> _buttons = new();

        protected AlertDialog(Context context) : base(context)
        {
        }

        private protected override IEnumerable<string> Describe() => new[] { _title, _message }
            .Concat(_items?.Select((item, i) => (_checked?[i] ?? i == _selected ? "[x] " : "[ ] ") + item) ?? [])
            .Concat(_buttons.OrderByDescending(b => b.Key).Select(b => $"({b.Value.Text})"))
            .Where(t => !string.IsNullOrEmpty(t))
            .Concat(base.Describe());

        public IReadOnlyList<string> Items => _items;

        /// <summary>
        /// Taps a button (ButtonPositive or ButtonNegative); the dialog closes.
        /// </summary>
        public void ClickButton(int which)
        {
            Dismiss();
            if (_buttons.TryGetValue(which, out var button))
            {
                button.Handler?.Invoke(this, new DialogClickEventArgs(which));
            }
        }

        /// <summary>
        /// Taps a list item: a single choice selects it, a multi choice toggles it.
        /// </summary>
        public void ChooseItem(int which)
        {
            if (_checked != null)
            {
                _checked[which] = !_checked[which];
                _multiHandler?.Invoke(this, new DialogMultiChoiceClickEventArgs(which, _checked[which]));
            }
            else
            {
                _selected = which;
                _itemHandler?.Invoke(this, new DialogClickEventArgs(which));
            }
        }

        public class Builder : Java.Lang.Object
        {
            private readonly Context _context;
            private readonly AlertDialog _dialog;
            private View _view;
            private bool _cancelable = true;

            public Builder(Context context)
            {
                _context = context;
                _dialog = new AlertDialog(context);
            }

            public Builder SetCancelable(bool cancelable)
            {
                _cancelable = cancelable;
                return this;
            }

            public Builder SetView(View view)
            {
                _view = view;
                return this;
            }

            public Builder SetTitle(string title)
            {
                _dialog._title = title;
                return this;
            }

            public Builder SetMessage(string message)
            {
                _dialog._message = message;
                return this;
            }

            public Builder SetPositiveButton(string text, EventHandler<DialogClickEventArgs> handler)
            {
                _dialog._buttons[ButtonPositive] = (text, handler);
                return this;
            }

            public Builder SetNegativeButton(string text, EventHandler<DialogClickEventArgs> handler)
            {
                _dialog._buttons[ButtonNegative] = (text, handler);
                return this;
            }

            public Builder SetSingleChoiceItems(string[] items, int checkedItem, EventHandler<DialogClickEventArgs> handler)
            {
                _dialog._items = items;
                _dialog._selected = checkedItem;
                _dialog._itemHandler = handler;
                return this;
            }

            public Builder SetMultiChoiceItems(string[] items, bool[] checkedItems, EventHandler<DialogMultiChoiceClickEventArgs> handler)
            {
                _dialog._items = items;
                _dialog._checked = checkedItems;
                _dialog._multiHandler = handler;
                return this;
            }

            public AlertDialog Create()
            {
                _dialog.SetContentView(_view);
                _dialog.IsCancelable = _cancelable;
                return _dialog;
            }

            public AlertDialog Show()
            {
                var dialog = Create();
                dialog.Show();
                return dialog;
            }
        }
    }
}

namespace Microsoft.Maui.ApplicationModel
{
    public static class Platform
    {
        public static Android.App.Activity CurrentActivity => Android.App.Activity.Current;
    }
}
