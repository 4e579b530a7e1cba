/*
 * Shows generated brand-name results in a recycler list and asks the view model for more results
 * as the user scrolls. It also turns the view model's ShowAdEvent into an interstitial ad. When an
 * ad is shown, ContinueCommand goes into the ad's FullScreenContentCallback; when none is
 * available, the command runs at once, so the flow goes on either way. The event handler is
 * attached in OnCreate and detached in OnDestroy, so the view model does not call into a destroyed
 * activity.
 */
using Android.App;
using CheeseBind;
using AndroidX.RecyclerView.Widget;
using MvvmCross.DroidX.RecyclerView;
using BusinessNameGenerator.Core.ViewModels;
using Android.Content;
using BusinessNameGenerator.Droid.Listeners;

namespace BusinessNameGenerator.Droid.Views
{
    [Activity(Theme = "@style/AppTheme", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait, LaunchMode = Android.Content.PM.LaunchMode.SingleTop)]
    public class BrandGeneratorActivity : BaseActivity<BrandGeneratorViewModel>
    {
        [BindView(Resource.Id.rv_list)]
        private MvxRecyclerView recyclerView;

        protected override void OnCreate(Android.OS.Bundle? bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.activity_generator_list);
            // Binding must come after SetContentView, because the BindView field is looked up in
            // the inflated layout.
            Cheeseknife.Bind(this);
            SetToolbar(GetTranslation(BusinessNameGenerator.Model.LanguageKey.BrandGenerator));
            OptimizeRecyclerView(recyclerView);

            var layoutManager = new LinearLayoutManager(this);
            var scrollListener = new XamarinRecyclerViewOnScrollListener(layoutManager);
            // Each load-more signal from the scroll listener calls GenerateResults on the view
            // model.
            scrollListener.LoadMoreEvent += (s, e) => { ViewModel.GenerateResults(); };
            recyclerView.AddOnScrollListener(scrollListener);
            recyclerView.SetLayoutManager(layoutManager);

            ViewModel.ShowAdEvent += ShowAdEvent_Handler;
        }

        protected override void OnDestroy()
        {
            ViewModel.ShowAdEvent -= ShowAdEvent_Handler;
            base.OnDestroy();
        }

        private void ShowAdEvent_Handler(object? sender, EventArgs e)
        {
            // Showing the ad and running the fallback command both happen on the UI thread,
            // whatever thread raised the event.
            RunOnUiThread(() =>
            {
                var isShownAd = MainApplication.InterstitialAdManager.ShowAdIfAvailable(new FullScreenContentCallback(ViewModel.ContinueCommand));

                if (!isShownAd)
                {
                    ViewModel.ContinueCommand.Execute();
                }
            });
        }
    }
}
