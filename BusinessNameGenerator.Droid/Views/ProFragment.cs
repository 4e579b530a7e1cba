/*
 * Pro tab fragment that MvvmCross presents in the tab layout and view pager, with MainViewModel as
 * the host view model and MainActivity as the host view. Its view is created from the fragment_pro
 * layout given by FragmentId.
 */
using Android.OS;
using Android.Views;
using Android.Runtime;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using MvvmCross.Platforms.Android.Views;
using BusinessNameGenerator.Core.ViewModels;

namespace BusinessNameGenerator.Droid.Views
{
    [MvvmCross.Platforms.Android.Presenters.Attributes.MvxTabLayoutPresentationAttribute(TabLayoutResourceId = Resource.Id.tabLayout, ViewPagerResourceId = Resource.Id.viewPager, ActivityHostViewModelType = typeof(BusinessNameGenerator.Core.ViewModels.MainViewModel))]
    [MvvmCross.Platforms.Android.Presenters.Attributes.MvxTabLayoutPresentationAttribute(TabLayoutResourceId = Resource.Id.tabLayout, ViewPagerResourceId = Resource.Id.viewPager, FragmentHostViewType = typeof(MainActivity))]
    [Register("ProFragment")]
    public class ProFragment : BaseFragment<ProViewModel>
    {
        protected override int FragmentId => Resource.Layout.fragment_pro;

        /// <summary>
        /// Adds nothing to the base view creation, which builds the view from FragmentId.
        /// </summary>
        public override View? OnCreateView(LayoutInflater inflater, ViewGroup? container, Bundle? savedInstanceState)
        {
            return base.OnCreateView(inflater, container, savedInstanceState);
        }

        private void RestartAppEvent_Handler(object? sender, EventArgs e)
        {
            Activity.RunOnUiThread(() => Activity.Recreate());
        }
    }
}
