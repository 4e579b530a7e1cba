using Android.Widget;
using BusinessNameGenerator.Core;
using BusinessNameGenerator.Droid.Bindings;
using BusinessNameGenerator.Droid.Common;
using BusinessNameGenerator.Droid.Services;
using BusinessNameGenerator.Service;
using Google.Android.Material.Card;
using Google.Android.Material.Slider;
using Microsoft.Extensions.Logging;
using MvvmCross.Binding.Bindings.Target;
using MvvmCross.IoC;
using MvvmCross.Platforms.Android.Core;
using MvvmCross.Platforms.Android.Views;
using Serilog;
using Serilog.Extensions.Logging;

namespace BusinessNameGenerator.Droid
{
    /// <summary>
    /// Registers the platform services the view models resolve, the logger and the custom bindings.
    /// </summary>
    public class Setup : MvxAndroidSetup<App>
    {
        /// <summary>
        /// With a Debug minimum, Debug and higher events reach the sink and Verbose events are
        /// dropped.
        /// </summary>
        protected override ILoggerFactory CreateLogFactory()
        {
            // Every log event also goes to the crash reporter's log.
            Log.Logger = new LoggerConfiguration()
                .MinimumLevel.Debug()
                .WriteTo.Sink(new CrashlyticsLogger(null))
                .CreateLogger();
            // The MvvmCross loggers are built on the same global Serilog logger.
            return new SerilogLoggerFactory(Log.Logger);
        }

        /// <summary>
        /// Registering in the first-chance step makes these services resolvable before the app and
        /// its view models start.
        /// </summary>
        protected override void InitializeFirstChance(IMvxIoCProvider iocProvider)
        {
            base.InitializeFirstChance(iocProvider);
            // Each instance is created right here and shared for the life of the process.
            iocProvider.RegisterSingleton<IDatabaseService>(new DatabaseService());
            iocProvider.RegisterSingleton<IHelperService>(new HelperService());
            iocProvider.RegisterSingleton<IPopupService>(new PopupService());
            // Replaces MvvmCross's own single view model cache.
            iocProvider.RegisterSingleton<IMvxSingleViewModelCache>(new OverrideSingleViewModelCache());
            iocProvider.RegisterSingleton(new ResultTemplateSelector());
            iocProvider.RegisterSingleton(new SettingTemplateSelector());
        }

        protected override void FillTargetFactories(IMvxTargetBindingFactoryRegistry registry)
        {
            base.FillTargetFactories(registry);
            // These names are the binding targets used in layouts. "Value" is registered twice,
            // and the view type picks which binding applies.
            registry.RegisterCustomBindingFactory<ImageButton>("Tint", view => new ImageButtonTintMvxTargetBinding(view));
            registry.RegisterCustomBindingFactory<MaterialCardView>("CardBackgroundColor", view => new MaterialCardViewBackgroundColorMvxTargetBinding(view));
            registry.RegisterCustomBindingFactory<FrameLayout>("NativeAd", view => new MyNativeAdViewBinding(view));
            registry.RegisterCustomBindingFactory<ResultView>("Value", view => new ResultViewValueMvxTargetBinding(view));
            registry.RegisterCustomBindingFactory<Slider>("Value", view => new SliderValueTargetBinding(view));
        }
    }
}
