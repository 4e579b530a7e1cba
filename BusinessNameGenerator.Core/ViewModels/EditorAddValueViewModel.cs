/*
 * Editor for adding one new text entry to a value's primary or secondary text list. The JSON
 * parameter gives the value, which list to edit, and the colour and font for the new entry. A
 * blank entry is appended and Position starts on it. Typing writes into that entry, and changing
 * Position moves it within the list. Colour, font and style are edited on other screens that send
 * the whole value back through UpdateValueMessage, and saving publishes UpdateEditorValueMessage
 * only when something changed.
 */
using BusinessNameGenerator.Core.Localization;
using BusinessNameGenerator.Model;
using Microsoft.Extensions.Logging;
using MvvmCross.Commands;
using MvvmCross.Navigation;
using MvvmCross.Plugin.Messenger;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Net.Http;

namespace BusinessNameGenerator.Core.ViewModels
{
    public class EditorAddValueViewModel : BaseEditorViewModel<string>
    {
        /// <summary>
        /// Kept so the subscription made in ViewCreated can be removed in ViewDestroy.
        /// </summary>
        private MvxSubscriptionToken updateValueMessageToken;

        /// <summary>
        /// Picks the list that every step works on: PrimaryTextData when true, SecondaryTextData
        /// otherwise.
        /// </summary>
        private bool isPrimaryValue;
        /// <summary>
        /// Counts the entries in the edited list, including the blank one appended on open.
        /// RestoreData uses it to put Position back on the last slot.
        /// </summary>
        public int ValuesCount { get; set; }
        private Font font;
        private Color currentTextColor;

        /// <summary>
        /// Copies ValueToEdit through JSON and drops the first entry in the edited list whose text
        /// is empty or only spaces. It then compares the result with the original. For example, two
        /// entries plus an untyped blank compare equal and give false, so merely opening the editor
        /// is not a change.
        /// </summary>
        public bool HasChanges
        {
            get
            {
                var currentVal = JsonConvert.DeserializeObject<ValueModel>(JsonConvert.SerializeObject(ValueToEdit));
                if (isPrimaryValue)
                {
                    currentVal.PrimaryTextData.Remove(currentVal.PrimaryTextData.FirstOrDefault(x => string.IsNullOrEmpty(x.Text.Replace(" ", ""))));
                }
                else
                {
                    currentVal.SecondaryTextData.Remove(currentVal.SecondaryTextData.FirstOrDefault(x => string.IsNullOrEmpty(x.Text.Replace(" ", ""))));
                }
                return JsonConvert.SerializeObject(value) != JsonConvert.SerializeObject(currentVal);
            }
        }

        public EditorAddValueViewModel(ILoggerFactory logProvider, IMvxNavigationService navigationService) : base(logProvider, navigationService) { }

        public override void SpecificPrepare(string parameter)
        {
            // Expects the keys Value, IsPrimaryValue, Color and Font. A missing key makes the
            // indexer return null, and the ToObject call on it then throws.
            var json = JsonConvert.DeserializeObject<JObject>(parameter);
            value = json["Value"].ToObject<ValueModel>();
            // ValueToEdit is a deep copy made by a JSON round trip, so edits never touch value,
            // which HasChanges and RestoreData compare against.
            ValueToEdit = JsonConvert.DeserializeObject<ValueModel>(JsonConvert.SerializeObject(value));
            isPrimaryValue = json["IsPrimaryValue"].ToObject<bool>();
            ValuesCount = isPrimaryValue ? ValueToEdit.PrimaryTextData.Count : ValueToEdit.SecondaryTextData.Count;
            // Position can only be chosen when there is more than one secondary slot, the blank one
            // added below included; primary text always allows it.
            IsPositionVisible = isPrimaryValue || ValuesCount > 0;
            currentTextColor = json[nameof(Color)].ToObject<Color>();
            TextColor = currentTextColor;
            font = json["Font"].ToObject<Font>();

            // For example, a primary list of 2 entries gets a blank third one, ValuesCount becomes
            // 3, and Position starts at index 2 on the new entry.
            if (isPrimaryValue)
            {
                ValueToEdit.PrimaryTextData.Add(new ValueDataModel(string.Empty, TextColor, font));
                RaisePropertyChanged(nameof(ValueToEdit));
                ValuesCount++;
            }
            else
            {
                ValueToEdit.SecondaryTextData.Add(new ValueDataModel(string.Empty, TextColor, font));
                RaisePropertyChanged(nameof(ValueToEdit));
                ValuesCount++;
            }
            // Set on the field, not the property, because the property setter would move an entry
            // in the list.
            _position = ValuesCount - 1;
        }

