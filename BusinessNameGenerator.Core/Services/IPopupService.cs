/*
 * Declares dialogs and toasts, including check-box and radio-group pickers that take a list of
 * models plus save and cancel callbacks.
 */
using BusinessNameGenerator.Core.Models;
using System;
using System.Collections.Generic;

namespace BusinessNameGenerator.Core.Services
{
    public interface IPopupService
    {
        /// <summary>
        /// The second button's text and action default to null, and isCancelable defaults to true.
        /// </summary>
        void ShowPopup(string title, string content, string firstButtonText, Action firstButtonAction, string secondButtonText = null, Action secondButtonAction = null, bool isCancelable = true);
        void ShowToast(string message, bool isLongToastLength = false);
        void ShowCheckBoxPopup(string title, List<CheckBoxModel> items, Action actionSave, Action actionCancel);
        void ShowRadioGroupPopup(string title, List<RadioModel> items, Action actionSave, Action actionCancel);
    }
}
