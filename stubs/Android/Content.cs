// Stand-in for Android's android.content, android.os, android.net and android.provider APIs (no device here): only the members this app calls.
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Views;

namespace Android.Content
{
    public abstract class Context : Java.Lang.Object
    {
        public const string LayoutInflaterService = "layout_inflater";
        public const string ClipboardService = "clipboard";

        protected Context()
        {
        }

        protected Context(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        /// <summary>
        /// Asked first by StartActivity (e.g. by a presenter that opens the app's own activities);
        /// an intent it does not handle (false) is printed as "[intent] ...".
        /// </summary>
        public static Func<Context, Intent, bool> ActivityStarter { get; set; }

        /// <summary>
        /// The package name; when not set, the namespace of the running application's class in lower case.
        /// </summary>
        public static string AppPackageName { get; set; }

        public virtual string PackageName => AppPackageName ?? Android.App.Application.Context?.GetType().Namespace?.ToLowerInvariant();

        public virtual Context ApplicationContext => Android.App.Application.Context;

        public virtual ContentResolver ContentResolver { get; } = new();

        /// <summary>
        /// A real folder: BNG_DATA_DIR when set, else "appdata" in the working folder (created if missing).
        /// </summary>
        public virtual Java.IO.File FilesDir
        {
            get
            {
                var dir = System.Environment.GetEnvironmentVariable("BNG_DATA_DIR");
                if (string.IsNullOrEmpty(dir))
                {
                    dir = Path.Combine(Directory.GetCurrentDirectory(), "appdata");
                }

                Directory.CreateDirectory(dir);
                return new Java.IO.File(dir);
            }
        }

        /// <summary>
        /// The theme set last (no drawing here, so it only is remembered).
        /// </summary>
        public int ThemeResId { get; private set; }

        public virtual void SetTheme(int resid) => ThemeResId = resid;

        public const string ConnectivityService = "connectivity";
        public const string InputMethodService = "input_method";

        public virtual PM.PackageManager PackageManager { get; } = new();

        public virtual Java.Lang.Object GetSystemService(string name) => name switch
        {
            LayoutInflaterService => LayoutInflater.From(this),
            ClipboardService => ClipboardManager.Instance,
            ConnectivityService => Android.Net.ConnectivityManager.Instance,
            InputMethodService => Android.Views.InputMethods.InputMethodManager.Instance,
            _ => null
        };

        public string GetString(int resId) => AppResources.GetString(resId);

        public virtual void StartActivity(Intent intent)
        {
            if (ActivityStarter?.Invoke(this, intent) == true)
            {
                return;
            }

            Console.WriteLine("[intent] " + intent);
        }
    }

    public class ContentResolver : Java.Lang.Object
    {
    }

    [Flags]
    public enum ActivityFlags
    {
        ClearTask = 0x8000,
        ClearTop = 0x4000000,
        NewTask = 0x10000000,
        SingleTop = 0x20000000,
        NoHistory = 0x40000000
    }

    public class Intent : Java.Lang.Object, IParcelable
    {
        public const string ActionSend = "android.intent.action.SEND";
        public const string ActionView = "android.intent.action.VIEW";
        public const string ActionSendto = "android.intent.action.SENDTO";
        public const string ExtraEmail = "android.intent.extra.EMAIL";
        public const string ExtraSubject = "android.intent.extra.SUBJECT";
        public const string ActionChooser = "android.intent.action.CHOOSER";
        public const string ExtraStream = "android.intent.extra.STREAM";
        public const string ExtraText = "android.intent.extra.TEXT";
        public const string ExtraIntent = "android.intent.extra.INTENT";
        public const string ExtraTitle = "android.intent.extra.TITLE";

        public Intent()
        {
        }

        public Intent(string action)
        {
            Action = action;
        }

        public Intent(string action, Android.Net.Uri uri) : this(action)
        {
            Data = uri;
        }

        /// <summary>
        /// An intent for one of the app's own activities.
        /// </summary>
        public Intent(Context packageContext, System.Type type)
        {
            // The context is ignored; Android would build the component from the context's package
            // and this class.
            ComponentType = type;
        }

        public string Action { get; set; }
        public Android.Net.Uri Data { get; set; }
        public string Type { get; set; }
        public System.Type ComponentType { get; }
        public ActivityFlags Flags { get; set; }
        public Bundle Extras { get; } = new();

        public static Intent CreateChooser(Intent target, string title)
        {
            var chooser = new Intent(ActionChooser);
            chooser.Extras.PutParcelable(ExtraIntent, target);
            chooser.Extras.PutString(ExtraTitle, title);
            return chooser;
        }

        public Intent SetData(Android.Net.Uri data)
        {
            Data = data;
            return this;
        }

        public Intent SetType(string type)
        {
            Type = type;
            return this;
        }

        public Intent AddFlags(ActivityFlags flags)
        {
            Flags |= flags;
            return this;
        }

        public Intent PutExtra(string name, string value)
        {
            Extras.PutString(name, value);
            return this;
        }

        public Intent PutExtra(string name, IParcelable value)
        {
            Extras.PutParcelable(name, value);
            return this;
        }

        public string GetStringExtra(string name) => Extras.GetString(name);

        public override string ToString() => Action == ActionChooser
            ? $"chooser \"{Extras.GetString(ExtraTitle)}\": {Extras.Get(ExtraIntent)}"
            : string.Join(" ", new[] { Action, ComponentType?.FullName, Data?.ToString(), Type }
                .Where(s => s != null)
                .Concat(Extras.KeySet().Select(k => $"{k}={Extras.Get(k)}")));
    }

