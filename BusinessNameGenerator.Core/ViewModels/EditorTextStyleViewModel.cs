/*
 * Edits the style of text in a value: italic, shadow and font weight, for the piece at a given
 * index or, when no index is given, starting from the first piece. SpecificPrepare parses the JSON
 * parameter, keeps the original in value, deep-copies it into ValueToEdit, reads the current style
 * from the chosen piece and builds the list of weights in the same font family. Each property
 * setter writes into the copy through the ValueToEdit.Set methods, and while the view is alive an
 * UpdateStyleValueMessage can replace the copy and refresh the shadow color. SaveCommand publishes
 * an UpdateValueMessage when an index was given and an UpdateEditorValueMessage otherwise;
 * RestoreData rebuilds everything from the original.
 */
using BusinessNameGenerator.Model;
using MvvmCross.Commands;
using MvvmCross.Navigation;
using MvvmCross.Plugin.Messenger;
using MvvmCross.Plugin.ResxLocalization;
using MvvmCross.ViewModels;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;

namespace BusinessNameGenerator.Core.ViewModels
{
    public class EditorTextStyleViewModel : BaseEditorViewModel<string>
    {
        /// <summary>
        /// Chooses between PrimaryTextData and SecondaryTextData for every read and for every Set
        /// call on ValueToEdit.
        /// </summary>
        private bool isPrimaryValue;
        /// <summary>
        /// Number of weights in the family, used as the upper end of the 1-based FontIndex slider.
        /// </summary>
        public float ValueTo { get; set; }

        /// <summary>
        /// Stays -1 when the parameter has no Index member; reads then use piece 0, and -1 is
        /// passed as it is to the Set methods and to the color screen.
        /// </summary>
        private int index = -1;

        /// <summary>
        /// Kept so ViewDestroy can unsubscribe the handler added in ViewCreated.
        /// </summary>
        private MvxSubscriptionToken updateStyleValueMessageToken;

        /// <summary>
        /// Weights of the edited piece's font family in slider order; FontIndex n maps to fonts[n -
        /// 1].
        /// </summary>
        List<Font> fonts;

        public EditorTextStyleViewModel(Microsoft.Extensions.Logging.ILoggerFactory logProvider, IMvxNavigationService navigationService) : base(logProvider, navigationService)
        {
        }

