using BusinessNameGenerator.Core.ViewModels;
using BusinessNameGenerator.DataAccess;
using BusinessNameGenerator.Droid.Views;
using BusinessNameGenerator.Host;
using BusinessNameGenerator.Model;
using BusinessNameGenerator.Model.Common;
using MvvmCross.DroidX.RecyclerView;
using Newtonsoft.Json;
using Plugin.InAppBilling;
using Xunit;

namespace BusinessNameGenerator.Tests
{
    public class GeneratorTests : AppTestBase
    {
        /// <summary>
        /// Empty parts are skipped, so a one-part name gets no stray spaces.
        /// </summary>
        private static string Name(ResultModel result) => string.Join(" ", result.Value.PrimaryTextData.Select(x => x.Text).Where(x => x != string.Empty));

        /// <summary>
        /// Leaves out the ad rows.
        /// </summary>
        private static List<ResultModel> Names(IEnumerable<BaseResultModel> results) => results.OfType<ResultModel>().ToList();

        private async Task Open(ButtonAction action)
        {
            var home = Tab<HomeViewModel>();
            // Waits for idle so that the next screen is already in place when the caller reads
            // Screen.
            await home.ButtonClickCommand.ExecuteAsync(home.Buttons.First(b => b.ButtonAction == action));
            AndroidHost.WaitForIdle();
        }

        [Fact]
        public async Task BrandNames_BrandableStyle_ComeFromTheWordData_30ABatchWithAnAdRow_ScrollBringsMore()
        {
            await StartOnMainScreen();
            await Open(ButtonAction.BrandNames);
            var settings = ViewModel<BrandGeneratorSettingsViewModel>();
            Assert.IsType<BrandGeneratorSettingsActivity>(Screen);

            settings.StyleButtonClickCommand.Execute(settings.StyleButtons.First(b => b.ButtonAction == ButtonAction.StyleBrandable));
            Tap(settings.SaveCommand);

            Assert.IsType<BrandGeneratorActivity>(Screen);
            var generator = ViewModel<BrandGeneratorViewModel>();
            Assert.Equal(Style.Brandable, generator.Style);
            // Both sides are lower-cased, so the match ignores case.
            var brandNames = JsonConvert.DeserializeObject<List<string>>(DataLoader.GetData("brand_names")).Select(x => x.ToLower()).ToList();
            // One batch is 30 names, with an ad row at the end.
            Assert.Equal(30, Names(generator.Results).Count);
            Assert.All(Names(generator.Results), r => Assert.Contains(Name(r).ToLower(), brandNames));
            Assert.IsType<ResultAdModel>(generator.Results.Last());

            // Scrolling loads a second batch: 60 names and 2 ad rows, so each batch adds exactly
            // one ad row.
            Screen.FindViewById<MvxRecyclerView>(Droid.Resource.Id.rv_list).ScrollBy(0, 500);
            Assert.Equal(60, Names(generator.Results).Count);
            Assert.Equal(2, generator.Results.OfType<ResultAdModel>().Count());
        }
    
        [Fact]
        public async Task StyleButtons_EachGivesTheStyleItsTitleNames()
        {
            await StartOnMainScreen();
            await Open(ButtonAction.BrandNames);
            var settings = ViewModel<BrandGeneratorSettingsViewModel>();

            var styles = new Dictionary<ButtonAction, Style>
            {
                [ButtonAction.StyleAuto] = Style.Auto,
                [ButtonAction.StyleCompoundWords] = Style.CompoundWords,
                [ButtonAction.StyleBrandable] = Style.Brandable,
                [ButtonAction.StyleEvocative] = Style.Evocative
            };
            foreach (var (action, style) in styles)
            {
                settings.StyleButtonClickCommand.Execute(settings.StyleButtons.First(b => b.ButtonAction == action));
                // Only one style can be selected at a time.
                Assert.Single(settings.StyleButtons, b => b.IsSelected);
                await settings.ContinueCommand.ExecuteAsync();
                Assert.Equal(style, ViewModel<BrandGeneratorViewModel>().Style);
                // Back returns to the same settings view model, which the next iteration reuses.
                Screen.OnBackPressed();
            }
        }

