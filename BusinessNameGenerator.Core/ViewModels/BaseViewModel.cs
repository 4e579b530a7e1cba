/*
 * Base view models that resolve popup, helper, dialog, billing and messenger services from the
 * container when they are built. They wrap these services in helpers for toasts, snackbars,
 * popups, logging, translated text and interstitial ads. Texts are looked up by the name of a
 * LanguageKey through the text provider registered in App. The generic subclass adds a navigation
 * parameter, calls SpecificPrepare only when a non-null one arrives, and writes it as JSON into
 * the saved-state bundle.
 */
using Acr.UserDialogs;
using BusinessNameGenerator.Core.Localization;
using BusinessNameGenerator.Model;
using BusinessNameGenerator.Service;
using Microsoft.Extensions.Logging;
using MvvmCross;
using MvvmCross.Localization;
using MvvmCross.Navigation;
using MvvmCross.Plugin.Messenger;
using MvvmCross.ViewModels;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Net.Http;
using System.Threading.Tasks;

namespace BusinessNameGenerator.Core.ViewModels
{
    public abstract class BaseViewModel : MvxNavigationViewModel
    {
        public IMvxLanguageBinder TextSource => new MvxLanguageBinder(null, null);
        private readonly IMvxTextProvider _textProvider;
        public readonly ILogger logger;
        public readonly IPopupService popupService;
        public readonly IHelperService helperService;
        public readonly IUserDialogs loaderService;
        public readonly IBillingService billingService;
        public readonly IMvxMessenger messenger;

        public EventHandler ShowAdEvent { get; set; }
        public EventHandler HideKeyboardEvent { get; set; }
        public EventHandler CloseViewEvent { get; set; }

        /// <summary>
        /// Uses the runtime type name, so each subclass logs under its own name.
        /// </summary>
        public string TAG => GetType().Name;

        public BaseViewModel(ILoggerFactory logProvider, IMvxNavigationService navigationService) : base(logProvider, navigationService)
        {
            _textProvider = Mvx.IoCProvider.Resolve<IMvxTextProvider>();
            popupService = Mvx.IoCProvider.Resolve<IPopupService>();
            helperService = Mvx.IoCProvider.Resolve<IHelperService>();
            loaderService = Mvx.IoCProvider.Resolve<IUserDialogs>();
            billingService = Mvx.IoCProvider.Resolve<IBillingService>();
            messenger = Mvx.IoCProvider.Resolve<IMvxMessenger>();
            // The logger category is the concrete subclass name, not BaseViewModel.
            logger = logProvider.CreateLogger(GetType().Name);
        }

        public void ShowToast(LanguageKey key, bool isLongToast = false)
        {
            popupService.ShowToast(GetTranslation(key), isLongToast);
        }

        public void ShowToast(string message, bool isLongToast = false)
        {
            popupService.ShowToast(message, isLongToast);
        }

        public void ShowSnackbar(object view, string message, int duration, string actionKey = null, Action action = null, Color? textColor = default, Color? backgroundColor = default)
        {
            popupService.ShowSnackBar(view, message, duration, actionKey, action, textColor, backgroundColor);
        }

        public void ShowPopup(string title, string content, string firstButtonText, Action firstButtonAction, string secondButtonText = null, Action secondButtonAction = null, bool isCancelable = true)
        {
            popupService.ShowPopup(title, content, firstButtonText, firstButtonAction, secondButtonText, secondButtonAction, isCancelable);
        }

        public void ShowPopup(LanguageKey title, LanguageKey content, LanguageKey firstButtonText, Action firstButtonAction, LanguageKey? secondButtonText = null, Action secondButtonAction = null, bool isCancelable = true)
        {
            // A missing second button key becomes an empty string here, while the string overload
            // passes null on.
            popupService.ShowPopup(GetTranslation(title), GetTranslation(content), GetTranslation(firstButtonText), firstButtonAction, secondButtonText.HasValue ? GetTranslation(secondButtonText.Value) : "", secondButtonAction, isCancelable);
        }

        public void LogTrace(string value)
        {
            logger.LogTrace(value);
        }

        public void LogError(Exception exception)
        {
            logger.LogError(exception, "");
        }

        /// <summary>
        /// Looks up the enum member name with empty namespace and type keys. A failed lookup is
        /// logged and yields an empty string, so callers never see the exception.
        /// </summary>
        public string GetTranslation(LanguageKey key)
        {
            try
            {
                return _textProvider.GetText(string.Empty, string.Empty, key.ToString());
            }
            catch (Exception ex)
            {
                LogError(ex);
                return string.Empty;
            }
        }

