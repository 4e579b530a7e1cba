/*
 * A start screen offering three generators: Buttons lazily builds the translated button list once,
 * and ButtonClickCommand logs the chosen button's action and opens the matching settings screen.
 */
using System.Collections.Generic;
using BusinessNameGenerator.Model;
using Microsoft.Extensions.Logging;
using MvvmCross.Commands;
using MvvmCross.Navigation;

namespace BusinessNameGenerator.Core.ViewModels;

public class HomeViewModel : BaseViewModel
{
    public HomeViewModel(ILoggerFactory logProvider, IMvxNavigationService navigationService) : base(logProvider, navigationService)
    {
    }

    private IMvxAsyncCommand<HomeButtonModel> _buttonClickCommand;
    public IMvxAsyncCommand<HomeButtonModel> ButtonClickCommand => _buttonClickCommand ?? (_buttonClickCommand = new MvxAsyncCommand<HomeButtonModel>(async (button) =>
    {
        LogTrace(button.ButtonAction.ToString());

        // Each ButtonAction maps to one settings view model; an action outside these three cases
        // only gets logged.
        switch (button.ButtonAction)
        {
            case ButtonAction.BrandNames:
                await NavigationService.Navigate<BrandGeneratorSettingsViewModel>();
                break;
            case ButtonAction.BusinessNames:
                await NavigationService.Navigate<BusinessGeneratorSettingsViewModel>();
                break;
            case ButtonAction.KeywordGenerator:
                await NavigationService.Navigate<KeywordGeneratorSettingsViewModel>();
                break;
        }
    }));

    private List<HomeButtonModel> _buttons;
    public List<HomeButtonModel> Buttons
    {
        get
        {
            if (_buttons == null)
            {
                // Each button carries an icon name, a translated title, a translated description
                // and the action that ButtonClickCommand switches on. Translations are read once
                // here, on the first access, and then kept.
                _buttons = new List<HomeButtonModel> {
                    new HomeButtonModel("ic_brand", GetTranslation(Model.LanguageKey.BrandNameGenerator), GetTranslation(Model.LanguageKey.DescBrandNameGenerator), ButtonAction.BrandNames),
                    new HomeButtonModel("ic_briefcase", GetTranslation(Model.LanguageKey.BusinessNameGenerator), GetTranslation(Model.LanguageKey.DescBusinessNameGenerator), ButtonAction.BusinessNames),
                    new HomeButtonModel("ic_key", GetTranslation(Model.LanguageKey.KeywordNameGenerator), GetTranslation(Model.LanguageKey.DescKeywordNameGenerator), ButtonAction.KeywordGenerator),
                };
            }

            return _buttons;
        }
    }
}