        [Fact]
        public async Task EvocativeNames_AreTwoWordsOfTheCategory_AndSwap()
        {
            await StartOnMainScreen();
            await Open(ButtonAction.BrandNames);
            var settings = ViewModel<BrandGeneratorSettingsViewModel>();
            settings.SelectedCategory = settings.Categories.First(c => c.EnumValue == (int)BusinessNameCategory.Music);
            settings.StyleButtonClickCommand.Execute(settings.StyleButtons.First(b => b.ButtonAction == ButtonAction.StyleEvocative));
            Tap(settings.SaveCommand);

            var results = Names(ViewModel<BrandGeneratorViewModel>().Results);
            // Words may come from the general keyword list or from the music list.
            var keywords = new[] { "keywords", "keywords_music" }
                .Select(n => JsonConvert.DeserializeObject<KeywordModel>(DataLoader.GetData(n)))
                .SelectMany(k => k.Nouns.Concat(k.Verbs).Concat(k.Adjectives))
                .ToList();
            Assert.All(results, r =>
            {
                Assert.True(r.IsSwapAvailable);
                Assert.All(r.Value.PrimaryTextData, w => Assert.Contains(w.Text.ToLower(), keywords));
            });
            var first = results[0];
            var words = first.Value.PrimaryTextData.Select(w => w.Text).ToList();
            // Swapping reverses the two words. words[1] needs at least two parts.
            first.SwapCommand.Execute();
            Assert.Equal(new[] { words[1], words[0] }, first.Value.PrimaryTextData.Select(w => w.Text));
        }

        [Fact]
        public async Task BusinessNames_ComeFromTheCategoryList_WithinTheChosenLength()
        {
            await StartOnMainScreen();
            await Open(ButtonAction.BusinessNames);
            Assert.IsType<BusinessGeneratorSettingsActivity>(Screen);
            var settings = ViewModel<BusinessGeneratorSettingsViewModel>();
            settings.SelectedCategory = settings.Categories.First(c => c.EnumValue == (int)BusinessNameCategory.Art);
            settings.LengthButtonClickCommand.Execute(settings.LengthButtons.First(b => b.ButtonAction == ButtonAction.LengthShort));
            Tap(settings.SaveCommand);

            Assert.IsType<BusinessGeneratorActivity>(Screen);
            var generator = ViewModel<BusinessGeneratorViewModel>();
            // Results stay null until generation completes.
            Until(() => generator.Results != null);
            var art = JsonConvert.DeserializeObject<List<string>>(DataLoader.GetData("category_art")).Select(x => x.ToLower()).ToList();
            var names = Names(generator.Results).Select(Name).ToList();
            Assert.NotEmpty(names);
            // LengthShort keeps names to at most 10 characters, spaces included. The message shows
            // the failing name.
            Assert.All(names, n => Assert.True(n.Length <= 10 && art.Contains(n.ToLower()), n));
            Assert.IsType<ResultAdModel>(generator.Results.Last());
        }

