/*
 * Edits the colors and direction of a gradient background on a working copy of the ValueModel
 * passed in as JSON, and publishes that copy back only if it differs from its starting state.
 * SpecificPrepare stores the incoming value, and InitData, run on view creation and on restore,
 * rebuilds ValueToEdit, Colors, the snapshot behind HasChanges and Direction from it. Picker
 * editing works in two steps: adding or selecting sets Index and opens the picker, then
 * ConfirmColorCommand writes SelectedColor into Colors[Index] or HideColorPickerCommand discards
 * the edit. After each change, Colors is copied into ValueToEdit.BackgroundColors, then a property
 * change and SetRestoreButtonEvent carrying HasChanges are raised.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BusinessNameGenerator.Model;
using MvvmCross.Commands;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Microsoft.Extensions.Logging;

namespace BusinessNameGenerator.Core.ViewModels
{
    public class EditorColorGradientViewModel : BaseEditorViewModel<string>
    {
        public EventHandler UpdateColorPickerViewSelectedColor { get; set; }
        public EventHandler SetColorPickerViewSelectedColor { get; set; }
        public EventHandler RefreshAdapterEvent { get; set; }

        private bool isAddColor;
        private ValueModel initialValue;
        public MvxObservableCollection<ColorModel> Colors { get; set; }
        public int Index { get; set; }
        public System.Drawing.Color SelectedColor { get; set; }

        private IMvxCommand<ColorModel> _selectLastUsedColorCommand;
        private IMvxCommand _addColorCommand;
        private IMvxCommand<ColorModel> _selectColorCommand;
        private IMvxCommand<ColorModel> _deleteColorCommand;
        private IMvxAsyncCommand _saveCommand;
        private IMvxCommand _hideColorPickerCommand;
        private IMvxCommand _confirmColorCommand;
        private MvxObservableCollection<ColorModel> _lastUsedColors;
        private bool _isColorPickerVisible;
        private float _direction;

        /// <summary>
        /// Compares the JSON text of the snapshot and the working copy, so any serialized
        /// difference counts, and undoing an edit by hand makes it false again.
        /// </summary>
        public bool HasChanges
        {
            get
            {
                return JsonConvert.SerializeObject(initialValue) != JsonConvert.SerializeObject(ValueToEdit);
            }
        }

        public EditorColorGradientViewModel(ILoggerFactory logProvider, IMvxNavigationService navigationService)
            : base(logProvider, navigationService)
        {
        }

        public override void SpecificPrepare(string parameter)
        {
            // The parameter must be a JSON object with a "Value" key; only that key is read here,
            // and the working copy is built later in InitData.
            JObject parsedData = JsonConvert.DeserializeObject<JObject>(parameter);
            value = parsedData["Value"].ToObject<ValueModel>();
        }

        public override void ViewCreated()
        {
            base.ViewCreated();
            InitData();
        }

        public override void RestoreData()
        {
            base.RestoreData();
            InitData();
        }

        /// <summary>
        /// Positions refer to Colors; the whole list is copied back afterwards so BackgroundColors
        /// follows the new order.
        /// </summary>
        public void MoveColor(int from, int to)
        {
            Colors.Move(from, to);
            ValueToEdit.BackgroundColors = Colors.Select(x => x.Color).ToList();
            RaisePropertyChanged(() => ValueToEdit);
            SetRestoreButtonEvent?.Invoke(this, HasChanges);
        }

        private void InitData()
        {
            // The JSON round-trip gives ValueToEdit its own copy, so edits never reach value and
            // RestoreData can rebuild from it.
            ValueToEdit = JsonConvert.DeserializeObject<ValueModel>(JsonConvert.SerializeObject(value));
            LastUsedColors = new MvxObservableCollection<ColorModel>(EditorViewModel.LastUsedColors);

            // A non-gradient background becomes a two-stop gradient of its own color, e.g. a red
            // background becomes [red, red], which meets the two-color minimum kept by
            // DeleteColorCommand.
            if (ValueToEdit.BackgroundType != BackgroundType.Gradient)
            {
                ValueToEdit.BackgroundType = BackgroundType.Gradient;
                ValueToEdit.BackgroundColors = new List<System.Drawing.Color>(){ValueToEdit.BackgroundColor, ValueToEdit.BackgroundColor};
                RaisePropertyChanged(() => ValueToEdit);
            }

            // The snapshot is taken after the conversion, so switching to a gradient alone doesn't
            // make HasChanges true.
            initialValue = JsonConvert.DeserializeObject<ValueModel>(JsonConvert.SerializeObject(ValueToEdit));

            Colors = new MvxObservableCollection<ColorModel>(ValueToEdit.BackgroundColors.Select(x => new ColorModel(x)));
            RefreshAdapterEvent?.Invoke(this, EventArgs.Empty);

            // Direction is the stored GradientDirection plus one and its setter subtracts one
            // again, so a stored 2 shows as 3 and writes back as 2.
            Direction = ValueToEdit.GradientDirection + 1;
            // Last() needs at least one entry in BackgroundColors; the picker starts on the last
            // stop.
            SelectedColor = Colors.Last().Color;
        }

        public IMvxCommand<ColorModel> SelectLastUsedColorCommand
        {
            get
            {
                // Only the picker color changes here; Colors and ValueToEdit stay as they are
                // until ConfirmColorCommand.
                _selectLastUsedColorCommand = _selectLastUsedColorCommand ?? new MvxCommand<ColorModel>(colorModel =>
                {
                    SelectedColor = colorModel.Color;
                    SetColorPickerViewSelectedColor?.Invoke(this, EventArgs.Empty);
                });
                return _selectLastUsedColorCommand;
            }
        }

        public IMvxCommand AddColorCommand
        {
            get
            {
                // The new stop is appended to Colors only, and isAddColor marks it as pending so
                // HideColorPickerCommand can drop it; ValueToEdit is not updated until
                // ConfirmColorCommand.
                _addColorCommand = _addColorCommand ?? new MvxCommand(() =>
                {
                    Colors.Add(new ColorModel(SelectedColor));
                    Index = Colors.Count - 1;
                    isAddColor = true;
                    IsColorPickerVisible = true;
                });
                return _addColorCommand;
            }
        }

        public IMvxCommand<ColorModel> SelectColorCommand
        {
            get
            {
                _selectColorCommand = _selectColorCommand ?? new MvxCommand<ColorModel>(model =>
                {
                    // SelectedColor is not set here; the event asks the view to update the picker
                    // for the stop at Index, which ConfirmColorCommand later overwrites.
                    Index = Colors.IndexOf(model);
                    UpdateColorPickerViewSelectedColor?.Invoke(this, EventArgs.Empty);
                    IsColorPickerVisible = true;
                });
                return _selectColorCommand;
            }
        }

        public IMvxCommand<ColorModel> DeleteColorCommand
        {
            get
            {
                _deleteColorCommand = _deleteColorCommand ?? new MvxCommand<ColorModel>(model =>
                {
                    // With two or fewer stops the delete is refused with a toast, so the gradient
                    // keeps at least two; e.g. three stops become two, but two stay two.
                    if (Colors.Count < 3)
                    {
                        ShowToast(LanguageKey.AtLeastTwoColorsForGradientDisplaying, false);
                        return;
                    }
                    Colors.Remove(model);
                    ValueToEdit.BackgroundColors = Colors.Select(x => x.Color).ToList();
                    RaisePropertyChanged(() => ValueToEdit);
                    SetRestoreButtonEvent?.Invoke(this, HasChanges);
                });
                return _deleteColorCommand;
            }
        }

        public IMvxAsyncCommand SaveCommand
        {
            get
            {
                _saveCommand = _saveCommand ?? new MvxAsyncCommand(async () =>
                {
                    // The message is sent only when the working copy differs from the snapshot;
                    // the view closes either way.
                    if (HasChanges)
                    {
                        messenger.Publish(new UpdateEditorValueMessage(this, ValueToEdit));
                        ShowToast(LanguageKey.ChangesHaveBeenSaved, false);
                    }
                    await NavigationService.Close(this);
                });
                return _saveCommand;
            }
        }

        public IMvxCommand HideColorPickerCommand
        {
            get
            {
                _hideColorPickerCommand = _hideColorPickerCommand ?? new MvxCommand(() =>
                {
                    // Cancelling after AddColorCommand removes the last stop in Colors, where that
                    // command appended the pending one.
                    if (isAddColor)
                    {
                        Colors.Remove(Colors.Last());
                        isAddColor = false;
                    }
                    IsColorPickerVisible = false;
                });
                return _hideColorPickerCommand;
            }
        }

        public IMvxCommand ConfirmColorCommand
        {
            get
            {
                _confirmColorCommand = _confirmColorCommand ?? new MvxCommand(() =>
                {
                    // Confirming keeps a pending stop and writes SelectedColor at Index, which
                    // covers both a new and an existing stop, then syncs ValueToEdit.
                    isAddColor = false;
                    Colors[Index].SetColor(SelectedColor);
                    RefreshAdapterEvent?.Invoke(this, EventArgs.Empty);
                    ValueToEdit.BackgroundColors = Colors.Select(x => x.Color).ToList();
                    RaisePropertyChanged(() => ValueToEdit);

                    SetRestoreButtonEvent?.Invoke(this, HasChanges);
                    IsColorPickerVisible = false;
                });
                return _confirmColorCommand;
            }
        }

        public MvxObservableCollection<ColorModel> LastUsedColors
        {
            get { return _lastUsedColors; }
            set { SetProperty(ref _lastUsedColors, value); }
        }

        public bool IsColorPickerVisible
        {
            get { return _isColorPickerVisible; }
            set { SetProperty(ref _isColorPickerVisible, value); }
        }

        public float Direction
        {
            get { return _direction; }
            set 
            { 
                SetProperty(ref _direction, value);
                // The cast truncates, e.g. a Direction of 3.7 stores GradientDirection 2.
                ValueToEdit.GradientDirection = (int)value - 1;
                RaisePropertyChanged(() => ValueToEdit);
                SetRestoreButtonEvent?.Invoke(this, HasChanges);
            }
        }
    }
}
