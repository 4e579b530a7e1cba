using Android.App;
using CheeseBind;
using AndroidX.RecyclerView.Widget;
using MvvmCross.DroidX.RecyclerView;
using BusinessNameGenerator.Core.ViewModels;
using BusinessNameGenerator.Droid.Listeners;

namespace BusinessNameGenerator.Droid.Views
{
    /// <summary>
    /// The names built around a keyword, in the same list as the other generators.
    /// </summary>
    [Activity(Theme = "@style/AppTheme", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait, LaunchMode = Android.Content.PM.LaunchMode.SingleTop)]
    public class KeywordGeneratorActivity : BaseActivity<KeywordGeneratorViewModel>
    {
        [BindView(Resource.Id.rv_list)]
        private MvxRecyclerView recyclerView;

        protected override void OnCreate(Android.OS.Bundle? bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.activity_generator_list);
            // Must follow SetContentView so recyclerView is found in the inflated layout.
            Cheeseknife.Bind(this);
            SetToolbar(GetTranslation(BusinessNameGenerator.Model.LanguageKey.KeywordNameGenerator));
            OptimizeRecyclerView(recyclerView);

            // The listener is built on the same layout manager the recycler uses.
            var layoutManager = new LinearLayoutManager(this);
            var scrollListener = new XamarinRecyclerViewOnScrollListener(layoutManager);
            // Each load-more event asks the view model for another batch.
            scrollListener.LoadMoreEvent += (s, e) => { ViewModel.GenerateResults(); };
            recyclerView.AddOnScrollListener(scrollListener);
            recyclerView.SetLayoutManager(layoutManager);

            // Removed in OnDestroy so the view model holds no reference to a destroyed activity.
            ViewModel.ShowAdEvent += ShowAdEvent_Handler;
        }

        protected override void OnDestroy()
        {
            ViewModel.ShowAdEvent -= ShowAdEvent_Handler;
            base.OnDestroy();
        }

        private void ShowAdEvent_Handler(object? sender, EventArgs e)
        {
            RunOnUiThread(() =>
            {
                // With no ad shown, ContinueCommand runs here instead.
                if (!MainApplication.InterstitialAdManager.ShowAdIfAvailable(new FullScreenContentCallback(ViewModel.ContinueCommand)))
                {
                    ViewModel.ContinueCommand.Execute();
                }
            });
        }
    }
}