    public class ClipboardManager : Java.Lang.Object
    {
        private ClipData _primaryClip;

        private ClipboardManager()
        {
        }

        internal static ClipboardManager Instance { get; } = new();

        public ClipData PrimaryClip
        {
            get => _primaryClip;
            set
            {
                _primaryClip = value;
                Console.WriteLine("[clipboard] " + value?.GetItemAt(0).Text);
            }
        }
    }

    public class ClipData : Java.Lang.Object
    {
        private readonly Item _item;

        private ClipData(string text)
        {
            _item = new Item(text);
        }

        /// <summary>
        /// The label is dropped; Android keeps it in the clip's description.
        /// </summary>
        public static ClipData NewPlainText(string label, string text) => new(text);

        /// <summary>
        /// The index is ignored and the one item is always returned; Android throws
        /// IndexOutOfBoundsException for an index past the items.
        /// </summary>
        public Item GetItemAt(int index) => _item;

        public class Item : Java.Lang.Object
        {
            public Item(string text)
            {
                Text = text;
            }

            public string Text { get; }
        }
    }
}

namespace Android.Content.PM
{
    public enum ScreenOrientation
    {
        Unspecified = -1,
        Landscape = 0,
        Portrait = 1
    }

    public enum LaunchMode
    {
        Multiple = 0,
        SingleTop = 1,
        SingleTask = 2,
        SingleInstance = 3
    }

    public enum Permission
    {
        Denied = -1,
        Granted = 0
    }
}

namespace Android.Content.Res
{
    public class ColorStateList : Java.Lang.Object
    {
        private ColorStateList(int color)
        {
            DefaultColor = color;
        }

        public int DefaultColor { get; }

        public static ColorStateList ValueOf(Color color) => new(color.ToArgb());
    }
}

namespace Android.OS
{
    public interface IParcelable : IJavaObject
    {
    }

    public class Bundle : Java.Lang.Object
    {
        private readonly Dictionary<string, object> _values = new();

        public void PutString(string key, string value) => _values[key] = value;

        public string GetString(string key) => GetString(key, null);

        public string GetString(string key, string defaultValue) => _values.TryGetValue(key, out var value) && value is string text ? text : defaultValue;

        public void PutParcelable(string key, IParcelable value) => _values[key] = value;

        public bool ContainsKey(string key) => _values.ContainsKey(key);

        public ICollection<string> KeySet() => _values.Keys;

        internal object Get(string key) => _values.GetValueOrDefault(key);
    }

    public enum BuildVersionCodes
    {
        Q = 29,
        R = 30,
        S = 31,
        Tiramisu = 33,
        UpsideDownCake = 34
    }

    public static class Build
    {
        public static class VERSION
        {
            /// <summary>
            /// Fixed at 34 here; Android reports the device's own API level.
            /// </summary>
            public static BuildVersionCodes SdkInt => BuildVersionCodes.UpsideDownCake;
        }
    }

    public static class Environment
    {
    }
}

namespace Android.Net
{
    public class Uri : Java.Lang.Object, IParcelable
    {
        private readonly string _text;

        private Uri(string text)
        {
            _text = text;
        }

        public static Uri Parse(string uriString) => new(uriString);

        /// <summary>
        /// Android encodes the ssp and fragment when printing; here they are joined exactly as
        /// given.
        /// </summary>
        public static Uri FromParts(string scheme, string ssp, string fragment) => new(scheme + ":" + ssp + (fragment == null ? "" : "#" + fragment));

        public override string ToString() => _text;
    }
}

namespace Android.Provider
{
    public static class Settings
    {
        public const string ActionApplicationDetailsSettings = "android.settings.APPLICATION_DETAILS_SETTINGS";
    }

    public static class MediaStore
    {
        public static class Images
        {
            public static class Media
            {
                private static int s_count;

                /// <summary>
                /// Prints the saved image and returns its content URL.
                /// </summary>
                public static string InsertImage(Android.Content.ContentResolver cr, Bitmap source, string title, string description)
                {
                    var url = $"content://media/external/images/media/{Interlocked.Increment(ref s_count)}";
                    Console.WriteLine($"[media] image \"{title}\" ({description}) saved as {url}");
                    return url;
                }
            }
        }
    }
}

namespace Android.Content.PM
{
    public class PackageInfo : Java.Lang.Object
    {
        public string VersionName { get; set; }
    }

    /// <summary>
    /// Knows only the running app, at version 1.0.
    /// </summary>
    public class PackageManager : Java.Lang.Object
    {
        /// <summary>
        /// Any name gets version 1.0 here; Android throws NameNotFoundException for a package that
        /// is not installed.
        /// </summary>
        public PackageInfo GetPackageInfo(string packageName, int flags) => new() { VersionName = "1.0" };
    }
}

namespace Android.Net
{
    public class NetworkInfo : Java.Lang.Object
    {
        public bool IsConnected { get; internal set; }
    }

    /// <summary>
    /// Online unless a test sets Online to false (the machine itself has no network to ask).
    /// </summary>
    public class ConnectivityManager : Java.Lang.Object
    {
        internal static ConnectivityManager Instance { get; } = new();

        public static bool Online { get; set; } = true;

        public NetworkInfo ActiveNetworkInfo => Online ? new NetworkInfo { IsConnected = true } : null;
    }
}
