using BusinessNameGenerator.Core.Models;
using BusinessNameGenerator.Model;
using Microsoft.Extensions.Logging;
using MvvmCross.Commands;
using MvvmCross.Navigation;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace BusinessNameGenerator.Core.ViewModels
{
    /// <summary>
    /// Collects a keyword, a category, where the keyword goes, and which word counts to use, then
    /// opens the keyword generator with these settings.
    /// </summary>
    public class KeywordGeneratorSettingsViewModel : BaseViewModel
    {
        private IMvxAsyncCommand _continueCommand;
        private CategoryModel _selectedCategory;
        private RadioModel _selectedInsertKeywordType;
        private List<RadioModel> _insertKeywordTypes;
        private string _keyword;
        private bool _isOneWordSelected;
        private bool _isTwoWordSelected;
        public EventHandler ShowAdEvent { get; set; }

        public KeywordGeneratorSettingsViewModel(ILoggerFactory logProvider, IMvxNavigationService navigationService) : base(logProvider, navigationService)
        {
        }

        public override void ViewCreated()
        {
            base.ViewCreated();
            SelectedInsertKeywordType = InsertKeywordTypes.First();
            // Both word counts start on, so the check in ContinueCommand that needs at least one
            // of them passes by default.
            IsOneWordSelected = IsTwoWordSelected = true;
        }

        public async Task Continue()
        {
            // The insert type comes from the radio's Value, so 0 and 1 in InsertKeywordTypes
            // must match Before and After in InsertKeywordType.
            KeywordSettings keywordSettings = new KeywordSettings(SelectedCategory, Keyword, (InsertKeywordType)SelectedInsertKeywordType.Value, IsOneWordSelected, IsTwoWordSelected);
            await NavigationService.Navigate<KeywordGeneratorViewModel, KeywordSettings>(keywordSettings);
        }

        /// <summary>
        /// Returns true when an interstitial is requested, and the caller then does not navigate
        /// itself. An ad is shown only after the screen has appeared more than twice, and at least
        /// 2 minutes after the last one. For example, if the last ad was at 10:00 UTC, no ad is
        /// shown until 10:02.
        /// </summary>
        private bool TryShowAd()
        {
            if (SettingsService.InputKeyboardViewAppearedCount > 2)
            {
                // Compare is at most zero when the last ad time plus 2 minutes is now or earlier,
                // meaning the interval has passed.
                if (DateTime.Compare(SettingsService.LastInterstitialDisplayDate.AddMinutes(2), DateTime.UtcNow) <= 0)
                {
                    ShowAdEvent?.Invoke(null, EventArgs.Empty);
                    return true;
                }
            }
            return false;
        }

        public IMvxAsyncCommand ContinueCommand
        {
            get
            {
                return _continueCommand ?? (_continueCommand = new MvxAsyncCommand(async () =>
                {
                    LogTrace("ContinueCommand");

                    // Validation runs before the ad check, so invalid input never uses up an ad
                    // slot.
                    if (string.IsNullOrEmpty(Keyword))
                    {
                        ShowToast(LanguageKey.PleaseEnterAKeywordToContinue);
                        return;
                    }

                    if (IsOneWordSelected == false && IsTwoWordSelected == false)
                    {
                        ShowToast(LanguageKey.PleaseSelectWords);
                        return;
                    }

                    if (!TryShowAd())
                        await Continue();
                }));
            }
        }

        public CategoryModel SelectedCategory
        {
            get => _selectedCategory;
            set => SetProperty(ref _selectedCategory, value);
        }

        public RadioModel SelectedInsertKeywordType
        {
            get => _selectedInsertKeywordType;
            set => SetProperty(ref _selectedInsertKeywordType, value);
        }

        /// <summary>
        /// Builds a new list each time it is read, translated into the current language. Filename
        /// holds the fixed English key, so the display name can vary by language and the key stays
        /// the same.
        /// </summary>
        public List<CategoryModel> Categories
        {
            get
            {
                // Sorting by the translated name changes the order with the language.
                var categories = new List<CategoryModel>
                {
                    new CategoryModel(GetTranslation(LanguageKey.Agriculture), "Agriculture"),
                    new CategoryModel(GetTranslation(LanguageKey.Art), "Art"),
                    new CategoryModel(GetTranslation(LanguageKey.Automotive), "Automotive"),
                    new CategoryModel(GetTranslation(LanguageKey.Beauty), "Beauty"),
                    new CategoryModel(GetTranslation(LanguageKey.Cafe), "Cafe"),
                    new CategoryModel(GetTranslation(LanguageKey.Cleaning), "Cleaning"),
                    new CategoryModel(GetTranslation(LanguageKey.Communication), "Communication"),
                    new CategoryModel(GetTranslation(LanguageKey.Construction), "Construction"),
                    new CategoryModel(GetTranslation(LanguageKey.Corporate), "Corporate"),
                    new CategoryModel(GetTranslation(LanguageKey.Crafts), "Crafts"),
                    new CategoryModel(GetTranslation(LanguageKey.Creative), "Creative"),
                    new CategoryModel(GetTranslation(LanguageKey.Cute), "Cute"),
                    new CategoryModel(GetTranslation(LanguageKey.Desert), "Desert"),
                    new CategoryModel(GetTranslation(LanguageKey.Dog), "Dog"),
                    new CategoryModel(GetTranslation(LanguageKey.Ecommerce), "Ecommerce"),
                    new CategoryModel(GetTranslation(LanguageKey.Education), "Education"),
                    new CategoryModel(GetTranslation(LanguageKey.Events), "Events"),
                    new CategoryModel(GetTranslation(LanguageKey.Fashion), "Fashion"),
                    new CategoryModel(GetTranslation(LanguageKey.Fast), "Fast"),
                    new CategoryModel(GetTranslation(LanguageKey.Finance), "Finance"),
                    new CategoryModel(GetTranslation(LanguageKey.Fitnes), "Fitnes"),
                    new CategoryModel(GetTranslation(LanguageKey.Food), "Food"),
                    new CategoryModel(GetTranslation(LanguageKey.Gaming), "Gaming"),
                    new CategoryModel(GetTranslation(LanguageKey.Garden), "Garden"),
                    new CategoryModel(GetTranslation(LanguageKey.Groups), "Groups"),
                    new CategoryModel(GetTranslation(LanguageKey.Health), "Health"),
                    new CategoryModel(GetTranslation(LanguageKey.Home), "Home"),
                    new CategoryModel(GetTranslation(LanguageKey.Kids), "Kids"),
                    new CategoryModel(GetTranslation(LanguageKey.Love), "Love"),
                    new CategoryModel(GetTranslation(LanguageKey.Luxury), "Luxury"),
                    new CategoryModel(GetTranslation(LanguageKey.Marketing), "Marketing"),
                    new CategoryModel(GetTranslation(LanguageKey.Media), "Media"),
                    new CategoryModel(GetTranslation(LanguageKey.Music), "Music"),
                    new CategoryModel(GetTranslation(LanguageKey.Nature), "Nature"),
                    new CategoryModel(GetTranslation(LanguageKey.News), "News"),
                    new CategoryModel(GetTranslation(LanguageKey.Organic), "Organic"),
                    new CategoryModel(GetTranslation(LanguageKey.Peaceful), "Peaceful"),
                    new CategoryModel(GetTranslation(LanguageKey.Pets), "Pets"),
                    new CategoryModel(GetTranslation(LanguageKey.Photography), "Photography"),
                    new CategoryModel(GetTranslation(LanguageKey.Podcast), "Podcast"),
                    new CategoryModel(GetTranslation(LanguageKey.Printing), "Printing"),
                    new CategoryModel(GetTranslation(LanguageKey.RealEstate), "RealEstate"),
                    new CategoryModel(GetTranslation(LanguageKey.Services), "Services"),
                    new CategoryModel(GetTranslation(LanguageKey.Shoes), "Shoes"),
                    new CategoryModel(GetTranslation(LanguageKey.Skincare), "Skincare"),
                    new CategoryModel(GetTranslation(LanguageKey.Space), "Space"),
                    new CategoryModel(GetTranslation(LanguageKey.Sports), "Sports"),
                    new CategoryModel(GetTranslation(LanguageKey.Tattoo), "Tattoo"),
                    new CategoryModel(GetTranslation(LanguageKey.Tech), "Tech"),
                    new CategoryModel(GetTranslation(LanguageKey.Travel), "Travel"),
                    new CategoryModel(GetTranslation(LanguageKey.Vape), "Vape"),
                    new CategoryModel(GetTranslation(LanguageKey.Wood), "Wood"),
                    new CategoryModel(GetTranslation(LanguageKey.Yoga), "Yoga")
                }.OrderBy(x => x.Name).ToList();
                // "All" is inserted after sorting so it always comes first.
                categories.Insert(0, new CategoryModel(GetTranslation(LanguageKey.All), "All"));
                return categories;
            }
        }

        /// <summary>
        /// Built once and cached, so SelectedInsertKeywordType keeps pointing at an item in this
        /// same list.
        /// </summary>
        public List<RadioModel> InsertKeywordTypes
        {
            get
            {
                return _insertKeywordTypes ?? (_insertKeywordTypes = new List<RadioModel>
                {
                    new RadioModel(GetTranslation(LanguageKey.Before), (int)InsertKeywordType.Before),
                    new RadioModel(GetTranslation(LanguageKey.After), (int)InsertKeywordType.After)
                });
            }
        }

        public string Keyword
        {
            get => _keyword;
            set => SetProperty(ref _keyword, value);
        }

        public bool IsOneWordSelected
        {
            get => _isOneWordSelected;
            set => SetProperty(ref _isOneWordSelected, value);
        }

        public bool IsTwoWordSelected
        {
            get => _isTwoWordSelected;
            set => SetProperty(ref _isTwoWordSelected, value);
        }
    }
}
