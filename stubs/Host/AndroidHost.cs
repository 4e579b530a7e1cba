// The Android host example (no device here): it does Android's part in starting the app. It creates
// the application, calls OnCreate, starts the activity marked MainLauncher, lets the app run until
// no navigation is pending, and tells what the screen shows.
using System.Reflection;
using Android.App;
using BusinessNameGenerator.Model;
using Google.Android.Material.Tabs;
using MvvmCross;
using MvvmCross.Navigation;
using MvvmCross.Platforms.Android.Presenters;
using MvvmCross.Platforms.Android.Views;

namespace BusinessNameGenerator.Host
{
    public static class AndroidHost
    {
        public static MvxAndroidViewPresenter Presenter => Mvx.IoCProvider.Resolve<MvxAndroidViewPresenter>();

        public static MvxAndroidViewPresenter Start<TApplication>() where TApplication : Application, new()
        {
            var application = new TApplication();
            application.OnCreate();
            var launcher = typeof(TApplication).Assembly.GetTypes().First(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true);
            Presenter.StartActivity(launcher);
            WaitForIdle();
            return Presenter;
        }

        /// <summary>
        /// Waits until no navigation is pending, nothing has navigated for a while and the screen
        /// shown is not a launcher that leaves no history (one that moves on by itself).
        /// </summary>
        public static void WaitForIdle(int quietMilliseconds = 700, int timeoutMilliseconds = 30000)
        {
            var deadline = DateTime.UtcNow.AddMilliseconds(timeoutMilliseconds);
            while (DateTime.UtcNow < deadline)
            {
                var current = Presenter.CurrentActivity;
                var movesOn = current?.GetType().GetCustomAttribute<ActivityAttribute>()?.NoHistory == true;
                if (!movesOn && MvxNavigationService.Pending == 0 && DateTime.UtcNow - MvxNavigationService.LastChange > TimeSpan.FromMilliseconds(quietMilliseconds))
                {
                    return;
                }
                Thread.Sleep(50);
            }
        }

        /// <summary>
        /// The activity shown, its view model, its title and its tabs.
        /// </summary>
        public static string DescribeScreen()
        {
            var activity = Presenter.CurrentActivity;
            var viewModel = (activity as IMvxAndroidView)?.ViewModelInstance;
            var tabLayoutId = activity == null ? -1 : TabLayoutId(activity);
            var tabLayout = tabLayoutId == -1 ? null : activity.Window.DecorView.FindViewById<TabLayout>(tabLayoutId);
            var tabs = tabLayout == null ? string.Empty : " tabs: " + string.Join(", ", Enumerable.Range(0, tabLayout.TabCount).Select(i => tabLayout.GetTabAt(i).Text));
            return $"[screen] {activity?.GetType().Name} ({viewModel?.GetType().Name}) \"{activity?.Title}\"{tabs}{DescribeList(viewModel)}";
        }

        /// <summary>
        /// The first rows of the screen's list of names, as the list would show them.
        /// </summary>
        private static string DescribeList(object viewModel)
        {
            var rows = viewModel?.GetType().GetProperty("Results")?.GetValue(viewModel) as IEnumerable<BaseResultModel>;
            if (rows == null)
            {
                return string.Empty;
            }
            var shown = rows.Take(12).Select(r => r is ResultModel result
                ? string.Join(" ", result.Value.PrimaryTextData.Concat(result.Value.SecondaryTextData).Select(x => x.Text).Where(x => x.Length > 0))
                : "(ad)");
            return $"\n[list] {rows.Count()} rows: {string.Join(", ", shown)}";
        }

        private static int TabLayoutId(Activity activity) =>
            activity.GetType().Assembly.GetTypes()
                .SelectMany(t => t.GetCustomAttributes<MvvmCross.Platforms.Android.Presenters.Attributes.MvxTabLayoutPresentationAttribute>())
                .Where(a => a.FragmentHostViewType == activity.GetType())
                .Select(a => a.TabLayoutResourceId)
                .FirstOrDefault(-1);
    }
}
