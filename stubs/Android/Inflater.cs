// Stand-in for Android's layout and menu inflaters (no aapt-compiled resources here): builds views and menu items from the app's embedded layout/menu XML.
using System.Collections.Concurrent;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Xml.Linq;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Util;

namespace Android.Views
{
    /// <summary>
    /// Reads the layout named by the app's Resource.Layout constant from the embedded resource
    /// "Resources.layout.&lt;name&gt;.xml" and creates one view per element, with its android:id.
    /// </summary>
    public class LayoutInflater : Java.Lang.Object
    {
        internal static readonly XNamespace AndroidNs = "http://schemas.android.com/apk/res/android";

        private LayoutInflater(Context context)
        {
            Context = context;
        }

        public Context Context { get; }

        public static LayoutInflater From(Context context) => new(context);

        public View Inflate(int resource, ViewGroup root) => Inflate(resource, root, root != null);

        /// <summary>
        /// Returns the root when the layout is attached to it, else the layout's top view.
        /// </summary>
        public View Inflate(int resource, ViewGroup root, bool attachToRoot)
        {
            var (assembly, name) = AppResources.Find("Layout", resource) ?? throw new InflateException($"Resource ID #0x{resource:x} is no layout");
            var xml = AppResources.LoadXml(assembly, $"Resources.layout.{name}.xml") ?? throw new InflateException($"Layout {name}.xml is not embedded in {assembly.GetName().Name}");
            return Inflate(xml.Root, name, root, attachToRoot);
        }

        private View Inflate(XElement element, string layout, ViewGroup root, bool attachToRoot)
        {
            if (element.Name.LocalName == "merge")
            {
                if (root == null || !attachToRoot)
                {
                    throw new InflateException($"{layout}.xml: <merge /> needs a root to attach to");
                }

                AddChildren(element, root, layout);
                return root;
            }

            var view = CreateView(element.Name.LocalName == "view" ? (string)element.Attribute("class") : element.Name.LocalName, Context, element, layout);
            var id = (string)element.Attribute(AndroidNs + "id");
            if (id != null && (id.StartsWith("@+id/") || id.StartsWith("@id/")))
            {
                var idName = id[(id.IndexOf('/') + 1)..];
                view.Id = AppResources.ValueOf("Id", idName) ?? throw new InflateException($"{layout}.xml: no Resource.Id.{idName}");
            }

            AddChildren(element, view, layout);
            if (root == null)
            {
                return view;
            }

            if (attachToRoot)
            {
                root.AddView(view);
                return root;
            }

            // Android builds these params from the element's layout_width, layout_height and
            // margin attributes through the root; this stub ignores those attributes and gives the
            // root's defaults.
            view.LayoutParameters = root.DefaultLayoutParams();
            return view;
        }

        private void AddChildren(XElement parent, View view, string layout)
        {
            if (!parent.HasElements)
            {
                return;
            }

            if (view is not ViewGroup group)
            {
                throw new InflateException($"{layout}.xml: <{parent.Name.LocalName}> is no ViewGroup and cannot hold views");
            }

            foreach (var child in parent.Elements())
            {
                if (child.Name.LocalName == "include")
                {
                    var name = ((string)child.Attribute("layout"))?.Split('/').Last();
                    // Attributes on the include element itself are dropped here, whereas Android
                    // gives its android:id and layout parameters to the included top view.
                    Inflate(AppResources.ValueOf("Layout", name) ?? throw new InflateException($"{layout}.xml: no layout {name} to include"), group, true);
                }
                else
                {
                    Inflate(child, layout, group, true);
                }
            }
        }

        /// <summary>
        /// Plain names are android.widget/android.view/android.webkit classes; dotted Java names map
        /// to the C# type of the same name. The view is made with a (Context) constructor, else
        /// (Context, IAttributeSet), else a parameterless one.
        /// </summary>
        internal static View CreateView(string name, Context context, XElement element, string source)
        {
            var type = name == null ? null : name.Contains('.')
                ? JavaTypes.Resolve(name)
                : JavaTypes.Resolve("Android.Widget." + name) ?? JavaTypes.Resolve("Android.Views." + name) ?? JavaTypes.Resolve("Android.Webkit." + name);
            if (type == null || !typeof(View).IsAssignableFrom(type))
            {
                throw new InflateException($"{source}.xml: no view type for <{name}>");
            }

            try
            {
                // Android always inflates through the (Context, IAttributeSet) constructor. This
                // stub prefers the (Context) one, so such views never see their XML attributes.
                if (type.GetConstructor([typeof(Context)]) is { } withContext)
                {
                    return (View)withContext.Invoke([context]);
                }

                if (type.GetConstructor([typeof(Context), typeof(IAttributeSet)]) is { } withAttributes)
                {
                    return (View)withAttributes.Invoke([context, new XmlAttributeSet(element)]);
                }

                return (View)Activator.CreateInstance(type);
            }
            catch (TargetInvocationException e) when (e.InnerException != null)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
        }

