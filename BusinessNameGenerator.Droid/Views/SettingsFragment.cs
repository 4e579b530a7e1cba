using Android.OS;
using Android.Runtime;
using Android.Views;
using BusinessNameGenerator.Core.ViewModels;
using BusinessNameGenerator.Droid.Common;
using CheeseBind;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.Platforms.Android.Presenters.Attributes;

namespace BusinessNameGenerator.Droid.Views
{
    /// <summary>
    /// The Settings tab: a tap on a row runs it.
    /// </summary>
    [MvxTabLayoutPresentation(TabLayoutResourceId = Resource.Id.tabLayout, ViewPagerResourceId = Resource.Id.viewPager, ActivityHostViewModelType = typeof(MainViewModel))]
    [MvxTabLayoutPresentation(TabLayoutResourceId = Resource.Id.tabLayout, ViewPagerResourceId = Resource.Id.viewPager, FragmentHostViewType = typeof(MainActivity))]
    [Register("SettingsFragment")]
    public class SettingsFragment : BaseFragment<SettingsViewModel>
    {
        [BindView(Resource.Id.rv_list)]
        private MvxRecyclerView recyclerView;

        protected override int FragmentId => Resource.Layout.fragment_settings;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = base.OnCreateView(inflater, container, savedInstanceState);
            // Runs after base.OnCreateView, which binds recyclerView.
            OptimizeRecyclerView(recyclerView);
            // Set before ItemsSource so the first rows are built with the right template for each
            // setting type.
            recyclerView.ItemTemplateSelector = new SettingTemplateSelector();
            recyclerView.ItemsSource = ViewModel.Settings;
            // A tap passes the tapped setting to SelectSettingCommand.
            recyclerView.ItemClick = ViewModel.SelectSettingCommand;
            return view;
        }
    }
}
