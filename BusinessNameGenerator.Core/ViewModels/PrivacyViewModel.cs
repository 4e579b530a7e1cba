/*
 * Handles the first-run privacy step: it blocks the user until the privacy policy is confirmed,
 * then fills the favorite repository and opens the main screen. ContinueCommand first checks
 * IsPrivacyPolicyConfirmed. It then turns any favorites still kept as a JSON string in
 * SettingsService.Favorite into repository entries, each with generated colors and a random font,
 * and clears that string. Next it adds two fixed sample favorites, sets
 * SettingsService.IsPrivacyConfirmed and navigates to MainViewModel. ShowPrivacyPolicyCommand only
 * logs and opens BrowserViewModel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BusinessNameGenerator.DataAccess;
using BusinessNameGenerator.Model;
using Microsoft.Extensions.Logging;
using MvvmCross.Commands;
using MvvmCross.Navigation;
using Newtonsoft.Json;

namespace BusinessNameGenerator.Core.ViewModels
{
    public class PrivacyViewModel : BaseViewModel
    {
        /// <summary>
        /// Receives both the favorites converted from the settings string and the two sample
        /// favorites.
        /// </summary>
        private readonly IFavoriteRepository _favoriteRepository;

        public PrivacyViewModel(ILoggerFactory logProvider, IMvxNavigationService navigationService, IFavoriteRepository favoriteRepository) : base(logProvider, navigationService)
        {
            _favoriteRepository = favoriteRepository;
        }

        private IMvxAsyncCommand _showPrivacyPolicyCommand; 

        public IMvxAsyncCommand ShowPrivacyPolicyCommand
        {
            get
            {
                // Created on the first read and cached, so every binding gets the same command
                // instance.
                return _showPrivacyPolicyCommand ?? (_showPrivacyPolicyCommand = new MvxAsyncCommand(async () =>
                {
                    LogTrace(nameof(ShowPrivacyPolicyCommand));
                    await NavigationService.Navigate<BrowserViewModel>();
                }));
            }
        }

        private IMvxAsyncCommand _continueCommand;

        public IMvxAsyncCommand ContinueCommand
        {
            get
            {
                return _continueCommand ?? (_continueCommand = new MvxAsyncCommand(async () =>
                {
                    LogTrace(nameof(ContinueCommand));

                    // When not confirmed, the command shows a toast and returns before anything is
                    // written, so the user can tick the box and tap again.
                    if (!IsPrivacyPolicyConfirmed)
                    {
                        ShowToast(LanguageKey.MessageConfirm, false);
                        return;
                    }
                    
                    // A null or empty string skips the conversion entirely.
                    if (!string.IsNullOrEmpty(SettingsService.Favorite))
                    {
                        // Only the Name of each stored entry is carried over; colors and font are
                        // generated fresh.
                        var favorites = JsonConvert.DeserializeObject<List<OldResultModel>>(SettingsService.Favorite);
                        
                        if (favorites.Any())
                        {
                            // One Random and one font list serve the whole loop. The upper bound
                            // of Random.Next is exclusive, so with 5 fonts the index is 0 to 4.
                            var random = new Random();
                            var fonts = Helper.GetFonts();
                            
                            foreach (var favorite in favorites)
                            {
                                // Text color is derived from this favorite's own background, so
                                // each pair is chosen together.
                                var backgroundColor = helperService.GetBackgroundAndTextColor().BackgroundColor;
                                var valueModel = new ValueModel(backgroundColor);
                                valueModel.PrimaryTextData.Add(new ValueDataModel(favorite.Name, helperService.GetTextColor(backgroundColor), fonts[random.Next(0, fonts.Count)]));
                                // Adds are awaited one by one, so they happen in list order.
                                await _favoriteRepository.Add(new FavoriteEntity(new ResultModel(valueModel)));
                            }
                        }

                        // Cleared even when the list was empty, so the conversion does not run
                        // again on a later Continue.
                        SettingsService.Favorite = string.Empty;
                    }


                    // Sample favorite with "Good" as the primary text and "Brand" as the secondary
                    // text. It is added on every Continue that gets past the confirmation check.
                    await _favoriteRepository.Add(new FavoriteEntity(new ResultModel(JsonConvert.DeserializeObject<ValueModel>("{\"PrimaryTextData\":[{\"Text\":\"Good\",\"Color\":\"212, 190, 29\",\"Font\":62,\"ShadowSize\":10.0,\"ShadowX\":38.0,\"ShadowY\":38.0,\"ShadowColor\":\"LightGray\"}],\"SecondaryTextData\":[{\"Text\":\"Brand\",\"Color\":\"White\",\"Font\":75,\"ShadowSize\":10.0,\"ShadowX\":38.0,\"ShadowY\":38.0,\"ShadowColor\":\"LightGray\"}],\"LineSpacing\":50,\"PrimaryTextAlignment\":2,\"SecondaryTextAlignment\":2,\"BackgroundColor\":\"38, 38, 38\"}"))));
                    // Same two texts, both placed in the primary list, with an empty secondary
                    // list.
                    await _favoriteRepository.Add(new FavoriteEntity(new ResultModel(JsonConvert.DeserializeObject<ValueModel>("{\"PrimaryTextData\":[{\"Text\":\"Good\",\"Color\":\"212, 190, 29\",\"Font\":62,\"ShadowSize\":10.0,\"ShadowX\":38.0,\"ShadowY\":38.0,\"ShadowColor\":\"LightGray\"},{\"Text\":\"Brand\",\"Color\":\"White\",\"Font\":75,\"ShadowSize\":10.0,\"ShadowX\":38.0,\"ShadowY\":38.0,\"ShadowColor\":\"LightGray\"}],\"SecondaryTextData\":[],\"LineSpacing\":50,\"PrimaryTextAlignment\":2,\"SecondaryTextAlignment\":2,\"BackgroundColor\":\"38, 38, 38\"}"))));
                    // Set only after all adds finish; an exception from any add leaves it unset.
                    SettingsService.IsPrivacyConfirmed = true;
                    await NavigationService.Navigate<MainViewModel>(Constants.ClearBackStackBundle);
                }));
            }
        }
        
        private bool _isPrivacyPolicyConfirmed;

        public bool IsPrivacyPolicyConfirmed
        {
            get => _isPrivacyPolicyConfirmed;
            // SetProperty stores the value and raises a change notification when it differs.
            set => SetProperty(ref _isPrivacyPolicyConfirmed, value);
        }
    }
}
