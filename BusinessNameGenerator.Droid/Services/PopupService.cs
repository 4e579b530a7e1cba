using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;
using BusinessNameGenerator.Model;
using BusinessNameGenerator.Service;
using Google.Android.Material.Snackbar;
using Microsoft.Maui.ApplicationModel;
using MvvmCross;
using MvvmCross.Localization;
using System.Drawing;

namespace BusinessNameGenerator.Droid.Services
{
    /// <summary>
    /// Popups, toasts and snackbars on the current screen.
    /// </summary>
    public class PopupService : IPopupService
    {
        private static Context Context => Platform.CurrentActivity ?? Application.Context;

        /// <summary>
        /// Looks the text up by the enum member's name, with empty namespace and type keys. The
        /// text provider is resolved again on every call.
        /// </summary>
        private static string Text(LanguageKey key) => Mvx.IoCProvider.Resolve<IMvxTextProvider>().GetText(string.Empty, string.Empty, key.ToString());

        public void ShowPopup(string title, string content, string firstButtonText, Action firstButtonAction, string secondButtonText = null, Action secondButtonAction = null, bool isCancelable = true)
        {
            var builder = new AlertDialog.Builder(Context)
                .SetTitle(title)
                .SetMessage(content)
                .SetCancelable(isCancelable)
                .SetPositiveButton(firstButtonText, (s, e) => firstButtonAction?.Invoke());
            // The second button is added only when its text is non-empty. A secondButtonAction
            // without text is never reachable.
            if (!string.IsNullOrEmpty(secondButtonText))
            {
                builder.SetNegativeButton(secondButtonText, (s, e) => secondButtonAction?.Invoke());
            }
            builder.Show();
        }

        public void ShowToast(string message, bool isLongToastLength = false)
        {
            Toast.MakeText(Context, message, isLongToastLength ? ToastLength.Long : ToastLength.Short).Show();
        }

        public void ShowSnackBar(object view, string message, int duration, string actionText = "", Action action = null, Color? textColor = null, Color? backgroundColor = null)
        {
            // Any argument that is not an Android View, including null, falls back to the current
            // activity's decor view. duration is passed to Snackbar unchanged.
            var snackbar = Snackbar.Make(view as View ?? Platform.CurrentActivity.Window.DecorView, message, duration);
            if (action != null)
            {
                // The action button appears only when action is non-null. actionText alone adds
                // nothing.
                snackbar.SetAction(actionText, v => action());
            }
            snackbar.Show();
        }

        public void ShowCheckBoxPopup(string title, List<CheckBoxModel> items, Action actionSave, Action actionCancel)
        {
            // Ticking a box writes IsChecked straight into the items, so the list is already
            // changed even when Cancel is pressed. e.Which indexes items in list order.
            new AlertDialog.Builder(Context)
                .SetTitle(title)
                .SetMultiChoiceItems(items.Select(x => x.Name).ToArray(), items.Select(x => x.IsChecked).ToArray(), (s, e) => items[e.Which].IsChecked = e.IsChecked)
                .SetPositiveButton(Text(LanguageKey.Ok), (s, e) => actionSave?.Invoke())
                .SetNegativeButton(Text(LanguageKey.Cancel), (s, e) => actionCancel?.Invoke())
                .Show();
        }

        public void ShowRadioGroupPopup(string title, List<RadioModel> items, Action actionSave, Action actionCancel)
        {
            // FindIndex gives -1 when nothing is selected, and the dialog then opens with no
            // choice marked. Each tap sets IsSelected on every item at once, before Ok or Cancel.
            new AlertDialog.Builder(Context)
                .SetTitle(title)
                .SetSingleChoiceItems(items.Select(x => x.Name).ToArray(), items.FindIndex(x => x.IsSelected), (s, e) => items.ForEach(x => x.IsSelected = items.IndexOf(x) == e.Which))
                .SetPositiveButton(Text(LanguageKey.Ok), (s, e) => actionSave?.Invoke())
                .SetNegativeButton(Text(LanguageKey.Cancel), (s, e) => actionCancel?.Invoke())
                .Show();
        }
    }
}
