/*
 * Base class for editor screens that keeps two copies of a value. The protected value holds the
 * value as loaded, and ValueToEdit holds it as changed. HasChanges compares the JSON of both, so
 * any field difference counts. RestoreData tells the view through SetRestoreButtonEvent that
 * nothing is left to restore.
 */
using BusinessNameGenerator.Core.Localization;
using BusinessNameGenerator.Model;
using BusinessNameGenerator.Service;
using Microsoft.Extensions.Logging;
using MvvmCross.Commands;
using MvvmCross.Navigation;
using Newtonsoft.Json;
using System;

namespace BusinessNameGenerator.Core.ViewModels
{
    public abstract class BaseEditorViewModel<TParameter> : BaseViewModel<TParameter>
    where TParameter : class
    {
        public EventHandler<bool> SetRestoreButtonEvent { get; set; }
        protected ValueModel value;
        public bool HasChanges => JsonConvert.SerializeObject(value) != JsonConvert.SerializeObject(ValueToEdit);

        public BaseEditorViewModel(ILoggerFactory logProvider, IMvxNavigationService navigationService) : base(logProvider, navigationService) { }

        private ValueModel _valueToEdit;
        public ValueModel ValueToEdit
        {
            get => _valueToEdit;
            set => SetProperty(ref _valueToEdit, value);
        }

        public virtual void RestoreData()
        {
            SetRestoreButtonEvent?.Invoke(this, false);
        }

        public void ShowInfoPopup()
        {
            // Ok closes the editor without saving anything, and the second button only dismisses
            // the popup.
            ShowPopup(LanguageKey.Attention, LanguageKey.InfoPopupContent, LanguageKey.Ok, new Action(async () =>
            {
                await NavigationService.Close(this);
            }), LanguageKey.CancelPopupButton, () => { });
        }
    }
}