        public override void SpecificPrepare(string parameter)
        {
            var json = JsonConvert.DeserializeObject<JObject>(parameter);
            value = json["Value"].ToObject<ValueModel>();
            ValueToEdit = JsonConvert.DeserializeObject<ValueModel>(JsonConvert.SerializeObject(value));
            // Index is optional, but IsPrimaryValue below is read without a check, so the
            // parameter has to carry it.
            if (json.ContainsKey("Index"))
            {
                index = json["Index"].ToObject<int>();
            }
            isPrimaryValue = json["IsPrimaryValue"].ToObject<bool>();
            if (index != -1)
            {
                // Backing fields are filled directly so their setters do not call the
                // ValueToEdit.Set methods; ShadowColor alone goes through its setter, so it also
                // writes the same color back and raises its notifications.
                _isItalic = isPrimaryValue ? ValueToEdit.PrimaryTextData[index].IsItalic : ValueToEdit.SecondaryTextData[index].IsItalic;
                _isShadow = isPrimaryValue ? ValueToEdit.PrimaryTextData[index].IsShadow : ValueToEdit.SecondaryTextData[index].IsShadow;
                _shadowSize = isPrimaryValue ? ValueToEdit.PrimaryTextData[index].ShadowSize : ValueToEdit.SecondaryTextData[index].ShadowSize;
                _shadowX = isPrimaryValue ? ValueToEdit.PrimaryTextData[index].ShadowX : ValueToEdit.SecondaryTextData[index].ShadowX;
                _shadowY = isPrimaryValue ? ValueToEdit.PrimaryTextData[index].ShadowY : ValueToEdit.SecondaryTextData[index].ShadowY;
                ShadowColor = isPrimaryValue ? ValueToEdit.PrimaryTextData[index].ShadowColor : ValueToEdit.SecondaryTextData[index].ShadowColor;
            }
            else
            {
                // With no index the starting style is read from the first piece of the chosen
                // list, so that list needs at least one entry.
                _isItalic = isPrimaryValue ? ValueToEdit.PrimaryTextData[0].IsItalic : ValueToEdit.SecondaryTextData[0].IsItalic;
                _isShadow = isPrimaryValue ? ValueToEdit.PrimaryTextData[0].IsShadow : ValueToEdit.SecondaryTextData[0].IsShadow;
                _shadowSize = isPrimaryValue ? ValueToEdit.PrimaryTextData[0].ShadowSize : ValueToEdit.SecondaryTextData[0].ShadowSize;
                _shadowX = isPrimaryValue ? ValueToEdit.PrimaryTextData[0].ShadowX : ValueToEdit.SecondaryTextData[0].ShadowX;
                _shadowY = isPrimaryValue ? ValueToEdit.PrimaryTextData[0].ShadowY : ValueToEdit.SecondaryTextData[0].ShadowY;
                ShadowColor = isPrimaryValue ? ValueToEdit.PrimaryTextData[0].ShadowColor : ValueToEdit.SecondaryTextData[0].ShadowColor;
            }

            // Math.Max maps index -1 to piece 0, matching the reads above.
            var font = isPrimaryValue ? ValueToEdit.PrimaryTextData[Math.Max(index, 0)].Font : ValueToEdit.SecondaryTextData[Math.Max(index, 0)].Font;
            // The family is the enum name up to its first underscore, e.g. a member named
            // Family_Bold gives Family; a name with no underscore is its own family.
            var indexFont = font.ToString().IndexOf("_");
            var fontName = indexFont >= 0 ? font.ToString().Substring(0, indexFont) : font.ToString();
            var enumValues = Enum.GetValues(typeof(Font)).Cast<Font>();
            // Members equal to the family or starting with it plus an underscore are kept, so
            // Family_Bold matches Family but FamilyMono_Bold does not. Each ThenByDescending moves
            // names ending in that suffix ahead, because true sorts above false when descending;
            // ExtraLight also ends in Light but its earlier key already separates it, so it lands
            // before Light. Names matching no suffix, such as the bare family, come last, and ties
            // keep enum order because LINQ ordering is stable.
            fonts = enumValues.Where(x => x.ToString() == fontName || x.ToString().StartsWith(fontName + "_"))
            .OrderByDescending(x => x.ToString().EndsWith("UltraLight"))
            .ThenByDescending(x => x.ToString().EndsWith("Thin"))
            .ThenByDescending(x => x.ToString().EndsWith("ExtraLight"))
            .ThenByDescending(x => x.ToString().EndsWith("Light"))
            .ThenByDescending(x => x.ToString().EndsWith("Regular"))
            .ThenByDescending(x => x.ToString().EndsWith("Normal"))
            .ThenByDescending(x => x.ToString().EndsWith("Medium"))
            .ThenByDescending(x => x.ToString().EndsWith("SemiBold"))
            .ThenByDescending(x => x.ToString().EndsWith("Bold"))
            .ThenByDescending(x => x.ToString().EndsWith("ExtraBold"))
            .ThenByDescending(x => x.ToString().EndsWith("UltraBold"))
            .ThenByDescending(x => x.ToString().EndsWith("Heavy"))
            .ThenByDescending(x => x.ToString().EndsWith("Black"))
            .ToList();

            // Count() here is simply the list size, e.g. 5 weights give a slider range ending at
            // 5.
            ValueTo = fonts.Count();
            // The current font always passes the family filter, so IndexOf is at least 0 and the
            // slider starts at 1 or higher; the third weight gives 3.
            _fontIndex = fonts.IndexOf(font) + 1;
        }

        public override void ViewCreated()
        {
            base.ViewCreated();

            // The handler adopts the whole value sent back and refreshes only the shadow color
            // from it; italic, shadow flag, sizes and offsets keep their current field values.
            updateStyleValueMessageToken = messenger.Subscribe<UpdateStyleValueMessage>((message) =>
            {
                ValueToEdit = message.Value;
                // A null value still replaces ValueToEdit; only the refresh is skipped.
                if (ValueToEdit != null)
                {
                    if (index != -1)
                    {
                        ShadowColor = isPrimaryValue ? ValueToEdit.PrimaryTextData[index].ShadowColor : ValueToEdit.SecondaryTextData[index].ShadowColor;
                    }
                    else
                    {
                        ShadowColor = isPrimaryValue ? ValueToEdit.PrimaryTextData[0].ShadowColor : ValueToEdit.SecondaryTextData[0].ShadowColor;
                    }
                    SetRestoreButtonEvent?.Invoke(this, HasChanges);
                }
            });
        }

