// Working replacement for MvvmCross's Android presenter: a navigation shows the activity or the tab
// fragment registered for the view model; closing finishes it. It keeps the activity back stack.
using System.Reflection;
using Android.App;
using Android.Views;
using AndroidX.Fragment.App;
using Google.Android.Material.Tabs;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using MvvmCross.Platforms.Android.Views;
using MvvmCross.ViewModels;
using MvvmCross.Views;

namespace MvvmCross.Platforms.Android.Presenters.Attributes
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class MvxTabLayoutPresentationAttribute : Attribute
    {
        public int TabLayoutResourceId { get; set; }
        public int ViewPagerResourceId { get; set; }
        public Type ActivityHostViewModelType { get; set; }
        public Type FragmentHostViewType { get; set; }
        public string Title { get; set; }
    }
}

namespace MvvmCross.Platforms.Android.Presenters
{
    public class MvxAndroidViewPresenter : IMvxViewDispatcher
    {
        /// <summary>
        /// A presentation value under this key clears the back stack before the view is shown.
        /// </summary>
        public const string ClearBackStackKey = "ClearBackStack";

        private class TabEntry
        {
            public long Sequence;
            public Activity Host;
            public Fragment Fragment;
            public string Title;
            public int TabLayoutId;
        }

        private readonly object _gate = new();
        private readonly Dictionary<Type, Type> _views = new();
        private readonly List<Activity> _stack = new();
        private readonly List<TabEntry> _tabs = new();
        private bool _clearing;

        public MvxAndroidViewPresenter(IEnumerable<Assembly> viewAssemblies)
        {
            foreach (var type in viewAssemblies.SelectMany(a => a.GetTypes()).Where(t => !t.IsAbstract && !t.IsGenericTypeDefinition))
            {
                for (var baseType = type.BaseType; baseType != null; baseType = baseType.BaseType)
                {
                    if (baseType.IsGenericType && (baseType.GetGenericTypeDefinition() == typeof(MvxActivity<>) || baseType.GetGenericTypeDefinition() == typeof(MvxFragment<>)))
                    {
                        _views[baseType.GetGenericArguments()[0]] = type;
                        break;
                    }
                }
            }
            Activity.ActivityFinisher = Finish;
        }

        public Activity CurrentActivity
        {
            get
            {
                lock (_gate)
                {
                    return _stack.LastOrDefault();
                }
            }
        }

        public IReadOnlyList<Activity> Activities
        {
            get
            {
                lock (_gate)
                {
                    return _stack.ToList();
                }
            }
        }

        /// <summary>
        /// The tab fragments of the current activity, in tab order.
        /// </summary>
        public IReadOnlyList<Fragment> Tabs
        {
            get
            {
                lock (_gate)
                {
                    return _tabs.Where(t => t.Host == _stack.LastOrDefault()).Select(t => t.Fragment).ToList();
                }
            }
        }

        public Task<bool> ShowViewModel(MvxViewModelRequest request)
        {
            lock (_gate)
            {
                if (!_views.TryGetValue(request.ViewModelType, out var viewType))
                {
                    throw new InvalidOperationException($"No view is registered for {request.ViewModelType.Name}");
                }
                if (typeof(Fragment).IsAssignableFrom(viewType))
                {
                    ShowTab(viewType, request);
                }
                else
                {
                    if (request.PresentationValues?.ContainsKey(ClearBackStackKey) == true)
                    {
                        ClearBackStack();
                    }
                    StartActivity(viewType, request.ViewModelInstance);
                }
                return Task.FromResult(true);
            }
        }

        public Task<bool> CloseViewModel(IMvxViewModel viewModel)
        {
            Activity activity;
            lock (_gate)
            {
                activity = _stack.LastOrDefault(a => (a as IMvxAndroidView)?.ViewModelInstance == viewModel);
            }
            activity?.Finish();
            return Task.FromResult(activity != null);
        }

