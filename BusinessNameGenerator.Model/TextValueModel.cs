/*
 * Bindable view model for one editable text segment, with its index, text, color and font. Its
 * delete command publishes a DeleteValueMessage that says whether the segment belongs to the
 * primary or the secondary line.
 */
using System;
using System.Drawing;
using MvvmCross.Commands;
using MvvmCross.Plugin.Messenger;
using MvvmCross.ViewModels;

namespace BusinessNameGenerator.Model
{
    public class TextValueModel : MvxViewModel
    {
        private readonly IMvxMessenger _messenger;
        /// <summary>
        /// Fixed at construction and sent with every delete message so the receiver knows which
        /// list Index refers to.
        /// </summary>
        private readonly bool _isPrimaryValue;

        private IMvxCommand _deleteCommand;

        /// <summary>
        /// Settable after construction, so a receiver can renumber remaining rows after a delete.
        /// </summary>
        public int Index { get; set; }

        /// <summary>
        /// Created once on first access. It carries this model itself, so the receiver can read
        /// Index and Value from it.
        /// </summary>
        public IMvxCommand DeleteCommand => _deleteCommand ?? (_deleteCommand = new MvxCommand(() => _messenger.Publish(new DeleteValueMessage(this, _isPrimaryValue))));

        private string _value;
        public string Value
        {
            get => _value;
            set => SetProperty(ref _value, value);
        }

        private Color _color;
        public Color Color
        {
            get => _color;
            set => SetProperty(ref _color, value);
        }

        private Font _font;
        public Font Font
        {
            get => _font;
            set => SetProperty(ref _font, value);
        }

        public TextValueModel(IMvxMessenger messenger, int index, string value, Color color, Font font, bool isPrimaryValue)
        {
            _messenger = messenger;
            Index = index;
            Value = value;
            Color = color;
            Font = font;
            _isPrimaryValue = isPrimaryValue;
        }
    }
}