        public void CopyName(string name)
        {
            // The toast appears only when the helper reports that the copy succeeded.
            if (helperService.CopyText(name))
            {
                popupService.ShowToast($"{GetTranslation(LanguageKey.Name)} '{name}' {GetTranslation(LanguageKey.Copy)}");
            }
        }

        /// <summary>
        /// Shows a non-cancelable popup only while offline. Its Retry button checks again and
        /// reopens the same popup while still offline, so the user cannot leave it until a
        /// connection is seen.
        /// </summary>
        public void ShowConnectionErrorPopup()
        {
            if (helperService.IsConnected)
            {
                return;
            }

            popupService.ShowPopup(
                GetTranslation(LanguageKey.ConnectionError),
                GetTranslation(LanguageKey.MobileDataPopup),
                GetTranslation(LanguageKey.Retry),
                new Action(
                    () =>
                    {
                        if (!helperService.IsConnected)
                        {
                            ShowConnectionErrorPopup();
                        }
                    }
                ),
                null,
                null,
                false);
        }

        /// <summary>
        /// Free users get an interstitial at most every four minutes, so with the last one shown at
        /// 12:00 UTC the next is allowed from 12:04. When an ad is due, it shows a loader, raises
        /// ShowAdEvent and returns true so the caller skips its own follow-up. The display date is
        /// not updated here.
        /// </summary>
        protected bool TryShowAd()
        {
            if (!SettingsService.IsPro)
            {
                if (SettingsService.LastInterstitialDisplayDate.AddMinutes(4) <= DateTime.UtcNow)
                {
                    loaderService.ShowLoading(GetTranslation(LanguageKey.AdLoading));
                    ShowAdEvent?.Invoke(this, new EventArgs());

                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Downloads a JSON list of refunded order strings. Any network or parse error is logged
        /// and gives an empty list, so callers cannot tell a failure from no refunds.
        /// </summary>
        protected async Task<List<string>> GetRefundedOrders()
        {
            try
            {
                using (HttpClient client = new HttpClient())
                {
                    string refundedOrdersJson = await client.GetStringAsync("https://storage.example/refunded.json");
                    return Newtonsoft.Json.JsonConvert.DeserializeObject<List<string>>(refundedOrdersJson);
                }
            }
            catch (Exception ex)
            {
                Log.LogError(TAG, ex.Message);
                return new List<string>();
            }
        }

        private bool _isNoResults;
        public bool IsNoResults
        {
            get => _isNoResults;
            set => SetProperty(ref _isNoResults, value);
        }
    }

    public abstract class BaseViewModel<TParameter> : BaseViewModel, IMvxViewModel<TParameter> where TParameter : class
    {
        protected BaseViewModel(ILoggerFactory logProvider, IMvxNavigationService navigationService) : base(logProvider, navigationService) { }

        private TParameter _parameter;
        public TParameter Parameter
        {
            get => _parameter;
            set
            {
                _parameter = value;
                RaisePropertyChanged(() => Parameter);
            }
        }
        /// <summary>
        /// A null parameter leaves Parameter unchanged and skips SpecificPrepare, so
        /// SpecificPrepare always receives a non-null argument.
        /// </summary>
        public void Prepare(TParameter parameter = null)
        {
            if (parameter != null)
            {
                Parameter = parameter;
                SpecificPrepare(parameter);
            }
        }

        /// <summary>
        /// Hook for subclasses to unpack the parameter; Parameter is already set when it runs.
        /// </summary>
        public virtual void SpecificPrepare(TParameter parameter)
        {
        }

        /// <summary>
        /// Adds the concrete type name and the parameter as JSON to the base state; nothing extra
        /// is written while Parameter is null.
        /// </summary>
        protected override void SaveStateToBundle(IMvxBundle bundle)
        {
            base.SaveStateToBundle(bundle);

            if (Parameter != null)
            {
                bundle.Data["ViewModelType"] = GetType().ToString();
                bundle.Data["Parameter"] = JsonConvert.SerializeObject(Parameter);
            }
        }

        /// <summary>
        /// Runs an async task from synchronous code. Task.Yield lets the caller continue before the
        /// task starts, and any exception is logged instead of escaping the async void method.
        /// </summary>
        protected async void RunAsyncTaskInVoid(Func<Task> myTask)
        {
            try
            {
                await Task.Yield();
                await myTask.Invoke();
            }
            catch (Exception ex)
            {
                Log.LogError(ex, ex.Message);
            }
        }
    }
}
