/*
 * Builds the settings screen where the user picks a business category and a name length, then
 * passes both to the name generator screen. ViewCreated fills Categories and selects the first
 * entry; LengthButtons is built the first time it is read, with Medium selected.
 * LengthButtonClickCommand keeps exactly one length button selected. SaveCommand runs
 * ContinueCommand directly only when TryShowAd returns false. ContinueCommand reads
 * SelectedCategory and the selected length button, packs them into a GeneratorSettingsModel and
 * navigates to BusinessGeneratorViewModel.
 */
using BusinessNameGenerator.Model;
using BusinessNameGenerator.Model.ViewModel;
using Microsoft.Extensions.Logging;
using MvvmCross.Commands;
using MvvmCross.Navigation;
using System.Collections.Generic;
using System.Linq;
using System;
using MvvmCross;

namespace BusinessNameGenerator.Core.ViewModels;

public class BusinessGeneratorSettingsViewModel : BaseViewModel
{
    /// <summary>
    /// Holds the category choices in the order shown to the user; it stays null until ViewCreated
    /// runs InitCategories.
    /// </summary>
    public List<TextModel> Categories { get; set; }

    public BusinessGeneratorSettingsViewModel(ILoggerFactory logProvider, IMvxNavigationService navigationService) : base(logProvider, navigationService)
    { }

    /// <summary>
    /// InitCategories must run before SelectedCategory is set, because Categories is null until
    /// then and First() would fail.
    /// </summary>
    public override void ViewCreated()
    {
        base.ViewCreated();

        InitCategories();

        // Categories is sorted by translated text, so the default category is whichever label
        // comes first alphabetically in the current language.
        SelectedCategory = Categories.First();
    }

    private void InitCategories()
    {
        // Each entry pairs a translated label with its BusinessNameCategory value; ContinueCommand
        // later casts EnumValue back to that enum.
        List<TextModel> systemCategories = new()
        {
            new TextModel(GetTranslation(LanguageKey.category_advertising), BusinessNameCategory.Advertising),
            new TextModel(GetTranslation(LanguageKey.category_agritourism), BusinessNameCategory.Agritourism),
            new TextModel(GetTranslation(LanguageKey.category_art), BusinessNameCategory.Art),
            new TextModel(GetTranslation(LanguageKey.category_business), BusinessNameCategory.Business),
            new TextModel(GetTranslation(LanguageKey.category_care), BusinessNameCategory.Care),
            new TextModel(GetTranslation(LanguageKey.category_catering), BusinessNameCategory.Catering),
            new TextModel(GetTranslation(LanguageKey.category_clothes), BusinessNameCategory.Clothes),
            new TextModel(GetTranslation(LanguageKey.category_construction), BusinessNameCategory.Construction),
            new TextModel(GetTranslation(LanguageKey.category_cosmetics), BusinessNameCategory.Cosmetics),
            new TextModel(GetTranslation(LanguageKey.category_cyber_security), BusinessNameCategory.CyberSecurity),
            new TextModel(GetTranslation(LanguageKey.category_ecommerce), BusinessNameCategory.Ecommerce),
            new TextModel(GetTranslation(LanguageKey.category_education), BusinessNameCategory.Education),
            new TextModel(GetTranslation(LanguageKey.category_food), BusinessNameCategory.Food),
            new TextModel(GetTranslation(LanguageKey.category_games), BusinessNameCategory.Games),
            new TextModel(GetTranslation(LanguageKey.category_graphics), BusinessNameCategory.Graphics),
            new TextModel(GetTranslation(LanguageKey.category_hairdressing), BusinessNameCategory.Hairdressing),
            new TextModel(GetTranslation(LanguageKey.category_handel), BusinessNameCategory.Handel),
            new TextModel(GetTranslation(LanguageKey.category_it), BusinessNameCategory.IT),
            new TextModel(GetTranslation(LanguageKey.category_legal), BusinessNameCategory.Legal),
            new TextModel(GetTranslation(LanguageKey.category_moto), BusinessNameCategory.Moto),
            new TextModel(GetTranslation(LanguageKey.category_movies), BusinessNameCategory.Movies),
            new TextModel(GetTranslation(LanguageKey.category_music), BusinessNameCategory.Music),
            new TextModel(GetTranslation(LanguageKey.category_photography), BusinessNameCategory.Photography),
            new TextModel(GetTranslation(LanguageKey.category_repair), BusinessNameCategory.Repair),
            new TextModel(GetTranslation(LanguageKey.category_security), BusinessNameCategory.Security),
            new TextModel(GetTranslation(LanguageKey.category_tourism), BusinessNameCategory.Tourism),
            new TextModel(GetTranslation(LanguageKey.category_transport), BusinessNameCategory.Transport),
        };

        // Sorting happens after translation, so the displayed order follows the current language
        // rather than the enum order.
        Categories = systemCategories.OrderBy(x => x.Text).ToList();
    }

