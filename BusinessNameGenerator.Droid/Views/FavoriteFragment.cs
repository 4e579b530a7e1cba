using Android.OS;
using Android.Runtime;
using Android.Views;
using BusinessNameGenerator.Core.ViewModels;
using BusinessNameGenerator.Droid.Listeners;
using BusinessNameGenerator.Model;
using CheeseBind;
using Google.Android.Material.Snackbar;
using MvvmCross.Commands;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.Platforms.Android.Presenters.Attributes;

namespace BusinessNameGenerator.Droid.Views
{
    /// <summary>
    /// The Favorites tab: a tap opens the name in the editor, a delete offers an undo.
    /// </summary>
    [MvxTabLayoutPresentation(TabLayoutResourceId = Resource.Id.tabLayout, ViewPagerResourceId = Resource.Id.viewPager, ActivityHostViewModelType = typeof(MainViewModel))]
    [MvxTabLayoutPresentation(TabLayoutResourceId = Resource.Id.tabLayout, ViewPagerResourceId = Resource.Id.viewPager, FragmentHostViewType = typeof(MainActivity))]
    [Register("FavoriteFragment")]
    public class FavoriteFragment : BaseFragment<FavoriteViewModel>
    {
        [BindView(Resource.Id.rv_list)]
        private MvxRecyclerView recyclerView;

        protected override int FragmentId => Resource.Layout.fragment_favorite;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = base.OnCreateView(inflater, container, savedInstanceState);
            OptimizeRecyclerView(recyclerView);
            // A tap publishes an EditFavoriteItemMessage on the view model's messenger instead of
            // navigating from here; the tapped item must be a FavoriteModel.
            recyclerView.ItemClick = new MvxCommand<FavoriteModel>(model => ViewModel.messenger.Publish(new EditFavoriteItemMessage(model)));
            // Both subscriptions are removed in OnDestroy.
            ViewModel.DeletedFavoriteEvent += DeletedFavoriteEvent_Handler;
            ViewModel.ShowAdEvent += ShowAdEvent_Handler;
            return view;
        }

        public override void OnDestroy()
        {
            ViewModel.DeletedFavoriteEvent -= DeletedFavoriteEvent_Handler;
            ViewModel.ShowAdEvent -= ShowAdEvent_Handler;
            base.OnDestroy();
        }

        private void DeletedFavoriteEvent_Handler(object? sender, FavoriteModel model)
        {
            // Builds the quoted name, then strips the space before the closing quote when
            // SecondaryText is empty: "Blue" and "" give 'Blue ' then 'Blue'; "Blue" and "Fox"
            // give 'Blue Fox'. Undo runs RestoreDeletedName.
            Activity.RunOnUiThread(() => ViewModel.ShowSnackbar(View, $"'{model.PrimaryText} {model.SecondaryText}'".Replace(" '", "'") + " " + ViewModel.GetTranslation(LanguageKey.DeletedFromFavorites),
                Snackbar.LengthLong, ViewModel.GetTranslation(LanguageKey.Undo), async () => await ViewModel.RestoreDeletedName()));
        }

        private void ShowAdEvent_Handler(object? sender, EventArgs e)
        {
            Activity.RunOnUiThread(() =>
            {
                // When no ad is shown, ContinueCommand runs directly, so the flow goes on either
                // way.
                if (!MainApplication.InterstitialAdManager.ShowAdIfAvailable(new FullScreenContentCallback(ViewModel.ContinueCommand)))
                {
                    ViewModel.ContinueCommand.Execute();
                }
            });
        }
    }
}
