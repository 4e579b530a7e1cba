using AndroidX.RecyclerView.Widget;

namespace BusinessNameGenerator.Droid.Listeners
{
    /// <summary>
    /// Raises LoadMoreEvent when a scroll down shows the last item.
    /// </summary>
    public class XamarinRecyclerViewOnScrollListener : RecyclerView.OnScrollListener
    {
        public event EventHandler LoadMoreEvent;

        private readonly LinearLayoutManager _layoutManager;

        public XamarinRecyclerViewOnScrollListener(LinearLayoutManager layoutManager)
        {
            _layoutManager = layoutManager;
        }

        public override void OnScrolled(RecyclerView recyclerView, int dx, int dy)
        {
            base.OnScrolled(recyclerView, dx, dy);

            // This fires on every downward scroll callback while the last item shows, so one
            // gesture can raise the event many times. Handlers must ignore the repeats.
            if (dy > 0 && _layoutManager.FindLastVisibleItemPosition() >= _layoutManager.ItemCount - 1)
            {
                LoadMoreEvent?.Invoke(this, EventArgs.Empty);
            }
        }
    }
}