        [Fact]
        public async Task KeywordNames_AskForAKeyword_ThenPutItBeforeCategoryWords()
        {
            await StartOnMainScreen();
            await Open(ButtonAction.KeywordGenerator);
            Assert.IsType<KeywordGeneratorSettingsActivity>(Screen);
            var settings = ViewModel<KeywordGeneratorSettingsViewModel>();

            // With an empty keyword, Continue only shows a toast and the screen does not change.
            await Tap(settings.ContinueCommand);
            Assert.Contains("[toast] " + Text(LanguageKey.PleaseEnterAKeywordToContinue), Output);
            Assert.IsType<KeywordGeneratorSettingsActivity>(Screen);

            settings.Keyword = "zap";
            settings.SelectedCategory = settings.Categories.First(c => c.Filename == "Art");
            settings.IsTwoWordSelected = false;
            await Tap(settings.ContinueCommand);

            Assert.IsType<KeywordGeneratorActivity>(Screen);
            var results = Names(ViewModel<KeywordGeneratorViewModel>().Results);
            Assert.Equal(30, results.Count);
            var art = JsonConvert.DeserializeObject<KeywordModel>(DataLoader.GetData("keywords_art"));
            Assert.All(results, r =>
            {
                var name = Name(r).ToLower();
                Assert.StartsWith("zap", name);
                // Substring(3) drops the three letters of "zap". The rest must be one whole art
                // word, so the keyword is followed directly by the word, with no space, when
                // two-word mode is off.
                Assert.Contains(name.Substring(3), art.Nouns.Concat(art.Verbs).Concat(art.Adjectives));
            });
        }

        [Fact]
        public async Task TappingAName_OpensItsDetails_WithRestyledVariants()
        {
            await StartOnMainScreen();
            await Open(ButtonAction.BrandNames);
            var settings = ViewModel<BrandGeneratorSettingsViewModel>();
            settings.StyleButtonClickCommand.Execute(settings.StyleButtons.First(b => b.ButtonAction == ButtonAction.StyleBrandable));
            Tap(settings.SaveCommand);
            var name = Names(ViewModel<BrandGeneratorViewModel>().Results)[3];

            await ViewModel<BrandGeneratorViewModel>().ItemClickCommand.ExecuteAsync(name);
            AndroidHost.WaitForIdle();

            Assert.IsType<ResultDetailsActivity>(Screen);
            var details = ViewModel<ResultDetailsViewModel>();
            // The details name is the result with its spaces removed.
            Assert.Equal(Name(name).Replace(" ", ""), details.Name);
            var variants = Names(details.Results);
            Assert.Equal(31, variants.Count);
            // Variants keep the same letters; only case and styling may differ.
            Assert.All(variants, v => Assert.Equal(Name(name).ToLower(), Name(v).ToLower()));
        }

        [Fact]
        public async Task ProUsers_GetNoAdRows()
        {
            // The purchase is recorded before start, so startup already sees Pro and builds no Pro
            // tab.
            CrossInAppBilling.RecordPurchase("remove_ads");
            await StartOnMainScreen();
            Assert.True(SettingsService.IsPro);
            Assert.DoesNotContain(Presenter.Tabs, t => t is ProFragment);

            await Open(ButtonAction.BrandNames);
            Tap(ViewModel<BrandGeneratorSettingsViewModel>().SaveCommand);

            Assert.Empty(ViewModel<BrandGeneratorViewModel>().Results.OfType<ResultAdModel>());
        }

        [Fact]
        public void RhymeAndMerge_Rules()
        {
            // The word itself ("light") is left out, and matches keep the order of the list.
            Assert.Equal(new[] { "night", "bright" }, Helper.FindRhymingWords("light", new List<string> { "night", "light", "cake", "bright" }));
            Assert.Equal(new[] { "make" }, Helper.FindRhymingWords("cake", new List<string> { "make", "cook" }));
            // The "set" ending of "sunset" overlaps the start of "settle". With no overlap, the
            // words are simply joined ("bluebird").
            Assert.Equal("sunsettle", Helper.MergeWords("sunset", "settle"));
            Assert.Equal("bluebird", Helper.MergeWords("blue", "bird"));
            // Only overlapping candidates are kept ("moon" is dropped). true also allows a
            // candidate placed before the word ("upsun" + "sunset").
            Assert.Equal(new[] { "sunsettle", "upsunset" }, Helper.FindMergableWords("sunset", new List<string> { "settle", "upsun", "moon" }, true));
            Assert.Equal(new[] { "sunsettle" }, Helper.FindMergableWords("sunset", new List<string> { "settle", "upsun" }, false));
        }
    }
}
