/*
 * Callback the adapter calls when a row's drag handle is pressed.
 */
using AndroidX.RecyclerView.Widget;

namespace BusinessNameGenerator.Droid.Listeners
{
    public interface IOnStartDragListener
    {
        void OnStartDrag(RecyclerView.ViewHolder viewHolder);
    }
}