        public override void ViewDestroy(bool viewFinishing = true)
        {
            // Unsubscribing here means messages published after the view is destroyed no longer
            // reach this view model.
            messenger.Unsubscribe<UpdateStyleValueMessage>(updateStyleValueMessageToken);
            base.ViewDestroy(viewFinishing);
        }

        public override void RestoreData()
        {
            base.RestoreData();

            // Fresh deep copy of the original; the setters below then write each restored field
            // back into it and refresh bindings.
            ValueToEdit = JsonConvert.DeserializeObject<ValueModel>(JsonConvert.SerializeObject(value));

            if (index != -1)
            {
                IsItalic = isPrimaryValue ? ValueToEdit.PrimaryTextData[index].IsItalic : ValueToEdit.SecondaryTextData[index].IsItalic;
                IsShadow = isPrimaryValue ? ValueToEdit.PrimaryTextData[index].IsShadow : ValueToEdit.SecondaryTextData[index].IsShadow;
                ShadowSize = isPrimaryValue ? ValueToEdit.PrimaryTextData[index].ShadowSize : ValueToEdit.SecondaryTextData[index].ShadowSize;
                ShadowX = isPrimaryValue ? ValueToEdit.PrimaryTextData[index].ShadowX : ValueToEdit.SecondaryTextData[index].ShadowX;
                ShadowY = isPrimaryValue ? ValueToEdit.PrimaryTextData[index].ShadowY : ValueToEdit.SecondaryTextData[index].ShadowY;
                ShadowColor = isPrimaryValue ? ValueToEdit.PrimaryTextData[index].ShadowColor : ValueToEdit.SecondaryTextData[index].ShadowColor;
            }
            else
            {
                IsItalic = isPrimaryValue ? ValueToEdit.PrimaryTextData[0].IsItalic : ValueToEdit.SecondaryTextData[0].IsItalic;
                IsShadow = isPrimaryValue ? ValueToEdit.PrimaryTextData[0].IsShadow : ValueToEdit.SecondaryTextData[0].IsShadow;
                ShadowSize = isPrimaryValue ? ValueToEdit.PrimaryTextData[0].ShadowSize : ValueToEdit.SecondaryTextData[0].ShadowSize;
                ShadowX = isPrimaryValue ? ValueToEdit.PrimaryTextData[0].ShadowX : ValueToEdit.SecondaryTextData[0].ShadowX;
                ShadowY = isPrimaryValue ? ValueToEdit.PrimaryTextData[0].ShadowY : ValueToEdit.SecondaryTextData[0].ShadowY;
                ShadowColor = isPrimaryValue ? ValueToEdit.PrimaryTextData[0].ShadowColor : ValueToEdit.SecondaryTextData[0].ShadowColor;
            }

            // The weight slider goes back to the original font. The field is written directly, as
            // the fresh copy already holds that font.
            _fontIndex = fonts.IndexOf(isPrimaryValue ? ValueToEdit.PrimaryTextData[Math.Max(index, 0)].Font : ValueToEdit.SecondaryTextData[Math.Max(index, 0)].Font) + 1;
            // Needed because the field was written directly, so no change notification was raised
            // for the slider.
            RaisePropertyChanged(nameof(FontIndex));
        }

        private IMvxAsyncCommand _setShadowColorCommand;
        public IMvxAsyncCommand SetShadowColorCommand => _setShadowColorCommand ?? (_setShadowColorCommand =
            new MvxAsyncCommand(async () =>
            {
                // The color screen gets the same JSON shape this screen accepts, carrying the
                // current unsaved ValueToEdit and a ColorSelection of Shadow.
                await NavigationService.Navigate<EditorColorViewModel, string>(JsonConvert.SerializeObject(new
                {
                    ColorSelection = ColorSelection.Shadow,
                    Index = index,
                    Value = ValueToEdit,
                    IsPrimaryValue = isPrimaryValue
                }));
            }));

        private IMvxCommand _restoreShadowSettingsCommand;
        public IMvxCommand RestoreShadowSettingsCommand => _restoreShadowSettingsCommand ?? (_restoreShadowSettingsCommand =
            new MvxCommand(() =>
            {
                // Resets the shadow to fixed values through the setters, so each is written into
                // ValueToEdit and the restore state is sent again; IsShadow itself is not changed.
                ShadowColor = Color.LightGray;
                ShadowSize = 10;
                ShadowX = 38;
                ShadowY = 38;
                ShowToast(LanguageKey.shadowStyleIsComplete);
            }));

