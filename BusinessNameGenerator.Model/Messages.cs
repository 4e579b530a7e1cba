using System.Drawing;
using MvvmCross.Plugin.Messenger;

namespace BusinessNameGenerator.Model
{
    /// <summary>
    /// A result row asks to be saved or removed as a favourite; the sender is the ResultModel.
    /// </summary>
    public class FavoriteMessage : MvxMessage
    {
        public FavoriteMessage(object sender) : base(sender)
        {
        }
    }

    public class CopyMessage : MvxMessage
    {
        public string Value { get; }

        public CopyMessage(object sender, string value) : base(sender)
        {
            Value = value;
        }
    }

    public class AddFavoriteMessage : MvxMessage
    {
        public FavoriteEntity Entity { get; }

        public AddFavoriteMessage(object sender, FavoriteEntity entity) : base(sender)
        {
            Entity = entity;
        }
    }

    /// <summary>
    /// IsRemoveFromFavorite tells whether the receiver still has to delete the row.
    /// </summary>
    public class RemoveFavoriteMessage : MvxMessage
    {
        public FavoriteEntity Entity { get; }
        public bool IsRemoveFromFavorite { get; }

        public RemoveFavoriteMessage(object sender, FavoriteEntity entity, bool isRemoveFromFavorite) : base(sender)
        {
            Entity = entity;
            IsRemoveFromFavorite = isRemoveFromFavorite;
        }
    }

    public class UpdateFavoriteMessage : MvxMessage
    {
        public FavoriteModel Model { get; }

        public UpdateFavoriteMessage(object sender, FavoriteModel model) : base(sender)
        {
            Model = model;
        }
    }

    /// <summary>
    /// The sender is the FavoriteModel to open in the editor.
    /// </summary>
    public class EditFavoriteItemMessage : MvxMessage
    {
        public EditFavoriteItemMessage(object sender) : base(sender)
        {
        }
    }

    public class UpdateBackgroundColorMessage : MvxMessage
    {
        public ValueModel Value { get; }

        public UpdateBackgroundColorMessage(object sender, ValueModel value) : base(sender)
        {
            Value = value;
        }
    }

    /// <summary>
    /// The sender is the TextValueModel to delete.
    /// </summary>
    public class DeleteValueMessage : MvxMessage
    {
        public bool IsPrimaryText { get; }

        public DeleteValueMessage(object sender, bool isPrimaryText) : base(sender)
        {
            IsPrimaryText = isPrimaryText;
        }
    }

    /// <summary>
    /// A sub-screen's change for the add-word or edit-word screen.
    /// </summary>
    public class UpdateValueMessage : MvxMessage
    {
        public ValueModel Value { get; }

        public UpdateValueMessage(object sender, ValueModel value) : base(sender)
        {
            Value = value;
        }
    }

    /// <summary>
    /// A sub-screen's change for the editor.
    /// </summary>
    public class UpdateEditorValueMessage : MvxMessage
    {
        public ValueModel Value { get; }

        public UpdateEditorValueMessage(object sender, ValueModel value) : base(sender)
        {
            Value = value;
        }
    }

    public class UpdateStyleValueMessage : MvxMessage
    {
        public ValueModel Value { get; }
        public Color Color { get; }
        public bool IsPrimaryValue { get; }

        public UpdateStyleValueMessage(object sender, ValueModel value, Color color, bool isPrimaryValue) : base(sender)
        {
            Value = value;
            Color = color;
            IsPrimaryValue = isPrimaryValue;
        }
    }
}
