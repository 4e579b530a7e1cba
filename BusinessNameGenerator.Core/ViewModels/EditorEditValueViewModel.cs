/*
 * Edits the text, list position and colour of one entry in the primary or secondary text list of a
 * ValueModel, working on a JSON deep copy so the incoming value stays untouched until saved.
 * SpecificPrepare reads the entry from the navigation JSON. The Text and Position setters write
 * straight into that copy. The colour, font and style commands pass the copy to their own editors,
 * and an UpdateValueMessage subscription pulls their results back in. ContinueCommand publishes
 * the copy in an UpdateEditorValueMessage only when the base class reports changes, then closes
 * the view.
 */
using System;
using BusinessNameGenerator.Model;
using MvvmCross.Commands;
using MvvmCross.Navigation;
using MvvmCross.Plugin.Messenger;
using MvvmCross.ViewModels;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Microsoft.Extensions.Logging;
using System.Linq;

namespace BusinessNameGenerator.Core.ViewModels
{
    public class EditorEditValueViewModel : BaseEditorViewModel<string>
    {
        #region Private Fields

        private string _text;
        /// <summary>
        /// Holds the entry's current index in the chosen list; it is stored as a float and cast
        /// with (int) wherever it indexes the list, so 2.9 addresses entry 2.
        /// </summary>
        private float _position;
        private System.Drawing.Color _textColor;
        private bool _isPremiumFont;

        #endregion

        #region Public Fields

        public int ValuesCount { get; set; }

        #endregion

        #region Private Tokens

        private MvxSubscriptionToken updateValueMessageToken;

        #endregion

        #region Private Fields

        /// <summary>
        /// Chooses the list that every read and write in this class uses: PrimaryTextData when
        /// true, SecondaryTextData when false.
        /// </summary>
        private bool isPrimaryValue;

        /// <summary>
        /// The entry index received on navigation; RestoreData moves the entry back to this slot.
        /// </summary>
        private int index;

        #endregion

        #region Constructor

        public EditorEditValueViewModel(ILoggerFactory logProvider, IMvxNavigationService navigationService) : base(logProvider, navigationService)
        {

        }

        #endregion

        #region Specific Prepare

        public override void SpecificPrepare(string parameter)
        {
            // The parameter must be JSON with "Value", "IsPrimaryValue" and "Index" keys; "Index"
            // must be a valid position in the chosen list.
            var json = JsonConvert.DeserializeObject<JObject>(parameter);
            value = json["Value"].ToObject<ValueModel>();
            // A serialize/deserialize round trip gives ValueToEdit its own object graph, so edits
            // never reach value.
            ValueToEdit = JsonConvert.DeserializeObject<ValueModel>(JsonConvert.SerializeObject(value));

            isPrimaryValue = json["IsPrimaryValue"].ToObject<bool>();
            ValuesCount = isPrimaryValue ? ValueToEdit.PrimaryTextData.Count : ValueToEdit.SecondaryTextData.Count;
            index = json["Index"].ToObject<int>();
            _text = isPrimaryValue ? ValueToEdit.PrimaryTextData[index].Text : ValueToEdit.SecondaryTextData[index].Text;
            TextColor = isPrimaryValue ? ValueToEdit.PrimaryTextData[index].Color : ValueToEdit.SecondaryTextData[index].Color;
            // The field is set directly, bypassing the setter: with _position still 0 and index 2,
            // the setter would move entry 0 into slot 2.
            _position = index;
            // The flag is true if any entry in the chosen list uses a premium font, not only the
            // entry being edited.
            IsPremiumFont = isPrimaryValue ? ValueToEdit.PrimaryTextData.Any(x => Helper.IsPremiumFont(x.Font)) : ValueToEdit.SecondaryTextData.Any(x => Helper.IsPremiumFont(x.Font));
        }

        #endregion

        #region View Lifecycle