        private sealed class XmlAttributeSet : IAttributeSet
        {
            private readonly XElement _element;
            private readonly XAttribute[] _attributes;

            public XmlAttributeSet(XElement element)
            {
                _element = element;
                _attributes = element.Attributes().Where(a => !a.IsNamespaceDeclaration).ToArray();
            }

            public int AttributeCount => _attributes.Length;

            public string GetAttributeName(int index) => _attributes[index].Name.LocalName;

            public string GetAttributeValue(int index) => _attributes[index].Value;

            public string GetAttributeValue(string namespaceUri, string name) => (string)_element.Attribute(XName.Get(name, namespaceUri ?? string.Empty));
        }
    }

    /// <summary>
    /// Reads "Resources.menu.&lt;name&gt;.xml": each item gets its id, title, an icon when it names one,
    /// and the view of its actionViewClass.
    /// </summary>
    public class MenuInflater : Java.Lang.Object
    {
        private readonly Context _context;

        public MenuInflater(Context context)
        {
            _context = context;
        }

        public void Inflate(int menuRes, IMenu menu)
        {
            var (assembly, name) = AppResources.Find("Menu", menuRes) ?? throw new InflateException($"Resource ID #0x{menuRes:x} is no menu");
            var xml = AppResources.LoadXml(assembly, $"Resources.menu.{name}.xml") ?? throw new InflateException($"Menu {name}.xml is not embedded in {assembly.GetName().Name}");
            // Descendants flattens every nested submenu into this menu, with group 0 and order 0.
            // Android adds nested items as a submenu and keeps their group and orderInCategory.
            foreach (var element in xml.Root.Descendants("item"))
            {
                var id = (string)element.Attribute(LayoutInflater.AndroidNs + "id");
                var idName = id?[(id.IndexOf('/') + 1)..];
                var itemId = id == null ? 0 : AppResources.ValueOf("Id", idName) ?? throw new InflateException($"{name}.xml: no Resource.Id.{idName}");
                var title = (string)element.Attribute(LayoutInflater.AndroidNs + "title");
                if (title != null && title.StartsWith("@string/"))
                {
                    title = AppResources.StringValue(title[8..]);
                }

                var item = menu.Add(0, itemId, 0, title);
                if (element.Attribute(LayoutInflater.AndroidNs + "icon") != null)
                {
                    // This is a blank drawable, not the named resource that Android would load.
                    item.SetIcon(new Drawable());
                }

                var actionViewClass = element.Attributes().FirstOrDefault(a => a.Name.LocalName == "actionViewClass")?.Value;
                if (actionViewClass != null)
                {
                    item.SetActionView(LayoutInflater.CreateView(actionViewClass, _context, element, name));
                }
            }
        }
    }
}

namespace Android.Runtime
{
    /// <summary>
    /// Maps Java class names to the C# types of all loaded assemblies (case-insensitive full names).
    /// </summary>
    internal static class JavaTypes
    {
        private static readonly (string Java, string Net)[] s_prefixes =
        [
            ("androidx.", "AndroidX."),
            ("com.google.android.material.", "Google.Android.Material."),
            ("com.jaredrummler.android.colorpicker.", "Com.Jaredrummler.Android.Colorpicker."),
            ("com.google.android.ads.nativetemplates.", "Com.Google.Android.Ads.NativeTemplates."),
            ("mvvmcross.", "MvvmCross."),
            ("businessnamegenerator.droid.", "BusinessNameGenerator.Droid.")
        ];

        private static readonly object s_lock = new();
        private static Dictionary<string, Type> s_types = new(StringComparer.OrdinalIgnoreCase);
        private static int s_assemblyCount;

