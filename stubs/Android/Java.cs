// Stand-in for the Xamarin.Android Java bridge (Java.Lang, Java.IO, Java.Interop, Android.Runtime): no JVM here, only the members this app calls.
using System.Reflection;
using System.Runtime.ExceptionServices;
using Android.Runtime;

namespace Java.Lang
{
    public class Object : IJavaObject, IDisposable
    {
        public Object()
        {
        }

        public Object(IntPtr handle, JniHandleOwnership transfer)
        {
        }

        /// <summary>
        /// No Java instances exist here, so a handle never maps to an object.
        /// </summary>
        public static T GetObject<T>(IntPtr jnienv, IntPtr handle, JniHandleOwnership transfer) where T : class, IJavaObject => null;

        public static T GetObject<T>(IntPtr handle, JniHandleOwnership transfer) where T : class, IJavaObject => null;

        public void Dispose() => Dispose(true);

        protected virtual void Dispose(bool disposing)
        {
        }
    }

    public class Throwable : System.Exception, IJavaObject
    {
        public Throwable()
        {
        }

        public Throwable(string message) : base(message)
        {
        }
    }

    public class Exception : Throwable
    {
        public Exception()
        {
        }

        public Exception(string message) : base(message)
        {
        }
    }

    public interface ICharSequence : IJavaObject
    {
        int Length();
    }

    public static class JavaSystem
    {
        public static long CurrentTimeMillis() => DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
    }

    /// <summary>
    /// A Java class name maps to the C# type of the same name (package prefixes as in layout files).
    /// </summary>
    public sealed class Class : Object
    {
        private Class(System.Type type)
        {
            Type = type;
        }

        public System.Type Type { get; }

        public string Name => Type.FullName;

        public static Class ForName(string className) =>
            new(JavaTypes.Resolve(className) ?? throw new Exception("ClassNotFoundException: " + className));

        public static Class FromType(System.Type type) => new(type);

        /// <summary>
        /// The public methods the type declares itself, under their Java (lower camel case) names.
        /// </summary>
        public Reflect.Method[] GetDeclaredMethods() =>
            Type.GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly)
                .Where(m => !m.IsSpecialName)
                .Select(m => new Reflect.Method(m))
                .ToArray();
    }
}

namespace Java.Lang.Reflect
{
    public sealed class Method : Object
    {
        private readonly MethodInfo _method;

        internal Method(MethodInfo method)
        {
            _method = method;
        }

        public string Name => char.ToLowerInvariant(_method.Name[0]) + _method.Name[1..];

        public Object Invoke(Object receiver, params Object[] args)
        {
            try
            {
                return _method.Invoke(receiver, args) as Object;
            }
            catch (TargetInvocationException e) when (e.InnerException != null)
            {
                // Java's Method.invoke wraps what the method throws in InvocationTargetException.
                // Here the method's own exception comes out unwrapped.
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
        }
    }
}

namespace Java.IO
{
    public class File : Java.Lang.Object
    {
        public File(string path)
        {
            Path = path;
        }

        public string Path { get; }

        public string AbsolutePath => System.IO.Path.GetFullPath(Path);
    }
}

namespace Java.Interop
{
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Constructor)]
    public sealed class ExportAttribute : Attribute
    {
        public ExportAttribute()
        {
        }

        public ExportAttribute(string name)
        {
            Name = name;
        }

        public string Name { get; }
    }
}

namespace Android.Runtime
{
    public interface IJavaObject
    {
    }

    public enum JniHandleOwnership
    {
        DoNotTransfer = 0,
        TransferLocalRef = 1,
        TransferGlobalRef = 2
    }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface | AttributeTargets.Method | AttributeTargets.Constructor | AttributeTargets.Property | AttributeTargets.Field)]
    public sealed class RegisterAttribute : Attribute
    {
        public RegisterAttribute(string name)
        {
            Name = name;
        }

        public RegisterAttribute(string name, string signature, string connector) : this(name)
        {
            Signature = signature;
            Connector = connector;
        }

        public string Name { get; }
        public string Signature { get; }
        public string Connector { get; }
    }

    [AttributeUsage(AttributeTargets.All)]
    public sealed class PreserveAttribute : Attribute
    {
        public bool AllMembers;
        public bool Conditional;
    }

    [AttributeUsage(AttributeTargets.Parameter | AttributeTargets.ReturnValue)]
    public sealed class GeneratedEnumAttribute : Attribute
    {
    }

    public static class JNINativeWrapper
    {
        public static Delegate CreateDelegate(Delegate dlg) => dlg;
    }

    public static class Extensions
    {
        /// <summary>
        /// This is a plain C# cast, which throws InvalidCastException on a mismatch. It does not
        /// create the new wrapper that a JNI type check would give.
        /// </summary>
        public static T JavaCast<T>(this IJavaObject instance) where T : class, IJavaObject => (T)instance;
    }
}