        public override void ViewCreated()
        {
            base.ViewCreated();

            updateValueMessageToken = messenger.Subscribe<UpdateValueMessage>(message =>
            {
                // Another editor has sent back a changed copy (EditorFontViewModel publishes this
                // message when it edits a single entry), so it replaces the working copy.
                ValueToEdit = message.Value;

                if (ValueToEdit != null)
                {
                    // The colour is read at the current Position, not at index, because the entry
                    // may have been moved since preparation.
                    TextColor = isPrimaryValue ? ValueToEdit.PrimaryTextData[(int)Position].Color : ValueToEdit.SecondaryTextData[(int)Position].Color;
                    SetRestoreButtonEvent?.Invoke(this, HasChanges);

                }
                IsPremiumFont = isPrimaryValue ? ValueToEdit.PrimaryTextData.Any(x => Helper.IsPremiumFont(x.Font)) : ValueToEdit.SecondaryTextData.Any(x => Helper.IsPremiumFont(x.Font));
            });
        }

        public override void ViewDestroy(bool viewFinishing = true)
        {
            // Releases the subscription made in ViewCreated so a closed view stops receiving
            // updates.
            messenger.Unsubscribe<UpdateValueMessage>(updateValueMessageToken);

            base.ViewDestroy(viewFinishing);
        }

        #endregion

        #region Restore

        public override void RestoreData()
        {
            base.RestoreData();

            // A fresh deep copy of value throws away every edit, including reordering.
            ValueToEdit = JsonConvert.DeserializeObject<ValueModel>(JsonConvert.SerializeObject(value));
            TextColor = isPrimaryValue ? ValueToEdit.PrimaryTextData[index].Color : ValueToEdit.SecondaryTextData[index].Color;
            _text = isPrimaryValue ? ValueToEdit.PrimaryTextData[index].Text : ValueToEdit.SecondaryTextData[index].Text;
            // The fields were assigned directly, so bindings are notified by hand; going through
            // the setters would move the entry again and mark the copy as changed.
            RaisePropertyChanged(nameof(Text));
            _position = index;
            RaisePropertyChanged(nameof(Position));

            IsPremiumFont = isPrimaryValue ? ValueToEdit.PrimaryTextData.Any(x => Helper.IsPremiumFont(x.Font)) : ValueToEdit.SecondaryTextData.Any(x => Helper.IsPremiumFont(x.Font));
        }

        #endregion

        #region Private Commands

        private IMvxAsyncCommand _setTextColorCommand;

        public IMvxAsyncCommand SetTextColorCommand => _setTextColorCommand ??= new MvxAsyncCommand(async () =>
        {
            HideKeyboardEvent?.Invoke(this, EventArgs.Empty);


            // With no text there is nothing to colour, so the command shows a toast and stops
            // before navigating.
            if (string.IsNullOrEmpty(Text))
            {
                ShowToast(LanguageKey.PleaseInsertText, false);
                return;
            }
            // Position is cast to int here, while the font and style payloads pass it unconverted.
            await NavigationService.Navigate<EditorColorViewModel, string>(
            JsonConvert.SerializeObject(new { ColorSelection = ColorSelection.Text, Value = ValueToEdit, IsPrimaryValue = isPrimaryValue, Index = (int)Position }));
        });

        private IMvxAsyncCommand _setFontCommand;

        public IMvxAsyncCommand SetFontCommand => _setFontCommand ??= new MvxAsyncCommand(async () =>
        {
            HideKeyboardEvent?.Invoke(this, EventArgs.Empty);


            if (string.IsNullOrEmpty(Text))
            {
                ShowToast(LanguageKey.PleaseInsertTextFirst, false);
                return;
            }

            await NavigationService.Navigate<EditorFontViewModel, string>(JsonConvert.SerializeObject(new
            {
                ValueModel = ValueToEdit,
                IsPrimaryValue = isPrimaryValue,
                Index = Position
            }));
        });