    #region Buttons clicks
    private IMvxCommand<KeywordButtonModel> _lengthButtonClickCommand;
    public IMvxCommand<KeywordButtonModel> LengthButtonClickCommand
    {
        get
        {
            // The command is created on first access and then reused through the ??= assignment.
            return _lengthButtonClickCommand ??= new MvxCommand<KeywordButtonModel>(button =>
            {
                LogTrace(button.ButtonAction.ToString());

                LengthButtons.ForEach(x =>
                {
                    // Buttons are compared by Value, not by reference, so the clicked button
                    // becomes selected and every other button is cleared.
                    x.IsSelected = button.Value == x.Value;
                });
            });
        }
    }
    #endregion

    #region Common
    private List<KeywordButtonModel> _lengthButtons;
    public List<KeywordButtonModel> LengthButtons
    {
        get
        {
            if (_lengthButtons == null)
            {
                // Medium is created already selected, so ContinueCommand finds a selected length
                // even if the user never clicks a length button.
                _lengthButtons = new()
                {
                    new KeywordButtonModel(GetTranslation(LanguageKey.category_short), GetTranslation(LanguageKey.category_desc_small), ButtonAction.LengthShort, (int)Length.Short, false),
                    new KeywordButtonModel(GetTranslation(LanguageKey.Medium), GetTranslation(LanguageKey.category_desc_medium), ButtonAction.LengthMedium, (int)Length.Medium, true),
                    new KeywordButtonModel(GetTranslation(LanguageKey.category_long), GetTranslation(LanguageKey.category_desc_big), ButtonAction.LengthLong, (int)Length.Long, false)
                };
            }

            return _lengthButtons;
        }
    }
    #endregion

    #region SettingsCommand
    private IMvxCommand _saveCommand;
    public IMvxCommand SaveCommand
    {
        get
        {
            return _saveCommand ??= new MvxCommand(() =>
            {
                // ContinueCommand runs directly only when TryShowAd returns false; when it returns
                // true, this command does not navigate.
                if (!TryShowAd())
                    ContinueCommand.Execute();
            });
        }
    }
    #endregion

    #region Continue
    private IMvxAsyncCommand _continueCommand;
    public IMvxAsyncCommand ContinueCommand
    {
        get
        {
            return _continueCommand ??= new MvxAsyncCommand(async () =>
            {
                // The loader is hidden before navigation starts.
                loaderService.HideLoading();

                // Both casts undo the conversions made when the lists were built: EnumValue back
                // to BusinessNameCategory, and the button's int Value back to Length.
                GeneratorSettingsModel model = new((BusinessNameCategory)SelectedCategory.EnumValue, (Length)LengthButtons.FirstOrDefault(x => x.IsSelected).Value);

                await NavigationService.Navigate<BusinessGeneratorViewModel, GeneratorSettingsModel>(model);
            });
        }
    }
    #endregion

    private TextModel _selectedCategory;
    public TextModel SelectedCategory
    {
        get => _selectedCategory;
        // SetProperty raises a change notification, so bound views see the new selection.
        set => SetProperty(ref _selectedCategory, value);
    }
}