        /// <summary>
        /// Shows the activity on top of the back stack. Without a view model the activity builds its own.
        /// A NoHistory activity leaves the stack when another is shown over it.
        /// </summary>
        public Activity StartActivity(Type activityType, IMvxViewModel viewModel = null)
        {
            lock (_gate)
            {
                var previous = _stack.LastOrDefault();
                var activity = (Activity)Activator.CreateInstance(activityType);
                if (viewModel != null)
                {
                    ((IMvxAndroidView)activity).ViewModelInstance = viewModel;
                }
                if (previous != null)
                {
                    // Here the previous activity stops before the new one is created; Android
                    // stops it only after the new one has resumed.
                    previous.PerformPause();
                    previous.PerformStop();
                }
                _stack.Add(activity);
                activity.PerformCreate(null);
                activity.PerformStart();
                activity.PerformResume();
                Console.WriteLine($"[screen] {activityType.Name} ({((IMvxAndroidView)activity).ViewModelInstance?.GetType().Name})");
                if (previous != null && previous.GetType().GetCustomAttribute<ActivityAttribute>()?.NoHistory == true)
                {
                    previous.Finish();
                }
                return activity;
            }
        }

        private void ShowTab(Type fragmentType, MvxViewModelRequest request)
        {
            var attribute = fragmentType.GetCustomAttributes<MvxTabLayoutPresentationAttribute>().First(a => a.FragmentHostViewType != null);
            var host = _stack.LastOrDefault(a => attribute.FragmentHostViewType.IsInstanceOfType(a))
                ?? throw new InvalidOperationException($"No {attribute.FragmentHostViewType.Name} is shown to host {fragmentType.Name}");
            var fragment = (Fragment)Activator.CreateInstance(fragmentType);
            ((IMvxAndroidView)fragment).ViewModelInstance = request.ViewModelInstance;
            fragment.PerformCreate((FragmentActivity)host, host.FindViewById<ViewGroup>(attribute.ViewPagerResourceId), null);
            fragment.PerformResume();

            var title = attribute.Title ?? request.ViewModelType.Name.Replace("ViewModel", string.Empty);
            _tabs.Add(new TabEntry { Sequence = request.Sequence, Host = host, Fragment = fragment, Title = title, TabLayoutId = attribute.TabLayoutResourceId });
            _tabs.Sort((a, b) => a.Sequence.CompareTo(b.Sequence));

            // Tabs keep the order in which they were asked for, whatever order their views are ready in.
            var tabLayout = host.FindViewById<TabLayout>(attribute.TabLayoutResourceId);
            tabLayout.RemoveAllTabs();
            foreach (var tab in _tabs.Where(t => t.Host == host))
            {
                tabLayout.AddTab(tabLayout.NewTab().SetText(tab.Title));
            }
            Console.WriteLine($"[tabs] {string.Join(" | ", _tabs.Where(t => t.Host == host).Select(t => t.Title))}");
        }

        private void ClearBackStack()
        {
            _clearing = true;
            foreach (var activity in _stack.ToList().AsEnumerable().Reverse())
            {
                activity.Finish();
            }
            _clearing = false;
        }

        /// <summary>
        /// Ends a finishing activity (with its tabs) and brings back the one below it. As on a
        /// device, the one below resumes before the finishing one stops and is destroyed.
        /// </summary>
        private void Finish(Activity activity)
        {
            lock (_gate)
            {
                var wasTop = _stack.LastOrDefault() == activity;
                if (!_stack.Remove(activity))
                {
                    return;
                }
                if (wasTop)
                {
                    activity.PerformPause();
                }
                var top = _stack.LastOrDefault();
                if (wasTop && top != null && !_clearing)
                {
                    top.PerformStart();
                    top.PerformResume();
                    Console.WriteLine($"[screen] {top.GetType().Name} ({(top as IMvxAndroidView)?.ViewModelInstance?.GetType().Name})");
                }
                if (wasTop)
                {
                    activity.PerformStop();
                }
                foreach (var tab in _tabs.Where(t => t.Host == activity).ToList())
                {
                    tab.Fragment.PerformPause();
                    tab.Fragment.PerformDestroy();
                    _tabs.Remove(tab);
                }
                activity.PerformDestroy();
            }
        }
    }
}
