/*
 * Shows generated business-name results in a recycler list that calls the view model for more
 * results as the user scrolls. It also answers the view model's ShowAdEvent with an interstitial
 * ad. When an ad is shown, ContinueCommand is given to the ad's FullScreenContentCallback;
 * otherwise the command runs at once, so the flow never stalls on a missing ad. The event handler
 * is attached in OnCreate and detached in OnDestroy.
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
    public class BusinessGeneratorActivity : BaseActivity<BusinessGeneratorViewModel>
    {
        [BindView(Resource.Id.rv_list)]
        private MvxRecyclerView recyclerView;

        protected override void OnCreate(Android.OS.Bundle? bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.activity_generator_list);
            // Binding needs the layout already set, because the BindView field is resolved from
            // the inflated views.
            Cheeseknife.Bind(this);
            SetToolbar(GetTranslation(BusinessNameGenerator.Model.LanguageKey.BusinessGenerator));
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
            // Ad display and the fallback command both run on the UI thread, whatever thread
            // raised the event.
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
