/*
 * Row models for a settings list. Headers and buttons share one base type so a single list can
 * hold both. A switch button runs its check or uncheck callback on a pool thread each time
 * IsChecked changes, and it ignores new changes until that callback has returned.
 */
using System;
using System.Threading.Tasks;

namespace BusinessNameGenerator.Model
{
    public class SettingModel : MvvmCross.ViewModels.MvxViewModel
    {
    }

    public class SettingButtonModel : SettingModel
    {
        public string Icon { get; set; }
        public string Title { get; set; }

        /// <summary>
        /// True only when built with the switch constructor.
        /// </summary>
        public bool IsSwitch { get; set; }

        /// <summary>
        /// Set while a callback runs. Any IsChecked assignment made during that time is dropped
        /// without changing the value.
        /// </summary>
        private bool isActionLock = false;

        private bool _isChecked;
        public bool IsChecked
        {
            get => _isChecked;
            // The value is stored and notified first, then the matching callback runs through
            // Task.Run, so this setter returns before the callback finishes. CheckAction and
            // UncheckAction must be set for any button whose IsChecked changes, because Invoke is
            // called on them directly.
            set
            {
                if (isActionLock)
                {
                    return;
                }

                isActionLock = true;
                SetProperty(ref _isChecked, value);
                Task.Run(() =>
                {
                    if (value)
                    {
                        CheckAction.Invoke();
                    }
                    else
                    {
                        UncheckAction.Invoke();
                    }
                    isActionLock = false;
                });
            }
        }

        public Action CheckAction { get; set; }
        public Action UncheckAction { get; set; }

        public ButtonAction ButtonAction { get; set; }

        /// <summary>
        /// Plain button with no switch and no callbacks.
        /// </summary>
        public SettingButtonModel(string icon, string title, ButtonAction buttonAction)
        {
            Icon = icon;
            Title = title;
            ButtonAction = buttonAction;
        }

        public SettingButtonModel(string icon, string title, ButtonAction buttonAction, bool isChecked, Action checkedAction, Action uncheckedAction)
        {
            Icon = icon;
            Title = title;
            ButtonAction = buttonAction;
            // Writes the field directly, so the initial state neither triggers a callback nor
            // raises a notification.
            _isChecked = isChecked;
            CheckAction = checkedAction;
            UncheckAction = uncheckedAction;
            IsSwitch = true;
        }
    }

    public class SettingHeaderModel : SettingModel
    {
        public string Title { get; set; }
        public SettingHeaderModel(string title)
        {
            Title = title;
        }
    }
}
