/*
 * Edits the text sizes, alignment and line spacing of a value on a working copy. SpecificPrepare
 * reads the value from a JSON parameter, keeps the original in value and puts a deep copy in
 * ValueToEdit. Each slider property writes into that copy and reports whether it now differs.
 * RestoreData rebuilds the copy from the original, and SaveCommand, after an optional ad,
 * publishes the copy only when it has changes.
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
using System.Linq;
using System.Runtime.CompilerServices;

namespace BusinessNameGenerator.Core.ViewModels
{
    public class EditorTextSizeViewModel : BaseEditorViewModel<string>
    {
        private IMvxCommand _saveCommand;
        private IMvxCommand _continueCommand;

        private float _primaryFontSize;
        private float _secondaryFontSize;
        private float _textAlignment;
        private float _lineSpacing;
        private bool _isSecondaryFontSizeVisible;

        public EditorTextSizeViewModel(Microsoft.Extensions.Logging.ILoggerFactory logProvider, IMvxNavigationService navigationService) : base(logProvider, navigationService)
        {
        }

        public override void SpecificPrepare(string parameter)
        {
            // The parameter must be JSON with a "Value" member holding a ValueModel.
            var json = JsonConvert.DeserializeObject<JObject>(parameter);
            value = json["Value"].ToObject<ValueModel>();
            // A serialize-deserialize round trip gives a copy sharing no objects with value, so
            // slider edits leave the original intact for comparison and for RestoreData.
            ValueToEdit = JsonConvert.DeserializeObject<ValueModel>(JsonConvert.SerializeObject(value));
            // The secondary slider shows only when secondary data exists and has at least one
            // entry.
            IsSecondaryFontSizeVisible = ValueToEdit.SecondaryTextData != null && ValueToEdit.SecondaryTextData.Any();
            // Backing fields are set directly so the setters, which write back into ValueToEdit
            // and raise the restore-button event, do not run during preparation.
            _primaryFontSize = ValueToEdit.PrimaryTextSize;
            _secondaryFontSize = ValueToEdit.SecondaryTextSize;
            // The alignment slider starts from the primary alignment only; its setter later writes
            // the same value to both.
            _textAlignment = ValueToEdit.PrimaryTextAlignment;
            _lineSpacing = ValueToEdit.LineSpacing;
        }

        public override void RestoreData()
        {
            base.RestoreData();

            // Unlike SpecificPrepare, the public setters are used here so bindings refresh and the
            // restore button state is sent again.
            ValueToEdit = JsonConvert.DeserializeObject<ValueModel>(JsonConvert.SerializeObject(value));
            IsSecondaryFontSizeVisible = ValueToEdit.SecondaryTextData != null && ValueToEdit.SecondaryTextData.Any();
            PrimaryFontSize = ValueToEdit.PrimaryTextSize;
            SecondaryFontSize = ValueToEdit.SecondaryTextSize;
            TextAlignment = ValueToEdit.PrimaryTextAlignment;
            LineSpacing = ValueToEdit.LineSpacing;
        }

        public IMvxCommand SaveCommand => _saveCommand ?? (_saveCommand =
            new MvxCommand(() =>
            {
                // When TryShowAd returns false the continue step runs at once; otherwise this
                // command does not run it.
                if (!TryShowAd())
                {
                    ContinueCommand.Execute();
                }
            }));

        public IMvxCommand ContinueCommand => _continueCommand ?? (_continueCommand =
            new MvxCommand(() =>
            {
                // Nothing is published when the copy matches the original, but the loader is still
                // hidden and the view still closed.
                if (HasChanges)
                {
                    messenger.Publish(new UpdateEditorValueMessage(this, ValueToEdit));
                    ShowToast(LanguageKey.editorIsComplete);
                }

                loaderService.HideLoading();
                CloseViewEvent?.Invoke(this, EventArgs.Empty);
            }));

        public float PrimaryFontSize
        {
            get => _primaryFontSize;
            set
            {
                // Each setter updates its slider field, mirrors the value into ValueToEdit, raises
                // a change for ValueToEdit so previews redraw, and tells the view whether restore
                // should be enabled.
                SetProperty(ref _primaryFontSize, value); ValueToEdit.PrimaryTextSize = value; RaisePropertyChanged(nameof(ValueToEdit)); SetRestoreButtonEvent?.Invoke(this, HasChanges);
            }
        }

        public float SecondaryFontSize
        {
            get => _secondaryFontSize;
            set { SetProperty(ref _secondaryFontSize, value); ValueToEdit.SecondaryTextSize = value; RaisePropertyChanged(nameof(ValueToEdit)); SetRestoreButtonEvent?.Invoke(this, HasChanges); }
        }

        public float TextAlignment
        {
            get => _textAlignment;
            set
            {
                SetProperty(ref _textAlignment, value);
                // The float slider value is truncated toward zero, so 2.7 becomes 2, and both
                // primary and secondary alignment receive it.
                ValueToEdit.PrimaryTextAlignment = (int)value;
                ValueToEdit.SecondaryTextAlignment = (int)value;
                RaisePropertyChanged(nameof(ValueToEdit));
                SetRestoreButtonEvent?.Invoke(this, HasChanges);
            }
        }

        public float LineSpacing
        {
            get => _lineSpacing;
            set
            {
                SetProperty(ref _lineSpacing, value);
                // Same truncation as alignment: a slider value of 1.9 is stored as 1.
                ValueToEdit.LineSpacing = (int)value;
                RaisePropertyChanged(nameof(ValueToEdit));
                SetRestoreButtonEvent?.Invoke(this, HasChanges);
            }
        }

        public bool IsSecondaryFontSizeVisible
        {
            get => _isSecondaryFontSizeVisible;
            set
            {
                SetProperty(ref _isSecondaryFontSizeVisible, value);
            }
        }
    }
}