        public static Type Resolve(string name)
        {
            foreach (var (java, net) in s_prefixes)
            {
                if (name.StartsWith(java, StringComparison.Ordinal))
                {
                    name = net + name[java.Length..];
                    break;
                }
            }

            lock (s_lock)
            {
                var assemblies = AppDomain.CurrentDomain.GetAssemblies();
                if (!s_types.ContainsKey(name) && assemblies.Length != s_assemblyCount)
                {
                    s_assemblyCount = assemblies.Length;
                    s_types = new Dictionary<string, Type>(StringComparer.OrdinalIgnoreCase);
                    foreach (var assembly in assemblies.Where(AppResources.IsAppAssembly))
                    {
                        foreach (var type in assembly.GetExportedTypes())
                        {
                            s_types.TryAdd(type.FullName, type);
                        }
                    }
                }

                return s_types.GetValueOrDefault(name);
            }
        }
    }

    /// <summary>
    /// The app's generated Resource class (any namespace; nested Layout, Id, String, Menu, ... of int
    /// constants) and the resource files embedded next to it.
    /// </summary>
    internal static class AppResources
    {
        private static readonly ConcurrentDictionary<Assembly, Type> s_resourceClasses = new();

        public static bool IsAppAssembly(Assembly assembly)
        {
            var name = assembly.GetName().Name;
            return !assembly.IsDynamic && !name.StartsWith("System") && !name.StartsWith("Microsoft.") && name != "netstandard" && name != "mscorlib";
        }

        public static (Assembly Assembly, string Name)? Find(string kind, int value)
        {
            foreach (var resource in ResourceClasses())
            {
                var field = resource.GetNestedType(kind)?.GetFields(BindingFlags.Public | BindingFlags.Static)
                    .FirstOrDefault(f => f.FieldType == typeof(int) && (int)f.GetValue(null) == value);
                if (field != null)
                {
                    return (resource.Assembly, field.Name);
                }
            }

            return null;
        }

        public static int? ValueOf(string kind, string name)
        {
            foreach (var resource in ResourceClasses())
            {
                if (resource.GetNestedType(kind)?.GetField(name?.Replace('.', '_') ?? "", BindingFlags.Public | BindingFlags.Static) is { } field)
                {
                    return (int)field.GetValue(null);
                }
            }

            return null;
        }

        public static XDocument LoadXml(Assembly assembly, string path)
        {
            var name = assembly.GetManifestResourceNames().FirstOrDefault(n => n == path || n.EndsWith("." + path, StringComparison.Ordinal));
            if (name == null)
            {
                return null;
            }

            using var stream = assembly.GetManifestResourceStream(name);
            return XDocument.Load(stream);
        }

        /// <summary>
        /// The string's value from an embedded "Resources.values.*.xml" if there is one, else its name.
        /// </summary>
        public static string GetString(int id) => StringValue(Find("String", id)?.Name ?? throw new Java.Lang.Exception($"Resources$NotFoundException: String resource ID #0x{id:x}"));

        public static string StringValue(string name) => ValueXml("string", name) ?? name;

        /// <summary>
        /// The colour from an embedded "Resources.values.*.xml" if there is one, else opaque black.
        /// </summary>
        public static int GetColor(int id)
        {
            var value = ValueXml("color", Find("Color", id)?.Name ?? throw new Java.Lang.Exception($"Resources$NotFoundException: Color resource ID #0x{id:x}"));
            return value != null && value.StartsWith('#') ? Color.ParseColor(value).ToArgb() : Color.Black.ToArgb();
        }

        private static string ValueXml(string element, string name)
        {
            foreach (var assembly in ResourceClasses().Select(r => r.Assembly).Distinct())
            {
                foreach (var file in assembly.GetManifestResourceNames().Where(n => n.Contains("Resources.values.") && n.EndsWith(".xml")))
                {
                    using var stream = assembly.GetManifestResourceStream(file);
                    var value = XDocument.Load(stream).Root?.Elements(element).FirstOrDefault(e => (string)e.Attribute("name") == name);
                    if (value != null)
                    {
                        return value.Value;
                    }
                }
            }

            return null;
        }

        private static IEnumerable<Type> ResourceClasses() =>
            AppDomain.CurrentDomain.GetAssemblies()
                .Where(a => a != typeof(AppResources).Assembly && IsAppAssembly(a))
                .Select(a => s_resourceClasses.GetOrAdd(a, FindResourceClass))
                .Where(t => t != null);

        private static Type FindResourceClass(Assembly assembly)
        {
            try
            {
                return assembly.GetTypes().FirstOrDefault(t => t.Name == "Resource" && !t.IsNested && (t.GetNestedType("Layout") != null || t.GetNestedType("Id") != null));
            }
            catch (ReflectionTypeLoadException)
            {
                return null;
            }
        }
    }
}
