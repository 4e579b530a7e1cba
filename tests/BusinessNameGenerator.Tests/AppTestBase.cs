using Android.App;
using BusinessNameGenerator.Droid;
using BusinessNameGenerator.Host;
using BusinessNameGenerator.Model;
using MvvmCross.Commands;
using MvvmCross.Platforms.Android.Presenters;
using MvvmCross.Platforms.Android.Views;
using Plugin.InAppBilling;
using System.Resources;
using Xunit;

namespace BusinessNameGenerator.Tests
{
    /// <summary>
    /// Starts the app as Android does, on a data folder of its own, and reads what it printed.
    /// </summary>
    public abstract class AppTestBase : IDisposable
    {
        private static readonly ResourceManager Texts = new("BusinessNameGenerator.Core.Localization.AppResources", typeof(Core.App).Assembly);
        private readonly TextWriter _console = Console.Out;
        private readonly StringWriter _output = new();

        protected readonly string Folder = Path.Combine(Path.GetTempPath(), "bng-" + Guid.NewGuid().ToString("N"));

        protected AppTestBase()
        {
            Environment.SetEnvironmentVariable("BNG_DATA_DIR", Folder);
            Console.SetOut(TextWriter.Synchronized(_output));
            Android.Net.ConnectivityManager.Online = true;
            Xamarin.Google.Android.Play.Core.AppUpdate.AppUpdateManagerFactory.StoreServicesUnavailable = false;
            CrossInAppBilling.ClearPurchases();
        }

        public virtual void Dispose()
        {
            AndroidHost.WaitForIdle();
            Console.SetOut(_console);
            Environment.SetEnvironmentVariable("BNG_DATA_DIR", null);
        }

        protected static MvxAndroidViewPresenter Presenter => AndroidHost.Presenter;

        protected string Output => _output.ToString();

        protected static string Text(LanguageKey key) => Texts.GetString(key.ToString());

        protected static MvxAndroidViewPresenter Start() => AndroidHost.Start<MainApplication>();

        protected static Activity Screen => Presenter.CurrentActivity;

        protected static T ViewModel<T>() where T : class => (Screen as IMvxAndroidView)?.ViewModelInstance as T;

        protected static T Tab<T>() where T : class => Presenter.Tabs.Select(t => ((IMvxAndroidView)t).ViewModelInstance).OfType<T>().First();

        /// <summary>
        /// Runs the command as a tap would and lets the app settle.
        /// </summary>
        protected static async Task Tap(IMvxAsyncCommand command)
        {
            await command.ExecuteAsync();
            AndroidHost.WaitForIdle();
        }

        /// <summary>
        /// Waits for work the app does in the background (a message handler, a database write).
        /// </summary>
        protected static void Until(Func<bool> condition)
        {
            var deadline = DateTime.UtcNow.AddSeconds(10);
            while (!condition() && DateTime.UtcNow < deadline)
            {
                Thread.Sleep(20);
            }
            Assert.True(condition());
        }

        protected static void Tap(IMvxCommand command)
        {
            command.Execute();
            AndroidHost.WaitForIdle();
        }

        /// <summary>
        /// Starts the app on a new folder and accepts the privacy policy: the main screen shows.
        /// </summary>
        protected async Task StartOnMainScreen()
        {
            Start();
            var privacy = ViewModel<Core.ViewModels.PrivacyViewModel>();
            privacy.IsPrivacyPolicyConfirmed = true;
            await Tap(privacy.ContinueCommand);
        }
    }
}
