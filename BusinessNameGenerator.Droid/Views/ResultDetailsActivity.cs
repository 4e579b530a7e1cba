/*
 * Shows a list of generated results titled with the view model's Name. It asks the view model for
 * more results each time the scroll listener raises LoadMoreEvent.
 */
using Android.App;
using Android.Content.PM;
using Android.Graphics;
using Android.OS;
using AndroidX.RecyclerView.Widget;
using BusinessNameGenerator.Core.ViewModels;
using BusinessNameGenerator.Droid.Listeners;
using CheeseBind;
using MvvmCross.DroidX.RecyclerView;
using AndroidRes = BusinessNameGenerator.Droid.Resource;

namespace BusinessNameGenerator.Droid.Views
{
    [Activity(Theme = "@style/AppTheme", ScreenOrientation = ScreenOrientation.Portrait, LaunchMode = LaunchMode.SingleTop)]
    public class ResultDetailsActivity : BaseActivity<ResultDetailsViewModel>
    {
        /// <summary>
        /// Filled in by Cheeseknife.Bind, so it is null until after SetContentView and Bind have
        /// run.
        /// </summary>
        [BindView(Resource.Id.recycler_view)]
        MvxRecyclerView recyclerView;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.activity_result_details);
            Cheeseknife.Bind(this);

            SetToolbar(ViewModel.Name, true);
            OptimizeRecyclerView(recyclerView);
            var layoutManager = new LinearLayoutManager(this);
            // The listener and the RecyclerView are given the same LinearLayoutManager instance.
            var listener = new XamarinRecyclerViewOnScrollListener(layoutManager);
            // The handler stays subscribed for the activity's lifetime and calls GenerateResults
            // with no arguments on every event.
            listener.LoadMoreEvent += (s, e) => ViewModel.GenerateResults();
            recyclerView.AddOnScrollListener(listener);
            recyclerView.SetLayoutManager(layoutManager);
        }
    }
}