        public override void ViewCreated()
        {
            base.ViewCreated();

            // Another editor sends back the whole edited value. The shown colour is then refreshed
            // from the entry at Position in the edited list, and the restore button from
            // HasChanges.
            updateValueMessageToken = messenger.Subscribe<UpdateValueMessage>(message =>
            {
                ValueToEdit = message.Value;

                if (ValueToEdit != null)
                {
                    this.TextColor = isPrimaryValue ? ValueToEdit.PrimaryTextData[(int)Position].Color : ValueToEdit.SecondaryTextData[(int)Position].Color;
                    SetRestoreButtonEvent?.Invoke(this, HasChanges);
                }
            });
        }

        public override void ViewDestroy(bool viewFinishing = true)
        {
            messenger.Unsubscribe<UpdateValueMessage>(updateValueMessageToken);

            base.ViewDestroy(viewFinishing);
        }

        /// <summary>
        /// Rebuilds the state from opening time: the original colour, a fresh copy of the value
        /// with a new blank entry, empty text, and Position on the last slot. Text and Position are
        /// set through their fields so their setters neither write into nor reorder the list.
        /// </summary>
        public override void RestoreData()
        {
            base.RestoreData();
            TextColor = currentTextColor;
            ValueToEdit = JsonConvert.DeserializeObject<ValueModel>(JsonConvert.SerializeObject(value));
            if (isPrimaryValue)
            {
                ValueToEdit.PrimaryTextData.Add(new ValueDataModel(string.Empty, TextColor, font));
                RaisePropertyChanged(nameof(ValueToEdit));
            }
            else
            {
                ValueToEdit.SecondaryTextData.Add(new ValueDataModel(string.Empty, TextColor, font));
                RaisePropertyChanged(nameof(ValueToEdit));
            }
            _text = string.Empty;
            RaisePropertyChanged(nameof(Text));
            _position = ValuesCount - 1;
            RaisePropertyChanged(nameof(Position));
        }

        private IMvxAsyncCommand _setTextColorCommand;
        public IMvxAsyncCommand SetTextColorCommand
        {
            get
            {
                _setTextColorCommand = _setTextColorCommand ?? new MvxAsyncCommand(async () =>
                {
                    HideKeyboardEvent?.Invoke(this, new System.EventArgs());

                    // Colour can only be chosen once the entry has text; an empty entry just gets
                    // a toast. The colour editor receives the whole value, the list choice and
                    // Position cast to int.
                    if (string.IsNullOrEmpty(Text))
                    {
                        ShowToast(LanguageKey.ChangeTextColorMessage);
                        return;
                    }

                    await NavigationService.Navigate<EditorColorViewModel, string>(
                                JsonConvert.SerializeObject(new
                                {
                                    ColorSelection = ColorSelection.Text,
                                    Value = ValueToEdit,
                                    IsPrimaryValue = isPrimaryValue,
                                    Index = (int)Position
                                }));
                });

                return _setTextColorCommand;
            }
        }

        private IMvxAsyncCommand _setFontCommand;
        public IMvxAsyncCommand SetFontCommand
        {
            get
            {
                _setFontCommand = _setFontCommand ?? new MvxAsyncCommand(async () =>
                {
                    HideKeyboardEvent?.Invoke(this, new System.EventArgs());

                    // Same text check as for colour. The font editor gets Position as a float
                    // under the key Index and the value under ValueModel rather than Value.
                    if (string.IsNullOrEmpty(Text))
                    {
                        ShowToast(LanguageKey.ChangeFontTypeMessage);
                        return;
                    }

                    await NavigationService.Navigate<EditorFontViewModel, string>(
                                JsonConvert.SerializeObject(new
                                {
                                    ValueModel = ValueToEdit,
                                    IsPrimaryValue = isPrimaryValue,
                                    Index = Position
                                }));
                });

                return _setFontCommand;
            }
        }

