using Android.OS;
using Android.Views;
using BusinessNameGenerator.Core.ViewModels;
using CheeseBind;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.Platforms.Android.Views;

namespace BusinessNameGenerator.Droid.Views
{
    /// <summary>
    /// Base of the tab fragments: inflates FragmentId and binds its [BindView] fields.
    /// </summary>
    public abstract class BaseFragment<TViewModel> : MvxFragment<TViewModel> where TViewModel : BaseViewModel
    {
        protected abstract int FragmentId { get; }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // attachToRoot is false because the fragment manager adds the view to the container
            // itself.
            var view = inflater.Inflate(FragmentId, container, false);
            // Runs after inflation, so the [BindView] fields find their views in this layout.
            Cheeseknife.Bind(this, view);
            return view;
        }

        protected void OptimizeRecyclerView(MvxRecyclerView recyclerView)
        {
            recyclerView.HasFixedSize = true;
            recyclerView.SetItemViewCacheSize(20);
        }
    }
}
