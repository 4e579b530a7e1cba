/*
 * Builds the settings screen where the user picks a name style and a business category, then hands
 * both to BrandGeneratorViewModel. The constructor fills Categories and selects the first one, and
 * StyleButtons is built on first read with one button already selected. StyleButtonClickCommand
 * moves the selection between style buttons. SaveCommand either hands control to TryShowAd or,
 * when that returns false, runs ContinueCommand. ContinueCommand packs the selected style and
 * SelectedCategory into a GeneratorSettingsModel for navigation.
 */
using Microsoft.Extensions.Logging;
using MvvmCross.Commands;
using MvvmCross.Navigation;
using BusinessNameGenerator.Model;
using BusinessNameGenerator.Model.ViewModel;
using System.Collections.Generic;
using System.Linq;

namespace BusinessNameGenerator.Core.ViewModels
{
    public class BrandGeneratorSettingsViewModel : BaseViewModel
    {
        /// <summary>
        /// Command fields stay null until their property is first read, which then creates the
        /// command and caches it here for later reads.
        /// </summary>
        private IMvxCommand _saveCommand;
        private IMvxAsyncCommand _continueCommand;
        private IMvxCommand<KeywordButtonModel> _styleButtonClickCommand;

        /// <summary>
        /// Null until StyleButtons is first read, then holds the same list for the rest of this
        /// view model's life.
        /// </summary>
        private List<KeywordButtonModel> _styleButtons;
        /// <summary>
        /// Backing field for SelectedCategory; assign through the property so bound views are
        /// notified.
        /// </summary>
        private TextModel _selectedCategory;
        /// <summary>
        /// Plain auto-property, so assigning a new list raises no change notification;
        /// InitCategories sets it once during construction.
        /// </summary>
        public List<TextModel> Categories { get; set; }

        public  BrandGeneratorSettingsViewModel(ILoggerFactory logProvider
                                                , IMvxNavigationService navigationService)
            : base(logProvider
                   , navigationService)
        {
            // Runs in the constructor, so SelectedCategory is non-null before any command reads
            // its EnumValue.
            InitCategories();
        }

        private void InitCategories()
        {
            // The "-" entry maps to BusinessNameCategory.Any and is the only untranslated text;
            // the list holds 28 entries.
            var categories = new List<TextModel>()
            {
                new TextModel("-", BusinessNameCategory.Any),
                new TextModel(GetTranslation(LanguageKey.Accessories), BusinessNameCategory.Accessories),
                new TextModel(GetTranslation(LanguageKey.Books), BusinessNameCategory.Books),
                new TextModel(GetTranslation(LanguageKey.Clothing), BusinessNameCategory.Clothing),
                new TextModel(GetTranslation(LanguageKey.Education), BusinessNameCategory.Education),
                new TextModel(GetTranslation(LanguageKey.Fashion), BusinessNameCategory.Fashion),
                new TextModel(GetTranslation(LanguageKey.FinanceMoney), BusinessNameCategory.FinanceMoney),
                new TextModel(GetTranslation(LanguageKey.FoodBeverage), BusinessNameCategory.FoodBeverage),
                new TextModel(GetTranslation(LanguageKey.Games), BusinessNameCategory.Games),
                new TextModel(GetTranslation(LanguageKey.Football), BusinessNameCategory.Football),
                new TextModel(GetTranslation(LanguageKey.Health), BusinessNameCategory.Health),
                new TextModel(GetTranslation(LanguageKey.Household), BusinessNameCategory.Household),
                new TextModel(GetTranslation(LanguageKey.Movies), BusinessNameCategory.Movies),
                new TextModel(GetTranslation(LanguageKey.Music), BusinessNameCategory.Music),
                new TextModel(GetTranslation(LanguageKey.Outdoor), BusinessNameCategory.Outdoor),
                new TextModel(GetTranslation(LanguageKey.Retail), BusinessNameCategory.Retail),
                new TextModel(GetTranslation(LanguageKey.Sports), BusinessNameCategory.Sports),
                new TextModel(GetTranslation(LanguageKey.Tv), BusinessNameCategory.Tv),
                new TextModel(GetTranslation(LanguageKey.Telephone), BusinessNameCategory.Telephone),
                new TextModel(GetTranslation(LanguageKey.Tattoo), BusinessNameCategory.Tattoo),
                new TextModel(GetTranslation(LanguageKey.Tools), BusinessNameCategory.Tools),
                new TextModel(GetTranslation(LanguageKey.Travel), BusinessNameCategory.Travel),
                new TextModel(GetTranslation(LanguageKey.Vacation), BusinessNameCategory.Vacation),
                new TextModel(GetTranslation(LanguageKey.Weapons), BusinessNameCategory.Weapons),
                new TextModel(GetTranslation(LanguageKey.Tourism), BusinessNameCategory.Tourism),
                new TextModel(GetTranslation(LanguageKey.Toys), BusinessNameCategory.Toys),
                new TextModel(GetTranslation(LanguageKey.Video), BusinessNameCategory.Video),
                new TextModel(GetTranslation(LanguageKey.Technology), BusinessNameCategory.Technology)
            };

            // Sorting by translated text means the order, and so the default selection below,
            // depends on the current translations.
            this.Categories = categories.OrderBy(x => x.Text).ToList();
            // Uses the property setter so the change is announced; First cannot fail here because
            // the list above is never empty.
            this.SelectedCategory = this.Categories.First();
        }


