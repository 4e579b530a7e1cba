// Working replacement for MvvmCross's Android application and setup: the setup builds the IoC
// container with the framework's services, then initializes the app.
using Android.Runtime;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;
using MvvmCross.Binding.Bindings.Target;
using MvvmCross.IoC;
using MvvmCross.Navigation;
using MvvmCross.Platforms.Android.Presenters;
using MvvmCross.Plugin.Messenger;
using MvvmCross.ViewModels;
using MvvmCross.Views;

namespace MvvmCross.Platforms.Android.Core
{
    public abstract class MvxAndroidSetup<TApplication> where TApplication : class, IMvxApplication, new()
    {
        /// <summary>
        /// This registry only stores factories. The MvvmCross registry builds bindings from them.
        /// </summary>
        private class TargetBindingFactoryRegistry : IMvxTargetBindingFactoryRegistry
        {
            public readonly Dictionary<(Type, string), Func<object, IMvxTargetBinding>> Factories = new();

            public void RegisterCustomBindingFactory<TView>(string name, Func<TView, IMvxTargetBinding> factory) where TView : class =>
                Factories[(typeof(TView), name)] = view => factory((TView)view);
        }

        public void Initialize(global::Android.App.Application application)
        {
            var ioc = new MvxIoCContainer();
            Mvx.IoCProvider = ioc;
            ioc.RegisterSingleton<IMvxIoCProvider>(ioc);
            ioc.RegisterSingleton(CreateLogFactory());
            ioc.RegisterSingleton<IMvxMessenger>(new MvxMessengerHub());
            var presenter = new MvxAndroidViewPresenter(new[] { application.GetType().Assembly });
            ioc.RegisterSingleton(presenter);
            ioc.RegisterSingleton<IMvxViewDispatcher>(presenter);
            var loader = new MvxViewModelLoader(ioc);
            ioc.RegisterSingleton<IMvxViewModelLoader>(loader);
            ioc.RegisterSingleton<IMvxNavigationService>(new MvxNavigationService(loader, presenter, ioc));

            InitializeFirstChance(ioc);
            var app = new TApplication();
            ioc.RegisterSingleton<IMvxApplication>(app);
            app.Initialize();
            var registry = new TargetBindingFactoryRegistry();
            ioc.RegisterSingleton<IMvxTargetBindingFactoryRegistry>(registry);
            FillTargetFactories(registry);
            InitializeLastChance(ioc);
        }

        protected virtual ILoggerFactory CreateLogFactory() => NullLoggerFactory.Instance;

        protected virtual void InitializeFirstChance(IMvxIoCProvider iocProvider)
        {
        }

        protected virtual void InitializeLastChance(IMvxIoCProvider iocProvider)
        {
        }

        protected virtual void FillTargetFactories(IMvxTargetBindingFactoryRegistry registry)
        {
        }
    }
}

namespace MvvmCross.Platforms.Android.Views
{
    public class MvxAndroidApplication<TSetup, TApplication> : global::Android.App.Application
        where TSetup : MvvmCross.Platforms.Android.Core.MvxAndroidSetup<TApplication>, new()
        where TApplication : class, IMvxApplication, new()
    {
        public MvxAndroidApplication()
        {
        }

        public MvxAndroidApplication(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public override void OnCreate()
        {
            base.OnCreate();
            new TSetup().Initialize(this);
        }
    }
}