        private IMvxAsyncCommand _setStyleCommand;

        public IMvxAsyncCommand SetStyleCommand => _setStyleCommand ??= new MvxAsyncCommand(async () =>
        {
            HideKeyboardEvent?.Invoke(this, EventArgs.Empty);


            // The premium check runs before the text check: a free user whose list contains any
            // premium font sees the upgrade popup even when the text is empty.
            if (!SettingsService.IsPro && IsPremiumFont)
            {
                ShowPopup(LanguageKey.Ooops, LanguageKey.PleaseUpgradeProToAccessThisFeature, LanguageKey.Upgrade, () => { });

                return;
            }


            if (string.IsNullOrEmpty(Text))
            {
                ShowToast(LanguageKey.PleaseSelectFontFirst, false);
                return;
            }

            await NavigationService.Navigate<EditorTextStyleViewModel, string>(JsonConvert.SerializeObject(new
            {
                Value = ValueToEdit,
                IsPrimaryValue = isPrimaryValue,
                Index = Position
            }));
        });

        private IMvxCommand _saveCommand;

        public IMvxCommand SaveCommand => _saveCommand ??= new MvxCommand(() =>
        {
            // When TryShowAd returns false, ContinueCommand runs at once; in the other case this
            // command does not run it.
            if (!TryShowAd())
            {
                ContinueCommand.Execute();
            }
        });

        private IMvxCommand _continueCommand;

        public IMvxCommand ContinueCommand => _continueCommand ??= new MvxCommand(() =>
        {
            // Publishing happens only when the base class reports changes; the loader is hidden
            // and the view closed in either case.
            if (HasChanges)
            {
                messenger.Publish(new UpdateEditorValueMessage(this, ValueToEdit));
                ShowToast(LanguageKey.SuccessfullyChangesSaved, false);
            }

            loaderService.HideLoading();
            CloseViewEvent?.Invoke(this, EventArgs.Empty);
        });

        #endregion

        #region Properties

        public string Text
        {
            get => _text;
            set
            {
                // Each keystroke also writes into the entry at the current Position, so
                // ValueToEdit always holds the text as typed.
                SetProperty(ref _text, value);

                if (isPrimaryValue)
                {
                    ValueToEdit.PrimaryTextData[(int)Position].Text = value;
                }
                else
                {
                    ValueToEdit.SecondaryTextData[(int)Position].Text = value;
                }

                SetRestoreButtonEvent?.Invoke(this, HasChanges);
                RaisePropertyChanged(nameof(ValueToEdit));
            }
        }

        public float Position
        {
            get => _position;
            set
            {
                // Reordering is done by removing and reinserting: with entries [A,B,C], Position 0
                // and value 2, A is removed to give [B,C], then inserted at 2 to give [B,C,A].
                if (isPrimaryValue)
                {
                    ValueDataModel selectedTextData = ValueToEdit.PrimaryTextData[(int)Position];
                    ValueToEdit.PrimaryTextData.RemoveAt((int)Position);
                    ValueToEdit.PrimaryTextData.Insert((int)value, selectedTextData);
                }
                else
                {
                    ValueDataModel selectedTextData = ValueToEdit.SecondaryTextData[(int)Position];
                    ValueToEdit.SecondaryTextData.RemoveAt((int)Position);
                    ValueToEdit.SecondaryTextData.Insert((int)value, selectedTextData);
                }

                SetRestoreButtonEvent?.Invoke(this, HasChanges);
                RaisePropertyChanged(nameof(ValueToEdit));

                // _position changes only after the move, because the move reads the old Position
                // to find the entry.
                SetProperty(ref _position, value);
            }
        }

        public System.Drawing.Color TextColor
        {
            get => _textColor;
            set => SetProperty(ref _textColor, value);
        }

        public bool IsPremiumFont
        {
            get => _isPremiumFont;
            set => SetProperty(ref _isPremiumFont, value);
        }

        #endregion
    }
}
