/*
 * Edits one color of a ValueModel on a JSON-copied working copy, with ColorSelection choosing the
 * background, a text entry's color or a text shadow color. SpecificPrepare reads the selection,
 * the value and the optional IsPrimaryValue and Index keys from the JSON parameter, and
 * UpdateColor applies each picked color to the matching part of ValueToEdit. SaveCommand runs
 * ContinueCommand directly unless TryShowAd returns true. If there are changes, ContinueCommand
 * publishes a message whose type depends on ColorSelection, and it always closes the view.
 */
using System;
using BusinessNameGenerator.Model;
using MvvmCross.Commands;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Microsoft.Extensions.Logging;
using System.Drawing;

namespace BusinessNameGenerator.Core.ViewModels
{
    public class EditorColorViewModel : BaseEditorViewModel<string>
    {
        public EventHandler UpdateColorPickerViewSelectedColor { get; set; }
        public ColorSelection ColorSelection { get; set; }
        private Color selectedColor;
        /// <summary>
        /// Stays -1 when the parameter has no "Index" key; for Shadow, -1 means every entry of the
        /// chosen text list.
        /// </summary>
        public int Index { get; set; } = -1;
        /// <summary>
        /// False unless the parameter sets it; true selects PrimaryTextData, false
        /// SecondaryTextData.
        /// </summary>
        public bool IsPrimaryValue { get; set; }

        private IMvxCommand<ColorModel> _selectColorCommand;
        private IMvxCommand _saveCommand;
        private IMvxCommand _continueCommand;
        private MvxObservableCollection<ColorModel> _lastUsedColors;

        public EditorColorViewModel(ILoggerFactory logProvider, IMvxNavigationService navigationService)
            : base(logProvider, navigationService)
        {
        }

        public override void SpecificPrepare(string parameter)
        {
            JObject parsedData = JsonConvert.DeserializeObject<JObject>(parameter);
            ColorSelection = parsedData["ColorSelection"].ToObject<ColorSelection>();
            value = parsedData["Value"].ToObject<ValueModel>();
            // The JSON round-trip keeps edits off value until they are published, so RestoreData
            // can reset from it.
            ValueToEdit = JsonConvert.DeserializeObject<ValueModel>(JsonConvert.SerializeObject(value));
            LastUsedColors = new MvxObservableCollection<ColorModel>(EditorViewModel.LastUsedColors);

            if (parsedData.ContainsKey("IsPrimaryValue"))
            {
                IsPrimaryValue = parsedData["IsPrimaryValue"].ToObject<bool>();
            }

            if (parsedData.ContainsKey("Index"))
            {
                Index = parsedData["Index"].ToObject<int>();
            }
        }

        public override void RestoreData()
        {
            base.RestoreData();
            // Copying value again discards all edits, and the event lets the view move its picker
            // to the restored color.
            ValueToEdit = JsonConvert.DeserializeObject<ValueModel>(JsonConvert.SerializeObject(value));
            UpdateColorPickerViewSelectedColor?.Invoke(this, EventArgs.Empty);
        }

        public IMvxCommand<ColorModel> SelectColorCommand
        {
            get
            {
                _selectColorCommand = _selectColorCommand ?? new MvxCommand<ColorModel>(colorModel =>
                {
                    UpdateColor(colorModel.Color);
                    UpdateColorPickerViewSelectedColor?.Invoke(this, EventArgs.Empty);
                });
                return _selectColorCommand;
            }
        }

        public void UpdateColor(Color color)
        {
            // FromArgb(R, G, B) drops the incoming alpha and gives a fully opaque color;
            // selectedColor is only passed on in the Shadow message.
            selectedColor = Color.FromArgb(color.R, color.G, color.B);
            switch (ColorSelection)
            {
                case ColorSelection.Background:
                    // Picking a background color always makes the background solid, e.g. a
                    // gradient becomes a solid fill of the new color.
                    if (ValueToEdit.BackgroundType != BackgroundType.Solid)
                    {
                        ValueToEdit.BackgroundType = BackgroundType.Solid;
                    }

                    ValueToEdit.BackgroundColor = Color.FromArgb(color.R, color.G, color.B);
                    break;

                case ColorSelection.Text:
                    // The Text case indexes the list with Index directly, so it relies on the
                    // parameter having supplied one.
                    if (IsPrimaryValue)
                    {
                        ValueToEdit.PrimaryTextData[Index].Color = Color.FromArgb(color.R, color.G, color.B);
                    }
                    else
                    {
                        ValueToEdit.SecondaryTextData[Index].Color = Color.FromArgb(color.R, color.G, color.B);
                    }
                    break;

                case ColorSelection.Shadow:
                    if (IsPrimaryValue)
                    {
                        // With Index -1 every entry of the chosen list gets the shadow color;
                        // otherwise only the entry at Index does.
                        if (Index != -1)
                        {
                            ValueToEdit.PrimaryTextData[Index].ShadowColor = Color.FromArgb(color.R, color.G, color.B);
                        }
                        else
                        {
                            ValueToEdit.PrimaryTextData.ForEach(x => x.ShadowColor = Color.FromArgb(color.R, color.G, color.B));
                        }
                    }
                    else
                    {
                        if (Index != -1)
                        {
                            ValueToEdit.SecondaryTextData[Index].ShadowColor = Color.FromArgb(color.R, color.G, color.B);
                        }
                        else
                        {
                            ValueToEdit.SecondaryTextData.ForEach(x => x.ShadowColor = Color.FromArgb(color.R, color.G, color.B));
                        }
                    }
                    break;
            }
            RaisePropertyChanged(() => ValueToEdit);
            SetRestoreButtonEvent?.Invoke(this, HasChanges);
        }

        public IMvxCommand SaveCommand
        {
            get
            {
                _saveCommand = _saveCommand ?? new MvxCommand(() =>
                {
                    // When TryShowAd returns true, ContinueCommand is not run from here.
                    if (!TryShowAd())
                    {
                        ContinueCommand.Execute();
                    }
                });
                return _saveCommand;
            }
        }

        public IMvxCommand ContinueCommand
        {
            get
            {
                _continueCommand = _continueCommand ?? new MvxCommand(() =>
                {
                    if (HasChanges)
                    {
                        // UpdateBackgroundColorMessage is sent for Background and
                        // UpdateValueMessage for Text; Shadow sends UpdateStyleValueMessage, which
                        // also carries the opaque selectedColor and IsPrimaryValue.
                        switch (ColorSelection)
                        {
                            case ColorSelection.Background:
                                messenger.Publish(new UpdateBackgroundColorMessage(this, ValueToEdit));
                                break;

                            case ColorSelection.Text:
                                messenger.Publish(new UpdateValueMessage(this, ValueToEdit));
                                break;

                            case ColorSelection.Shadow:
                                messenger.Publish(new UpdateStyleValueMessage(this, ValueToEdit, selectedColor, IsPrimaryValue));
                                break;
                        }
                        ShowToast(LanguageKey.ChangesHaveBeenSaved, false);
                    }
                    // The loader is hidden and CloseViewEvent raised whether or not anything was
                    // published.
                    loaderService.HideLoading();
                    CloseViewEvent?.Invoke(this, EventArgs.Empty);
                });
                return _continueCommand;
            }
        }

        public MvxObservableCollection<ColorModel> LastUsedColors
        {
            get { return _lastUsedColors; }
            set { SetProperty(ref _lastUsedColors, value); }
        }
    }
}
