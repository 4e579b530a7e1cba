// Working replacement for MvvmCross's Android views: activities and fragments that carry their view
// model and pass their life cycle on to it.
using Android.OS;
using AndroidX.AppCompat.App;
using AndroidX.Fragment.App;
using MvvmCross.ViewModels;

namespace MvvmCross.Platforms.Android.Views
{
    public interface IMvxAndroidView
    {
        IMvxViewModel ViewModelInstance { get; set; }
    }

    public interface IMvxSingleViewModelCache
    {
        void Cache(IMvxViewModel toCache, Bundle bundle);
        IMvxViewModel GetAndClear(Bundle bundle);
    }

    /// <summary>
    /// An activity started without a view model (the launcher) builds its own, as a navigation would.
    /// </summary>
    public class MvxActivity<TViewModel> : AppCompatActivity, IMvxAndroidView where TViewModel : class, IMvxViewModel
    {
        public TViewModel ViewModel { get; set; }

        IMvxViewModel IMvxAndroidView.ViewModelInstance
        {
            get => ViewModel;
            set => ViewModel = (TViewModel)value;
        }

        /// <summary>
        /// No view model is taken from the launching intent here, unlike MvvmCross.
        /// </summary>
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            if (ViewModel == null)
            {
                ViewModel = (TViewModel)Mvx.IoCProvider.Resolve<IMvxViewModelLoader>().LoadViewModel(typeof(TViewModel));
                ViewModel.Prepare();
                ViewModel.Initialize().GetAwaiter().GetResult();
            }
            ViewModel.ViewCreated();
        }

        protected override void OnStart()
        {
            base.OnStart();
            ViewModel?.ViewAppearing();
        }

        protected override void OnResume()
        {
            base.OnResume();
            ViewModel?.ViewAppeared();
        }

        protected override void OnPause()
        {
            ViewModel?.ViewDisappearing();
            base.OnPause();
        }

        protected override void OnStop()
        {
            ViewModel?.ViewDisappeared();
            base.OnStop();
        }

        protected override void OnDestroy()
        {
            ViewModel?.ViewDestroy(IsFinishing);
            base.OnDestroy();
        }
    }

    public class MvxFragment<TViewModel> : Fragment, IMvxAndroidView where TViewModel : class, IMvxViewModel
    {
        public TViewModel ViewModel { get; set; }

        IMvxViewModel IMvxAndroidView.ViewModelInstance
        {
            get => ViewModel;
            set => ViewModel = (TViewModel)value;
        }

        /// <summary>
        /// Only creation, resume and destroy reach the view model here. MvvmCross fragments also
        /// pass on start, pause and stop.
        /// </summary>
        public override void OnViewCreated(global::Android.Views.View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            ViewModel?.ViewCreated();
        }

        public override void OnResume()
        {
            base.OnResume();
            ViewModel?.ViewAppeared();
        }

        public override void OnDestroy()
        {
            ViewModel?.ViewDestroy();
            base.OnDestroy();
        }
    }
}
