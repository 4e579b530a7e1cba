using AndroidX.RecyclerView.Widget;
using BusinessNameGenerator.Droid.Adapters;

namespace BusinessNameGenerator.Droid.Common
{
    /// <summary>
    /// A simple callback that can listen for swipes and item moving.  This allows our
    /// recyclerview to respond to drag/swipe events.
    /// </summary>
    public class SimpleItemTouchHelperCallback : ItemTouchHelper.Callback
    {
        private readonly ColorsRecyclerViewAdapter _adapter;

        public SimpleItemTouchHelperCallback(ColorsRecyclerViewAdapter adapter)
        {
            _adapter = adapter;
        }

        /// <summary>
        /// Validate our directions - Up and Down in this case.
        /// </summary>
        /// <param name="recyclerView"></param>
        /// <param name="viewHolder"></param>
        /// <returns></returns>
        public override int GetMovementFlags(RecyclerView recyclerView, RecyclerView.ViewHolder viewHolder)
        {
            // Only vertical drag is allowed. Swipe flags are 0, so a user swipe never triggers
            // OnSwiped.
            return MakeMovementFlags(ItemTouchHelper.Up | ItemTouchHelper.Down, 0);
        }

        /// <summary>
        /// Called when our ViewHolder we're manipulating has moved. We'll handle this by transferring
        /// the event to our Adapter so we can respond.
        /// </summary>
        /// <param name="recyclerView"></param>
        /// <param name="viewHolder"></param>
        /// <param name="target"></param>
        /// <returns></returns>
        public override bool OnMove(RecyclerView recyclerView, RecyclerView.ViewHolder viewHolder, RecyclerView.ViewHolder target)
        {
            // Returning false refuses a swap across view types, so items only move among their own
            // kind.
            if (viewHolder.ItemViewType != target.ItemViewType)
            {
                return false;
            }

            // Notify our adapter that the items have moved.
            _adapter.OnItemMove(viewHolder.AdapterPosition, target.AdapterPosition);
            return true;
        }

        /// <summary>
        /// Called when we dismiss a ViewHolder with a swipe action. We'll handle this by transferring
        /// the event to our Adapter so we can respond.
        /// </summary>
        /// <param name="viewHolder"></param>
        /// <param name="direction"></param>
        public override void OnSwiped(RecyclerView.ViewHolder viewHolder, int direction)
        {
            // Notify our adapter that the item has been dismissed.
            _adapter.OnItemDismiss(viewHolder.AdapterPosition);
        }

        /// <summary>
        /// Called when the movement or swipe state of a ViewHolder has changed.  We can use this 
        /// callback to make UI changes, such as lowering the alpha of an item when it's being swiped.
        /// </summary>
        /// <param name="viewHolder"></param>
        /// <param name="actionState"></param>
        public override void OnSelectedChanged(RecyclerView.ViewHolder viewHolder, int actionState)
        {
            // When actionState is idle the view holder can be null. Checking for drag before
            // touching it avoids that case.
            base.OnSelectedChanged(viewHolder, actionState);

            if (actionState == ItemTouchHelper.ActionStateDrag)
            {
                viewHolder.ItemView.Alpha = 0.5f;
            }
        }

        /// <summary>
        /// Called when we're done manipulating our ViewHolder. This allows us to reset any state
        /// changes we've made during OnSelectedChanged, such as transparency.
        /// </summary>
        /// <param name="recyclerView"></param>
        /// <param name="viewHolder"></param>
        public override void ClearView(RecyclerView recyclerView, RecyclerView.ViewHolder viewHolder)
        {
            // This runs after a drop or a cancel, so the alpha always returns to full.
            base.ClearView(recyclerView, viewHolder);
            viewHolder.ItemView.Alpha = 1.0f;
        }
    }
}
