/*
 * Lists generated results for EditorRandomResultsViewModel in a recycler view titled with the view
 * model's Name. A scroll listener attached to the list raises LoadMoreEvent, which calls
 * GenerateResults to fetch more. The same LinearLayoutManager is given to both the listener and
 * the recycler view, so the listener reads the positions of the list it watches.
 */
using System;
using AndroidX.RecyclerView.Widget;
using BusinessNameGenerator.Core.ViewModels;
using BusinessNameGenerator.Droid.Adapters;
using BusinessNameGenerator.Droid.Listeners;
using CheeseBind;
using Android.App;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Views;
using Android.Widget;
using MvvmCross.DroidX.RecyclerView;

namespace BusinessNameGenerator.Droid.Views
{
    [Activity(Theme = "@style/AppTheme", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait, LaunchMode = Android.Content.PM.LaunchMode.SingleInstance)]
    public class EditorRandomResultsActivity : BaseActivity<EditorRandomResultsViewModel>
    {
        [BindView(Resource.Id.recyclerView)]
        private MvxRecyclerView recyclerView;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.activity_editor_random_results);
            Cheeseknife.Bind(this);

            // Unlike the other editor screens, the title comes straight from the view model rather
            // than a translation key.
            SetToolbar(ViewModel.Name, true);

            OptimizeRecyclerView(recyclerView);

            var layoutManager = new LinearLayoutManager(this);
            var scrollListener = new XamarinRecyclerViewOnScrollListener(layoutManager);
            // Each load-more signal from the listener generates another batch through the view
            // model.
            scrollListener.LoadMoreEvent += (object sender, EventArgs e) =>
            {
                ViewModel.GenerateResults();
            };

            // The listener and the layout manager are both attached after the view is bound; they
            // share one LinearLayoutManager instance.
            recyclerView.AddOnScrollListener(scrollListener);
            recyclerView.SetLayoutManager(layoutManager);
        }
    }
}
