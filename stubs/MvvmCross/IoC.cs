// Working replacement for MvvmCross's IoC container: singletons, lazy singletons and constructor injection.
using System.Reflection;
using MvvmCross.IoC;

namespace MvvmCross
{
    public static class Mvx
    {
        private static IMvxIoCProvider _ioCProvider;

        public static IMvxIoCProvider IoCProvider
        {
            get => _ioCProvider ??= new MvxIoCContainer();
            set => _ioCProvider = value;
        }
    }

    [AttributeUsage(AttributeTargets.All)]
    public sealed class PreserveAttribute : Attribute
    {
        public bool AllMembers { get; set; }
    }
}

namespace MvvmCross.IoC
{
    public interface IMvxIoCProvider
    {
        T Resolve<T>() where T : class;
        object Resolve(Type type);
        bool CanResolve(Type type);
        void RegisterSingleton<T>(T instance) where T : class;
        void RegisterSingleton<T>(Func<T> factory) where T : class;
        void RegisterSingleton(Type type, Func<object> factory);
        object IoCConstruct(Type type);
    }

    public class MvxIoCContainer : IMvxIoCProvider
    {
        /// <summary>
        /// Every registration here is a shared instance. MvvmCross can also register types that
        /// build a new instance on each resolve.
        /// </summary>
        private readonly Dictionary<Type, Lazy<object>> _singletons = new Dictionary<Type, Lazy<object>>();

        public T Resolve<T>() where T : class => (T)Resolve(typeof(T));

        public object Resolve(Type type)
        {
            Lazy<object> entry;
            lock (_singletons)
            {
                _singletons.TryGetValue(type, out entry);
            }
            if (entry == null)
            {
                throw new InvalidOperationException($"Nothing is registered for {type.FullName}");
            }
            return entry.Value;
        }

        public bool CanResolve(Type type)
        {
            lock (_singletons)
            {
                return _singletons.ContainsKey(type);
            }
        }

        public void RegisterSingleton<T>(T instance) where T : class => RegisterSingleton(typeof(T), () => instance);

        public void RegisterSingleton<T>(Func<T> factory) where T : class => RegisterSingleton(typeof(T), () => factory());

        public void RegisterSingleton(Type type, Func<object> factory)
        {
            lock (_singletons)
            {
                _singletons[type] = new Lazy<object>(factory, LazyThreadSafetyMode.ExecutionAndPublication);
            }
        }

        /// <summary>
        /// Builds the type through its public constructor with the most parameters that can all be resolved.
        /// </summary>
        public object IoCConstruct(Type type)
        {
            var constructor = type.GetConstructors()
                .OrderByDescending(c => c.GetParameters().Length)
                .FirstOrDefault(c => c.GetParameters().All(p => CanResolve(p.ParameterType) || p.HasDefaultValue))
                ?? throw new InvalidOperationException($"No constructor of {type.FullName} can be satisfied");
            var arguments = constructor.GetParameters()
                .Select(p => CanResolve(p.ParameterType) ? Resolve(p.ParameterType) : p.DefaultValue)
                .ToArray();
            try
            {
                return constructor.Invoke(arguments);
            }
            catch (TargetInvocationException ex) when (ex.InnerException != null)
            {
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(ex.InnerException).Throw();
                throw;
            }
        }
    }

    /// <summary>
    /// This injector injects nothing. The MvvmCross injector fills the resolvable properties of a
    /// built object.
    /// </summary>
    public class MvxPropertyInjector
    {
    }

    public class TypeAndInterfaces
    {
        public Type Type { get; set; }
        public Type[] Interfaces { get; set; }
    }

    public static class MvxTypeExtensions
    {
        public static IEnumerable<Type> EndingWith(this IEnumerable<Type> types, string suffix) =>
            types.Where(t => t.Name.EndsWith(suffix, StringComparison.Ordinal));

        public static IEnumerable<TypeAndInterfaces> AsInterfaces(this IEnumerable<Type> types) =>
            types.Select(t => new TypeAndInterfaces { Type = t, Interfaces = t.GetInterfaces() });

        /// <summary>
        /// Each type becomes one lazily built instance, shared by all of its interfaces.
        /// </summary>
        public static void RegisterAsLazySingleton(this IEnumerable<TypeAndInterfaces> pairs)
        {
            var ioc = Mvx.IoCProvider;
            foreach (var pair in pairs)
            {
                var instance = new Lazy<object>(() => ioc.IoCConstruct(pair.Type), LazyThreadSafetyMode.ExecutionAndPublication);
                foreach (var contract in pair.Interfaces)
                {
                    ioc.RegisterSingleton(contract, () => instance.Value);
                }
            }
        }
    }
}