        private IMvxAsyncCommand _setStyleCommand;
        public IMvxAsyncCommand SetStyleCommand
        {
            get
            {
                _setStyleCommand = _setStyleCommand ?? new MvxAsyncCommand(async () =>
                {
                    HideKeyboardEvent?.Invoke(this, new System.EventArgs());

                    // Style editing needs the pro setting. Free users get a notice before the text
                    // check runs.
                    if (!SettingsService.IsPro)
                    {
                        ShowPopup(
                           LanguageKey.Attention,
                           LanguageKey.ChangeStyleNotPurchasedMessage,
                           LanguageKey.Ok,
                           () => { });

                        return;
                    }

                    if (string.IsNullOrEmpty(Text))
                    {
                        ShowToast(LanguageKey.ChangeStyleMessage);
                        return;
                    }

                    await NavigationService.Navigate<EditorTextStyleViewModel, string>(
                                    JsonConvert.SerializeObject(new
                                    {
                                        Value = ValueToEdit,
                                        IsPrimaryValue = isPrimaryValue,
                                        Index = Position
                                    }));
                });

                return _setStyleCommand;
            }
        }

        private IMvxCommand _saveCommand;
        public IMvxCommand SaveCommand
        {
            get
            {
                _saveCommand = _saveCommand ?? new MvxCommand(() =>
                {
                    // When an ad is started, ContinueCommand is not run here; otherwise saving
                    // continues at once.
                    if (!TryShowAd())
                    {
                        ContinueCommand.Execute();
                    }
                });
                return _saveCommand;
            }
        }

        private IMvxCommand _continueCommand;
        public IMvxCommand ContinueCommand
        {
            get
            {
                _continueCommand = _continueCommand ?? new MvxCommand(() =>
                {
                    // Without changes, nothing is published and no toast appears, but the loader
                    // is still hidden and the view is still asked to close.
                    if (HasChanges)
                    {
                        messenger.Publish(new UpdateEditorValueMessage(this, ValueToEdit));
                        ShowToast(LanguageKey.SuccesfullSaveMessage);
                    }

                    // Hides the loader that TryShowAd may have shown.
                    loaderService.HideLoading();
                    CloseViewEvent?.Invoke(this, new System.EventArgs());
                });
                return _continueCommand;
            }
        }

        private string _text;
        public string Text
        {
            get => _text;
            set
            {
                // Writes the typed text into the entry at Position in ValueToEdit, then tells the
                // view whether restore should be enabled.
                SetProperty(ref _text, value);
                ValueToEdit.SetText(isPrimaryValue, value, (int)Position);
                RaisePropertyChanged(nameof(ValueToEdit));
                SetRestoreButtonEvent?.Invoke(this, HasChanges);
            }
        }

        private bool _isPositionVisible;
        public bool IsPositionVisible
        {
            get => _isPositionVisible;
            set => SetProperty(ref _isPositionVisible, value);
        }

        private float _position;
        public float Position
        {
            get => _position;
            // Moves the current entry from the old Position to the new one. For example, entries
            // A, B and the new C at Position 2 become C, A, B when set to 0. The old index must be
            // read before SetProperty stores the new value, and fractional values are truncated by
            // the int cast.
            set
            {
                HideKeyboardEvent?.Invoke(this, new System.EventArgs());
                if (isPrimaryValue)
                {
                    var selectedTextData = ValueToEdit.PrimaryTextData[(int)Position];
                    ValueToEdit.PrimaryTextData.RemoveAt((int)Position);
                    ValueToEdit.PrimaryTextData.Insert((int)value, selectedTextData);
                }
                else
                {
                    var selectedTextData = ValueToEdit.SecondaryTextData[(int)Position];
                    ValueToEdit.SecondaryTextData.RemoveAt((int)Position);
                    ValueToEdit.SecondaryTextData.Insert((int)value, selectedTextData);
                }
                SetRestoreButtonEvent?.Invoke(this, HasChanges);
                RaisePropertyChanged(nameof(ValueToEdit));
                SetProperty(ref _position, value);
            }
        }

        private Color _textColor;
        public Color TextColor
        {
            get => _textColor;
            set => SetProperty(ref _textColor, value);
        }
    }
}