        // Save pressed
        public IMvxCommand SaveCommand => _saveCommand ?? (_saveCommand
            = new MvxCommand(()
                             => {
                                    // When TryShowAd returns true, this command does not navigate
                                    // itself; only a false result continues straight to
                                    // navigation.
                                    if (!TryShowAd())
                                    {
                                          // Execute starts the async command without awaiting it,
                                          // so navigation continues after this lambda returns.
                                          ContinueCommand.Execute();
                                    }
                            })
            );

        // Continue navigation
        public IMvxAsyncCommand ContinueCommand => _continueCommand ?? (_continueCommand
            = new MvxAsyncCommand(async () =>
            {
                this.loaderService.HideLoading();
                // Needs at least one selected style button, which the initial Relational selection
                // and StyleButtonClickCommand keep true; Style is cast back from the button's int
                // Value and Category from SelectedCategory.EnumValue.
                await NavigationService.Navigate<BrandGeneratorViewModel
                                                 , GeneratorSettingsModel> (new GeneratorSettingsModel
                                                                                {
                                                                                    Style = (Style)StyleButtons.FirstOrDefault(x => x.IsSelected).Value,
                                                                                    Category=(BusinessNameCategory)SelectedCategory.EnumValue

                                                                                });
            })
            );

        public IMvxCommand<KeywordButtonModel> StyleButtonClickCommand => _styleButtonClickCommand ?? (_styleButtonClickCommand
               = new MvxCommand<KeywordButtonModel>((button)
                                                       => {
                                                           
                                                           LogTrace(button.ButtonAction.ToString());
                                                           // Sets IsSelected on every button by comparing
                                                           // Values, so clicking Evocative clears Relational
                                                           // and selects Evocative, and clicking the already
                                                           // selected button leaves it selected.
                                                           StyleButtons.ForEach(x =>
                                                           {
                                                               x.IsSelected = button.Value == x.Value;
                                                           });
                                                       })
               );

        /// <summary>
        /// Each Value is the button's Style, which ContinueCommand casts it back to.
        /// Relational starts selected so that a style is always chosen. The list is built lazily,
        /// on first access.
        /// </summary>
        public List<KeywordButtonModel> StyleButtons => _styleButtons
                                         ?? (_styleButtons
            = new List<KeywordButtonModel>
            {
                new KeywordButtonModel (GetTranslation(LanguageKey.Relational),GetTranslation(LanguageKey.RelationalDescription),ButtonAction.StyleAuto,(int)Style.Auto,true),
                new KeywordButtonModel (GetTranslation(LanguageKey.Evocative),GetTranslation(LanguageKey.EvocativeDescription),ButtonAction.StyleEvocative,(int)Style.Evocative,false),
                new KeywordButtonModel (GetTranslation(LanguageKey.Compound),GetTranslation(LanguageKey.CompoundDescription),ButtonAction.StyleCompoundWords,(int)Style.CompoundWords,false),
                new KeywordButtonModel (GetTranslation(LanguageKey.Brandable),GetTranslation(LanguageKey.BrandableDescription),ButtonAction.StyleBrandable,(int)Style.Brandable,false)
            });


        /// <summary>
        /// SetProperty stores the new value and raises the change notification used by data
        /// binding.
        /// </summary>
        public TextModel SelectedCategory
        {
            get => _selectedCategory;
            set => SetProperty(ref _selectedCategory, value);
        }

    }
}
