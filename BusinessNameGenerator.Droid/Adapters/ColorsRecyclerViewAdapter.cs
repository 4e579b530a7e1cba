/*
 * Shows the view model's Colors list as RecyclerView rows, each with a swatch, the colour text, a
 * drag handle and a delete button. OnBindViewHolder reads one ColorModel by position and attaches
 * new listener objects. Row taps go to SelectColorCommand, delete taps go to DeleteColorCommand
 * followed by change notifications, and drag-handle touches go to the IOnStartDragListener given
 * to the constructor. OnItemMove reorders the colours through MoveColor before notifying the view.
 * ItemCount reads Colors on every query, so the adapter reflects the view model's current list.
 */
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using BusinessNameGenerator.Core.ViewModels;
using BusinessNameGenerator.Droid.Listeners;
using BusinessNameGenerator.Model;
using CheeseBind;
using MvvmCross.Plugin.Color.Platforms.Android;
using MvvmCross.Plugin.Messenger;
using System;
using System.Linq;

namespace BusinessNameGenerator.Droid.Adapters
{
    public class ColorsRecyclerViewAdapter : RecyclerView.Adapter
    {
        /// <summary>
        /// Shared with the nested DeleteItem listener, which reads Colors and runs
        /// DeleteColorCommand through the adapter instance.
        /// </summary>
        protected readonly EditorColorGradientViewModel viewModel;
        private readonly IOnStartDragListener _dragStartListener;

        public ColorsRecyclerViewAdapter(IOnStartDragListener dragStartListener, EditorColorGradientViewModel viewModel)
        {
            _dragStartListener = dragStartListener;
            this.viewModel = viewModel;
        }


        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            // attachToRoot is false because RecyclerView adds the row to the parent itself; the
            // parent is passed so the layout's parameters resolve against it.
            View itemView = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.item_color_holder, parent, false);

            return new ItemViewHolder(itemView);
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            ItemViewHolder itemViewHolder = (ItemViewHolder)holder;

            var colorModel = viewModel.Colors.ElementAt(position);

            itemViewHolder.colorImageView.SetBackgroundColor(colorModel.Color.ToNativeColor());
            itemViewHolder.nameTextView.Text = colorModel.ColorText;

            // New listeners are created on each bind, so a recycled holder acts on the model now
            // at this position rather than the one it showed before.
            itemViewHolder.dragImageView.SetOnTouchListener(new DragItem(itemViewHolder, _dragStartListener));
            itemViewHolder.deleteImageView.SetOnClickListener(new DeleteItem(colorModel, this));

            itemViewHolder.itemView.SetOnClickListener(new SelectItem(colorModel, viewModel));
        }

        class ItemViewHolder : RecyclerView.ViewHolder
        {
            public View itemView;
            [BindView(Resource.Id.color_image_view)]
            public ImageView colorImageView;
            [BindView(Resource.Id.color_name_text_view)]
            public TextView nameTextView;
            [BindView(Resource.Id.drag_image_view)]
            public ImageView dragImageView;
            [BindView(Resource.Id.delete_image_view)]
            public ImageView deleteImageView;

            public ItemViewHolder(View itemView) : base(itemView)
            {
                // Cheeseknife fills the BindView-marked fields by looking up each resource id
                // inside itemView; they stay null until this call runs.
                CheeseBind.Cheeseknife.Bind(this, itemView);
                this.itemView = itemView;
            }
        }

        class SelectItem : Java.Lang.Object, View.IOnClickListener
        {
            private readonly EditorColorGradientViewModel _viewModel;
            private readonly ColorModel _model;

            public SelectItem(ColorModel model, EditorColorGradientViewModel viewModel)
            {
                _model = model;
                _viewModel = viewModel;
            }

            public void OnClick(View v)
            {
                _viewModel.SelectColorCommand.Execute(_model);
            }
        }

        class DeleteItem : Java.Lang.Object, View.IOnClickListener
        {
            private readonly ColorsRecyclerViewAdapter _adapter;
            private readonly ColorModel _model;

            public DeleteItem(ColorModel model, ColorsRecyclerViewAdapter adapter)
            {
                _model = model;
                _adapter = adapter;
            }

            public void OnClick(View v)
            {
                // The index is taken before the delete command runs, because afterwards the model
                // may no longer be in Colors and its former position could not be found.
                var indexOf = _adapter.viewModel.Colors.IndexOf(_model);
                _adapter.viewModel.DeleteColorCommand.Execute(_model);
                _adapter.NotifyItemRemoved(indexOf);
                _adapter.NotifyDataSetChanged();
            }
        }

        class DragItem : Java.Lang.Object, View.IOnTouchListener
        {
            private readonly ItemViewHolder _itemViewHolder;
            private readonly IOnStartDragListener _dragStartListener;

            public DragItem(ItemViewHolder itemViewHolder, IOnStartDragListener dragStartListener)
            {
                _itemViewHolder = itemViewHolder;
                _dragStartListener = dragStartListener;
            }

            public bool OnTouch(View v, MotionEvent e)
            {
                // Only the initial press starts a drag; returning false leaves the event
                // unconsumed, so other touch handling still receives it.
                if (e.ActionMasked == MotionEventActions.Down)
                {
                    _dragStartListener.OnStartDrag(_itemViewHolder);
                }

                return false;
            }
        }

        public void OnItemDismiss(int position)
        {
          
        }

        /// <summary>
        /// The view model's order is changed before the notification, so rebound rows read the
        /// moved list; the result is true for every pair of positions.
        /// </summary>
        public bool OnItemMove(int fromPosition, int toPosition)
        {
            viewModel.MoveColor(fromPosition, toPosition);
            NotifyItemMoved(fromPosition, toPosition);
            return true;
        }

        public override int ItemCount => viewModel.Colors.Count;
    }
}
