/*
 * Home tab fragment that MvvmCross places in the tab layout and view pager, with MainViewModel as
 * the host view model and MainActivity as the host view. It creates its view from the
 * fragment_home layout given by FragmentId, sets the app name as the host activity's toolbar
 * title, and tunes the result list.
 */
using Android.OS;
using Android.Views;
using CheeseBind;
using MvvmCross.DroidX.RecyclerView;
using BusinessNameGenerator.Core.ViewModels;
using Android.Runtime;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using MvvmCross.Platforms.Android.Views;
using Android.Content;

namespace BusinessNameGenerator.Droid.Views
{
    [MvvmCross.Platforms.Android.Presenters.Attributes.MvxTabLayoutPresentationAttribute(TabLayoutResourceId = Resource.Id.tabLayout, ViewPagerResourceId = Resource.Id.viewPager, ActivityHostViewModelType = typeof(BusinessNameGenerator.Core.ViewModels.MainViewModel))]
    [MvvmCross.Platforms.Android.Presenters.Attributes.MvxTabLayoutPresentationAttribute(TabLayoutResourceId = Resource.Id.tabLayout, ViewPagerResourceId = Resource.Id.viewPager, FragmentHostViewType = typeof(MainActivity))]
    [Register("HomeFragment")]
    public class HomeFragment : BaseFragment<HomeViewModel>
    {
        [BindView(Resource.Id.rv_list)]
        private MvxRecyclerView recyclerView;

        protected override int FragmentId => Resource.Layout.fragment_home;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = base.OnCreateView(inflater, container, savedInstanceState);

            // The toolbar belongs to the hosting activity, so the title is set through the static
            // MainActivity.Instance, which must already exist when this view is created.
            MainActivity.Instance.SetToolbar(GetString(Resource.String.app_name));
            // The recycler list is tuned only after the base call has created the view.
            OptimizeRecyclerView(recyclerView);
            return view;
        }
    }
}
