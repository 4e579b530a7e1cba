/*
 * View model for one saved favorite. It flattens the stored ValueModel into two display strings
 * and turns user taps into messenger messages. The constructor and UpdateData fill the same
 * fields, but only the Value setter raises a property change. Listeners that own the favorites
 * list act on the delete and copy messages.
 */
using System.Drawing;
using System.Linq;
using MvvmCross.Commands;
using MvvmCross.Plugin.Messenger;
using MvvmCross.ViewModels;

namespace BusinessNameGenerator.Model
{
    public class FavoriteModel : MvxViewModel
    {
        private readonly IMvxMessenger _messenger;

        private IMvxCommand _deleteCommand;
        private IMvxCommand _copyCommand;

        FavoriteEntity _entity;
        public FavoriteEntity Entity { get { return _entity; } set { _entity = value; } }

        string _primaryText;
        public string PrimaryText { get { return _primaryText; } set { _primaryText = value; } }

        string _secondaryText;
        public string SecondaryText { get { return _secondaryText; } set { _secondaryText = value; } }

        private ValueModel _value;

        public FavoriteModel(IMvxMessenger messenger, FavoriteEntity entity)
        {
            _messenger = messenger;

            // Segments are joined with no separator, so ["Blue","Fox"] becomes "BlueFox".
            // SecondaryTextData must be non-null, because Select on null throws.
            PrimaryText = string.Join("",
                entity.Value.PrimaryTextData.Select(x => { return x.Text; }));
            SecondaryText = string.Join("",
                entity.Value.SecondaryTextData.Select(x => { return x.Text; }));


            Entity = entity;
            Value = entity.Value;

        }

        /// <summary>
        /// Refreshes both strings from the new value before assigning Value. The string setters
        /// raise no notification, so views see the change through Value. Entity is left as it was.
        /// </summary>
        public void UpdateData(ValueModel value)
        {

            PrimaryText = string.Join("",
                value.PrimaryTextData.Select(x => { return x.Text; }));
            SecondaryText = string.Join("",
                value.SecondaryTextData.Select(x => { return x.Text; }));

            Value = value;
        }

        /// <summary>
        /// Created once on first access and reused. The message carries this model, its entity and
        /// a fixed true flag.
        /// </summary>
        public IMvxCommand DeleteCommand =>
            _deleteCommand ?? (_deleteCommand = new MvxCommand(() => _messenger.Publish(new RemoveFavoriteMessage(this, Entity, true))));

        /// <summary>
        /// Copied text puts one space between the two parts, so "BlueFox" and "Inc" give "BlueFox
        /// Inc". When SecondaryText is empty, a trailing space remains.
        /// </summary>
        public IMvxCommand CopyCommand =>
            _copyCommand ?? (_copyCommand = new MvxCommand(() => _messenger.Publish(new CopyMessage(this, PrimaryText + " " + SecondaryText))));

        public ValueModel Value
        {
            get => _value;
            set => SetProperty(ref _value, value);
        }

        /// <summary>
        /// Taken from the first primary segment, so it throws when PrimaryTextData is empty.
        /// </summary>
        public Color TintColor => Value.PrimaryTextData.First().Color;
    }
}
