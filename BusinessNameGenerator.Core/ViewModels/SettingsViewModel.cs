/*
 * Builds the settings menu and acts on taps. Settings is built once, on its first read. It has an
 * appearance section (night mode, about, rate), a purchases section only if the user is not pro at
 * that moment, and a section with privacy policy and contact. SelectSettingCommand ignores any
 * item that is not a SettingButtonModel and switches on its ButtonAction. That opens the store,
 * the browser, an about popup or mail, or runs RemoveAds or RestorePurchase. Both purchase paths
 * stop when offline, keep a loader visible while they work, and return to MainViewModel when IsPro
 * ends up true.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using BusinessNameGenerator.Model;
using BusinessNameGenerator.Service;
using Microsoft.Extensions.Logging;
using MvvmCross.Commands;
using MvvmCross.Navigation;
using Color = System.Drawing.Color;

namespace BusinessNameGenerator.Core.ViewModels
{
    public class SettingsViewModel : BaseViewModel
    {
        public SettingsViewModel(ILoggerFactory logProvider, IMvxNavigationService navigationService) : base(logProvider, navigationService)
        {
        }

        private IMvxAsyncCommand<SettingModel> _selectSettingCommand;
        
        public IMvxAsyncCommand<SettingModel> SelectSettingCommand
        {
            get
            {
                // Created on the first read and cached.
                return _selectSettingCommand ?? (_selectSettingCommand = new MvxAsyncCommand<SettingModel>(async (menuItem) =>
                {
                    // Header models and any other non-button item do nothing and are not logged.
                    if (menuItem is SettingButtonModel settingModel)
                    {
                        LogTrace(settingModel.ButtonAction.ToString());
                        
                        // ButtonAction.NightMode has no case here. That entry works through the
                        // two callbacks given to its model, which set IsNightMode.
                        switch (settingModel.ButtonAction)
                        {
                            case ButtonAction.RateApp:
                                helperService.ShowMarket();
                                break;
                            case ButtonAction.PrivacyPolicy:
                                await NavigationService.Navigate<BrowserViewModel>();
                                break;
                            case ButtonAction.About:
                                // Popup titled with the app name. Its body is a line break
                                // followed by the version label and VersionName, with a single OK
                                // button whose callback does nothing.
                                ShowPopup(GetTranslation(LanguageKey.AppName), $"\r\n{GetTranslation(LanguageKey.Version)} {helperService.VersionName}", GetTranslation(LanguageKey.Ok), () => { }, null, null, true);
                                break;
                            case ButtonAction.Contact:
                                // Passes a fixed recipient and subject to SendMail.
                                helperService.SendMail("support@mail.example", "GOOD BRAND");
                                break;
                            case ButtonAction.RestorePurchase:
                                await RestorePurchase();
                                break;
                            case ButtonAction.RemoveAds:
                                await RemoveAds();
                                break;
                        }
                    }
                }));
            }
        }

        private async Task RemoveAds()
        {
            // When offline, shows a toast and returns before the loader appears or billing is
            // called.
            if (!helperService.IsConnected)
            {
                ShowToast(GetTranslation(LanguageKey.NoNetwork), false);
                return;
            }
            
            // The loader is disposed when the using block ends, including on the early returns
            // inside it.
            using (loaderService.Loading(GetTranslation(LanguageKey.Purchasing)))
            {
                var result = await billingService.PurchasePro();
                switch (result)
                {
                    // Returns straight away, so the IsPro navigation check at the end of the block
                    // is not reached on this path.
                    case PurchaseResult.Purchased:
                        Log.LogDebug(TAG, "Purchased");
                        SettingsService.IsPro = true;
                        ShowToast(LanguageKey.ProPurchased, true);
                        return;
                    case PurchaseResult.UserCancelled:
                        ShowToast(LanguageKey.CanceledPurchase, true);
                        break;
                    case PurchaseResult.AlreadyOwned:
                        ShowToast(LanguageKey.AlreadyPurchased, true);
                        break;
                    case PurchaseResult.ItemUnavailable:
                        ShowToast(LanguageKey.ItemNotFound, true);
                        break;
                    case PurchaseResult.BillingUnavailable:
                        ShowToast(LanguageKey.BillingUnavailable, true);
                        break;
                    case PurchaseResult.DeveloperError:
                        ShowToast(LanguageKey.DeveloperError, true);
                        break;
                    case PurchaseResult.ServiceUnavailable:
                        ShowToast(LanguageKey.ServiceUnavailable, true);
                        break;
                    // Falls back to RestorePurchase. That method repeats the connectivity check,
                    // shows its own loader inside this one, and does its own navigation. The
                    // return skips the check below.
                    case PurchaseResult.GeneralError:
                        await RestorePurchase();
                        return;
                    case PurchaseResult.UnexpectedError:
                        ShowToast(LanguageKey.UnexpectedError, true);
                        break;
                }

                // Reached only after a break. Those cases leave IsPro unchanged, so this navigates
                // only if IsPro was already true.
                if (SettingsService.IsPro)
                {
                    await NavigationService.Navigate<MainViewModel>(Constants.ClearBackStackBundle);
                }
            }
        }

        private async Task RestorePurchase()
        {
            if (!helperService.IsConnected)
            {
                ShowToast(GetTranslation(LanguageKey.NoNetwork), false);
                return;
            }
            
            using (loaderService.Loading(GetTranslation(LanguageKey.CheckingPurchases)))
            {
                // Stored only when non-empty, so an empty result never overwrites a list saved
                // earlier.
                var refundedOrders = await GetRefundedOrders();
            
                if (refundedOrders.Any())
                {
                    SettingsService.RefundedOrders = refundedOrders;
                }
            
                // Overwrites IsPro with the billing answer, so a restore can also turn it false.
                SettingsService.IsPro = await billingService.CheckIsProPurchased();
            
                // The message is chosen from the value just stored.
                ShowToast(GetTranslation(SettingsService.IsPro ? LanguageKey.YouAreUsingPro : LanguageKey.ProNotFound), false);
                
                if (SettingsService.IsPro)
                {
                    await NavigationService.Navigate<MainViewModel>(Constants.ClearBackStackBundle);
                }
            }
        }


        private List<SettingModel> _settings;

        /// <summary>
        /// Built on the first read and then cached. The purchases section reflects IsPro at that
        /// moment and is not rebuilt if IsPro changes later on this instance.
        /// </summary>
        public List<SettingModel> Settings
        {
            get
            {
                if (_settings == null)
                {
                    // The night-mode entry starts from the stored setting. Its two callbacks
                    // switch IsNightMode on and off.
                    _settings = new List<SettingModel>
                    {
                        new SettingHeaderModel(GetTranslation(LanguageKey.AppearanceSetting)),
                        new SettingButtonModel("ic_moon", GetTranslation(LanguageKey.NightMode), ButtonAction.NightMode, SettingsService.IsNightMode, () => IsNightMode = true, () => IsNightMode = false),
                        
                        new SettingButtonModel("ic_info", GetTranslation(LanguageKey.About), ButtonAction.About),
                        new SettingButtonModel("ic_star", GetTranslation(LanguageKey.Rate),ButtonAction.RateApp)
                    };

                    // Restore and remove-ads entries are offered only to non-pro users.
                    if (!SettingsService.IsPro)
                    {
                        _settings.AddRange(new List<SettingModel>
                        {
                            new SettingHeaderModel(GetTranslation(LanguageKey.Purchases)),
                            new SettingButtonModel("ic_restore", GetTranslation(LanguageKey.RestorePurchases), ButtonAction.RestorePurchase),
                            new SettingButtonModel("ic_remove_ads", GetTranslation(LanguageKey.RemoveAds), ButtonAction.RemoveAds)
                        });
                    }
                    
                    
                    _settings.AddRange(new List<SettingModel>
                    {
                        new SettingHeaderModel(GetTranslation(LanguageKey.Other)),
                        new SettingButtonModel("ic_privacy", GetTranslation(LanguageKey.PrivacyPolicy), ButtonAction.PrivacyPolicy),
                        new SettingButtonModel("ic_mail", GetTranslation(LanguageKey.Contact), ButtonAction.Contact),
                    });
                }

                return _settings;
            }
        }

        /// <summary>
        /// Reads and writes SettingsService directly, with no backing field.
        /// </summary>
        public bool IsNightMode
        {
            get => SettingsService.IsNightMode;
            set
            {
                SettingsService.IsNightMode = value;
                // A setter cannot await, so navigation to MainViewModel is started and not waited
                // for.
                NavigationService.Navigate<MainViewModel>(Constants.ClearBackStackBundle);
            }
        }
    }
}
