// Working replacement for MvvmCross's navigation service: builds the view model, prepares and initializes it, then hands it to the view dispatcher.
using MvvmCross.IoC;
using MvvmCross.ViewModels;
using MvvmCross.Views;

namespace MvvmCross.Views
{
    public class MvxViewModelRequest
    {
        public Type ViewModelType { get; set; }
        public IMvxViewModel ViewModelInstance { get; set; }
        public IDictionary<string, string> PresentationValues { get; set; }

        /// <summary>
        /// The order in which the navigations were asked for.
        /// </summary>
        public long Sequence { get; set; }
    }

    public interface IMvxViewDispatcher
    {
        Task<bool> ShowViewModel(MvxViewModelRequest request);
        Task<bool> CloseViewModel(IMvxViewModel viewModel);
    }
}

namespace MvvmCross.Navigation
{
    public interface IMvxNavigationService
    {
        Task<bool> Navigate<TViewModel>(IMvxBundle presentationBundle = null) where TViewModel : IMvxViewModel;
        Task<bool> Navigate<TViewModel, TParameter>(TParameter param, IMvxBundle presentationBundle = null) where TViewModel : IMvxViewModel<TParameter>;
        Task<bool> Close(IMvxViewModel viewModel);
    }

    public class MvxNavigationService : IMvxNavigationService
    {
        private readonly IMvxViewModelLoader _loader;
        private readonly IMvxViewDispatcher _dispatcher;

        public MvxNavigationService(IMvxViewModelLoader viewModelLoader, IMvxViewDispatcher viewDispatcher, IMvxIoCProvider iocProvider)
        {
            _loader = viewModelLoader;
            _dispatcher = viewDispatcher;
        }

        public Task<bool> Navigate<TViewModel>(IMvxBundle presentationBundle = null) where TViewModel : IMvxViewModel =>
            Show(typeof(TViewModel), _ => { }, presentationBundle);

        public Task<bool> Navigate<TViewModel, TParameter>(TParameter param, IMvxBundle presentationBundle = null) where TViewModel : IMvxViewModel<TParameter> =>
            Show(typeof(TViewModel), vm => ((IMvxViewModel<TParameter>)vm).Prepare(param), presentationBundle);

        /// <summary>
        /// Pending, LastChange and Sequence are not part of the MvvmCross navigation service.
        /// </summary>
        private static long s_sequence;
        private static int s_pending;
        private static DateTime s_lastChange = DateTime.UtcNow;

        /// <summary>
        /// Navigations started and not finished yet.
        /// </summary>
        public static int Pending => s_pending;

        /// <summary>
        /// When the last navigation started or ended.
        /// </summary>
        public static DateTime LastChange => s_lastChange;

        /// <summary>
        /// No navigation events are raised here. The MvvmCross service raises them around each
        /// navigation and close.
        /// </summary>
        private async Task<bool> Show(Type viewModelType, Action<IMvxViewModel> prepare, IMvxBundle presentationBundle)
        {
            var sequence = Interlocked.Increment(ref s_sequence);
            Interlocked.Increment(ref s_pending);
            s_lastChange = DateTime.UtcNow;
            try
            {
                var viewModel = _loader.LoadViewModel(viewModelType);
                viewModel.Prepare();
                prepare(viewModel);
                await viewModel.Initialize();
                return await _dispatcher.ShowViewModel(new MvxViewModelRequest
                {
                    ViewModelType = viewModelType,
                    ViewModelInstance = viewModel,
                    PresentationValues = presentationBundle?.Data,
                    Sequence = sequence
                });
            }
            finally
            {
                Interlocked.Decrement(ref s_pending);
                s_lastChange = DateTime.UtcNow;
            }
        }

        public Task<bool> Close(IMvxViewModel viewModel) => _dispatcher.CloseViewModel(viewModel);
    }
}