        private IMvxAsyncCommand _saveCommand;
        public IMvxAsyncCommand SaveCommand => _saveCommand ?? (_saveCommand =
            new MvxAsyncCommand(async () =>
            {
                // Without changes nothing is published, but the screen still closes.
                if (HasChanges)
                {
                    // Both messages carry the whole edited copy; only the message type depends on
                    // whether an index was given.
                    if (index != -1)
                    {
                        messenger.Publish(new UpdateValueMessage(this, ValueToEdit));
                    }
                    else
                    {
                        messenger.Publish(new UpdateEditorValueMessage(this, ValueToEdit));
                    }
                    ShowToast(LanguageKey.editorIsComplete);
                }
                await NavigationService.Close(this);
            }));

        private bool _isItalic;
        public bool IsItalic
        {
            get => _isItalic;
            set
            {
                SetProperty(ref _isItalic, value);
                // The index is passed as it is, -1 included; what each Set method does with it is
                // decided inside ValueModel.
                ValueToEdit.SetIsItalic(isPrimaryValue, value, index);
                RaisePropertyChanged(nameof(ValueToEdit));
                SetRestoreButtonEvent?.Invoke(this, HasChanges);
            }
        }

        private bool _isShadow;
        public bool IsShadow
        {
            get => _isShadow;
            set
            {
                SetProperty(ref _isShadow, value);
                ValueToEdit.SetIsShadow(isPrimaryValue, value, index);
                RaisePropertyChanged(nameof(ValueToEdit));
                SetRestoreButtonEvent?.Invoke(this, HasChanges);
            }
        }

        /// <summary>
        /// Read from SettingsService on every get; no change notification is raised for it here.
        /// </summary>
        public bool HasPro => SettingsService.IsPro;

        private float _fontIndex;
        public float FontIndex
        {
            get => _fontIndex;
            set
            {
                SetProperty(ref _fontIndex, value);
                // Slider positions are 1-based and truncated, so 2.6 selects fonts[1]; the value
                // has to stay between 1 and ValueTo to index inside the list.
                ValueToEdit.SetFont(isPrimaryValue, fonts[(int)value - 1], index);
                RaisePropertyChanged(nameof(ValueToEdit));
                SetRestoreButtonEvent?.Invoke(this, HasChanges);
            }
        }

        private float _shadowSize;
        public float ShadowSize
        {
            get => _shadowSize;
            set
            {
                SetProperty(ref _shadowSize, value);
                // Shadow size, X and Y are handed to ValueToEdit as floats, unlike the font index,
                // which is first turned into a list position.
                ValueToEdit.SetShadowSize(isPrimaryValue, value, index);
                RaisePropertyChanged(nameof(ValueToEdit));
                SetRestoreButtonEvent?.Invoke(this, HasChanges);
            }
        }

        private float _shadowX;
        public float ShadowX
        {
            get => _shadowX;
            set
            {
                SetProperty(ref _shadowX, value);
                ValueToEdit.SetShadowX(isPrimaryValue, value, index);
                RaisePropertyChanged(nameof(ValueToEdit));
                SetRestoreButtonEvent?.Invoke(this, HasChanges);
            }
        }

        private float _shadowY;
        public float ShadowY
        {
            get => _shadowY;
            set
            {
                SetProperty(ref _shadowY, value);
                ValueToEdit.SetShadowY(isPrimaryValue, value, index);
                RaisePropertyChanged(nameof(ValueToEdit));
                SetRestoreButtonEvent?.Invoke(this, HasChanges);
            }
        }

        private Color _shadowColor;
        public Color ShadowColor
        {
            get => _shadowColor;
            set
            {
                SetProperty(ref _shadowColor, value);
                // Runs for colors coming from SpecificPrepare, RestoreData, the restore command
                // and the message handler alike, each time writing into ValueToEdit.
                ValueToEdit.SetShadowColor(isPrimaryValue, value, index);
                RaisePropertyChanged(nameof(ValueToEdit));
                SetRestoreButtonEvent?.Invoke(this, HasChanges);
            }
        }
    }
}
