/*
 * Builds batches of random business names for a list screen and opens the details screen for a
 * tapped name. InitData reloads the shared word lists in shuffled order and picks the keyword set
 * for Category. GenerateResults then calls a per-style hook once per slot; the hooks do nothing
 * here, and subclasses override them to append names. AddResult is the shared helper for appending
 * a name: it applies random casing through SetAndGetTextSize, then picks a font and colours. Each
 * batch is added after the existing Results, followed by an ad entry for non-pro users, and a tap
 * flows through ItemClickCommand to ContinueCommand via a static field.
 */
using BusinessNameGenerator.DataAccess;
using BusinessNameGenerator.Model;
using BusinessNameGenerator.Model.Common;
using Microsoft.Extensions.Logging;
using MvvmCross.Commands;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;
using Newtonsoft.Json;

namespace BusinessNameGenerator.Core.ViewModels
{
    public abstract class BaseGeneratorViewModel<T> : BaseViewModel<T>
        where T : class
    {
        /// <summary>
        /// These are static fields in a generic class, so each closed type T has one copy shared by
        /// all its instances. ItemClickCommand writes selectedModel, and ContinueCommand later
        /// reads whatever was stored last.
        /// </summary>
        protected static ResultModel selectedModel;
        protected static Style selectedModelStyle;

        /// <summary>
        /// InitData refills these lists in a new random order on every call.
        /// </summary>
        protected List<string> brandNames;
        protected List<string> suffixes;
        /// <summary>
        /// InitData always rereads keywords. categoryKeywords changes only when Category has a case
        /// in InitData, and otherwise keeps its earlier value, which is null if it was never set.
        /// </summary>
        protected KeywordModel keywords;
        protected KeywordModel categoryKeywords;
        /// <summary>
        /// InitData does not assign this list. AddResult indexes it with random.Next(0,
        /// fonts.Count), so it needs at least one font. With an empty list, Next returns 0 and the
        /// indexing throws.
        /// </summary>
        protected List<Font> fonts;
        protected int skip;

        public BusinessNameCategory Category { get; set; }
        public Style Style { get; set; }

        /// <summary>
        /// This one generator serves every probability draw in the class. Shuffles use Guid keys
        /// instead.
        /// </summary>
        protected Random random = new();
        protected List<string> usedRhymedWords = new();

        protected BaseGeneratorViewModel(
            ILoggerFactory logProvider,
            IMvxNavigationService navigationService) : base(logProvider, navigationService)
        {
        }

        public void GenerateResults()
        {
            try
            {
                var results = new List<ResultModel>();

                // The loop makes 30 attempts, not 30 names. Each hook decides how many entries it
                // appends, and the base hooks append none.
                for (int i = 0; i < 30; i++)
                {
                    // Style.Auto means a mixed batch: the style is drawn again for every one of
                    // the 30 names, not once per batch.
                    var selectedStyle = Style == Style.Auto ? BusinessNameGenerator.Model.Helper.GetRandomStyle(random) : Style;

                    switch (selectedStyle)
                    {
                        case Style.Brandable:
                            AddBrandableResult(ref results);
                            break;
                        case Style.CompoundWords:
                            AddCompoundWordsResult(ref results);
                            break;
                        case Style.Evocative:
                            AddEvocativeResult(ref results);
                            break;
                    }
                }

                // Copying the previous items makes each call append a new batch, so repeated calls
                // keep growing the list rather than replacing it.
                var result = Results is not null ? Results.ToList() : new List<BaseResultModel>();

                result.AddRange(results);

                // The ad entry is added once per batch, after its names. A pro user gets only
                // names.
                if (!SettingsService.IsPro)
                {
                    result.Add(new ResultAdModel());
                }

                // Swapping in a whole new collection gives bindings a single change. Because this
                // assignment comes last, an exception anywhere above leaves Results exactly as it
                // was.
                Results = new MvxObservableCollection<BaseResultModel>(result);
            }
            catch (Exception ex)
            {
                // Failures from the hooks or the data are logged and swallowed, so the caller gets
                // no signal and no partial batch is shown.
                LogError(ex);
            }
        }

        protected string GetKeyword(KeywordModel keywordModel, WordType wordType)
        {
            // Sorting by a fresh Guid key and taking the first element picks one random word. An
            // empty list gives null. Any WordType other than Noun or Verb reads Adjectives.
            return wordType switch
            {
                WordType.Noun => keywordModel.Nouns.OrderBy(x => Guid.NewGuid()).FirstOrDefault(),
                WordType.Verb => keywordModel.Verbs.OrderBy(x => Guid.NewGuid()).FirstOrDefault(),
                _ => keywordModel.Adjectives.OrderBy(x => Guid.NewGuid()).FirstOrDefault(),
            };
        }

        /// <summary>
        /// These are no-op defaults. Subclasses override them to append results for their style.
        /// The list is passed by ref, but adding items is enough for the caller to see them.
        /// </summary>
        protected virtual void AddBrandableResult(ref List<ResultModel> results) { }
        protected virtual void AddCompoundWordsResult(ref List<ResultModel> results) { }
        protected virtual void AddEvocativeResult(ref List<ResultModel> results) { }

        /// <summary>
        /// Each call rereads and reshuffles the shared word lists, so brandNames and suffixes come
        /// out in a different order every time.
        /// </summary>
        protected virtual void InitData()
        {
            // brandNames and suffixes are shuffled here, but keywords below keep their stored
            // order. The "sufix" key is used exactly as spelled.
            brandNames = JsonConvert.DeserializeObject<List<string>>(DataLoader.GetData("brand_names")).OrderBy(x => Guid.NewGuid()).ToList();
            suffixes = JsonConvert.DeserializeObject<List<string>>(DataLoader.GetData("sufix")).OrderBy(x => Guid.NewGuid()).ToList();
            keywords = JsonConvert.DeserializeObject<KeywordModel>(DataLoader.GetData("keywords"));

            // A category with no case here leaves categoryKeywords untouched.
            switch (Category)
            {
                case BusinessNameCategory.Advertising:
                    categoryKeywords = JsonConvert.DeserializeObject<KeywordModel>(DataLoader.GetData("keywords_advertising"));
                    break;
                case BusinessNameCategory.Agritourism:
                    categoryKeywords = JsonConvert.DeserializeObject<KeywordModel>(DataLoader.GetData("keywords_agritourism"));
                    break;
                case BusinessNameCategory.Art:
                    categoryKeywords = JsonConvert.DeserializeObject<KeywordModel>(DataLoader.GetData("keywords_art"));
                    break;
                case BusinessNameCategory.Business:
                    categoryKeywords = JsonConvert.DeserializeObject<KeywordModel>(DataLoader.GetData("keywords_business"));
                    break;
                case BusinessNameCategory.Care:
                    categoryKeywords = JsonConvert.DeserializeObject<KeywordModel>(DataLoader.GetData("keywords_care"));
                    break;
                case BusinessNameCategory.Catering:
                    categoryKeywords = JsonConvert.DeserializeObject<KeywordModel>(DataLoader.GetData("keywords_catering"));
                    break;
                case BusinessNameCategory.Clothes:
                    categoryKeywords = JsonConvert.DeserializeObject<KeywordModel>(DataLoader.GetData("keywords_clothes"));
                    break;
                case BusinessNameCategory.Construction:
                    categoryKeywords = JsonConvert.DeserializeObject<KeywordModel>(DataLoader.GetData("keywords_construction"));
                    break;
                case BusinessNameCategory.Cosmetics:
                    categoryKeywords = JsonConvert.DeserializeObject<KeywordModel>(DataLoader.GetData("keywords_cosmetics"));
                    break;
                case BusinessNameCategory.CyberSecurity:
                    categoryKeywords = JsonConvert.DeserializeObject<KeywordModel>(DataLoader.GetData("keywords_cyber_security"));
                    break;
                case BusinessNameCategory.Ecommerce:
                    categoryKeywords = JsonConvert.DeserializeObject<KeywordModel>(DataLoader.GetData("keywords_ecommerce"));
                    break;
                case BusinessNameCategory.Education:
                    categoryKeywords = JsonConvert.DeserializeObject<KeywordModel>(DataLoader.GetData("keywords_education"));
                    break;
                case BusinessNameCategory.Food:
                    categoryKeywords = JsonConvert.DeserializeObject<KeywordModel>(DataLoader.GetData("keywords_food"));
                    break;
                case BusinessNameCategory.Games:
                    categoryKeywords = JsonConvert.DeserializeObject<KeywordModel>(DataLoader.GetData("keywords_games"));
                    break;
                case BusinessNameCategory.Graphics:
                    categoryKeywords = JsonConvert.DeserializeObject<KeywordModel>(DataLoader.GetData("keywords_graphics"));
                    break;
                case BusinessNameCategory.Hairdressing:
                    categoryKeywords = JsonConvert.DeserializeObject<KeywordModel>(DataLoader.GetData("keywords_hairdressing"));
                    break;
                case BusinessNameCategory.Handel:
                    categoryKeywords = JsonConvert.DeserializeObject<KeywordModel>(DataLoader.GetData("keywords_handel"));
                    break;
                case BusinessNameCategory.IT:
                    categoryKeywords = JsonConvert.DeserializeObject<KeywordModel>(DataLoader.GetData("keywords_it"));
                    break;
                case BusinessNameCategory.Legal:
                    categoryKeywords = JsonConvert.DeserializeObject<KeywordModel>(DataLoader.GetData("keywords_legal"));
                    break;
                case BusinessNameCategory.Moto:
                    categoryKeywords = JsonConvert.DeserializeObject<KeywordModel>(DataLoader.GetData("keywords_moto"));
                    break;
                case BusinessNameCategory.Movies:
                    categoryKeywords = JsonConvert.DeserializeObject<KeywordModel>(DataLoader.GetData("keywords_movies"));
                    break;
                case BusinessNameCategory.Music:
                    categoryKeywords = JsonConvert.DeserializeObject<KeywordModel>(DataLoader.GetData("keywords_music"));
                    break;
                case BusinessNameCategory.Photography:
                    categoryKeywords = JsonConvert.DeserializeObject<KeywordModel>(DataLoader.GetData("keywords_photography"));
                    break;
                case BusinessNameCategory.Repair:
                    categoryKeywords = JsonConvert.DeserializeObject<KeywordModel>(DataLoader.GetData("keywords_repair"));
                    break;
                case BusinessNameCategory.Security:
                    categoryKeywords = JsonConvert.DeserializeObject<KeywordModel>(DataLoader.GetData("keywords_security"));
                    break;
                case BusinessNameCategory.Tourism:
                    categoryKeywords = JsonConvert.DeserializeObject<KeywordModel>(DataLoader.GetData("keywords_tourism"));
                    break;
                case BusinessNameCategory.Transport:
                    categoryKeywords = JsonConvert.DeserializeObject<KeywordModel>(DataLoader.GetData("keywords_transport"));
                    break;
            }
        }

        protected List<string> GetRandomKeywords(KeywordModel keywordModel)
        {
            // The second NextDouble is a fresh draw, so the odds are uneven. Nouns come up with
            // 0.33, verbs with 0.67 × 0.33 ≈ 0.22, and adjectives with the remaining ≈ 0.45. The
            // whole chosen list is returned in a shuffled order.
            if (random.NextDouble() < 0.33)
            {
                return keywordModel.Nouns.OrderBy(x => Guid.NewGuid()).ToList();
            }
            else if (random.NextDouble() < 0.33)
            {
                return keywordModel.Verbs.OrderBy(x => Guid.NewGuid()).ToList();
            }
            else
            {
                return keywordModel.Adjectives.OrderBy(x => Guid.NewGuid()).ToList();
            }
        }

        /// <summary>
        /// This uses the same uneven odds as GetRandomKeywords. It returns one word paired with the
        /// list it came from, so the caller knows its word type. The word is null if that list is
        /// empty.
        /// </summary>
        protected KeyValuePair<string, WordType> GetRandomKeyword(KeywordModel keywordModel)
        {
            if (random.NextDouble() < 0.33)
            {
                return new KeyValuePair<string, WordType>(keywordModel.Nouns.OrderBy(x => Guid.NewGuid()).FirstOrDefault(), WordType.Noun);
            }
            else if (random.NextDouble() < 0.33)
            {
                return new KeyValuePair<string, WordType>(keywordModel.Verbs.OrderBy(x => Guid.NewGuid()).FirstOrDefault(), WordType.Verb);
            }
            else
            {
                return new KeyValuePair<string, WordType>(keywordModel.Adjectives.OrderBy(x => Guid.NewGuid()).FirstOrDefault(), WordType.Adjective);
            }
        }

        /// <summary>
        /// The chosen casing is applied to the caller's strings through ref. The casing is also
        /// returned so that AddResult can decide on colours.
        /// </summary>
        protected TextSize SetAndGetTextSize(Style style, ref string firstValue, ref string secondValue)
        {
            // A single draw against cumulative thresholds picks the casing. For example, for
            // CompoundWords, 0.45 is not below 0.3 but is below 0.6, so the result is Normal.
            var probability = random.NextDouble();
            // For a style with no case below, this default is returned and neither string is
            // changed.
            TextSize selectedTextSize = TextSize.UpperCase;
            switch (style)
            {
                case Style.CompoundWords:
                    selectedTextSize = probability < 0.3 ? TextSize.PascalCase :
                        probability < 0.6 ? TextSize.Normal :
                        probability < 0.9 ? TextSize.UpperCase : TextSize.Mix;

                    switch (selectedTextSize)
                    {
                        case TextSize.Normal:
                            // Normal and PascalCase capitalise firstValue in the same way, and
                            // this branch leaves secondValue untouched. firstValue[0] throws on an
                            // empty string.
                            firstValue = char.ToUpper(firstValue[0]) + firstValue.ToLower().Substring(1);
                            break;
                        case TextSize.UpperCase:
                            firstValue = firstValue.ToUpper();
                            break;
                        case TextSize.PascalCase:
                            firstValue = char.ToUpper(firstValue[0]) + firstValue.ToLower().Substring(1);
                            break;
                        case TextSize.Mix:
                            // Next(100) returns 0 to 99, so the <= 50 test covers 51 of 100
                            // values. That gives upper case 51% of the time and a capitalised word
                            // 49%.
                            probability = random.Next(100);
                            if (probability <= 50)
                            {
                                firstValue = firstValue.ToUpper();
                            }
                            else
                            {
                                firstValue = char.ToUpper(firstValue[0]) + firstValue.ToLower().Substring(1);
                            }
                            break;
                    }
                    break;
                case Style.Brandable:
                    // Brandable names split evenly between upper case and capitalised, and only
                    // firstValue is changed.
                    selectedTextSize = probability < 0.5 ? TextSize.UpperCase : TextSize.NormalSpace;
                    switch (selectedTextSize)
                    {
                        case TextSize.NormalSpace:
                            firstValue = char.ToUpper(firstValue[0]) + firstValue.ToLower().Substring(1);
                            break;
                        case TextSize.UpperCase:
                            firstValue = firstValue.ToUpper();
                            break;
                    }
                    break;
                case Style.Evocative:
                    // Evocative changes both parts, so both must be non-empty here. It uses
                    // PascalCase 80% of the time and Mix otherwise.
                    selectedTextSize = probability < 0.8 ? TextSize.PascalCase : TextSize.Mix;
                    switch (selectedTextSize)
                    {
                        case TextSize.PascalCase:
                            firstValue = char.ToUpper(firstValue[0]) + firstValue.ToLower().Substring(1);
                            secondValue = char.ToUpper(secondValue[0]) + secondValue.ToLower().Substring(1);
                            break;
                        case TextSize.Mix:
                            probability = random.Next(100);
                            // Mix always contrasts the two parts. A draw of 50 or less gives
                            // "WORD" + "word"; a higher draw gives "Word" + "WORD".
                            if(probability <= 50)
                            {
                                firstValue = firstValue.ToUpper();
                                secondValue = secondValue.ToLower();
                            }
                            else
                            {
                                firstValue = char.ToUpper(firstValue[0]) + firstValue.ToLower().Substring(1);
                                secondValue = secondValue.ToUpper();
                            }
                            break;
                    }
                    break;
            }

            return selectedTextSize;
        }

        protected void AddResult(Style style, string firstValue, string secondValue, ref List<ResultModel> results)
        {
            // One font is drawn per result and shared by both parts.
            var font = fonts[random.Next(0, fonts.Count)];
            var colorModel = helperService.GetBackgroundAndTextColor();

            // The strings are passed by ref, so the casing chosen here lands in the locals used to
            // build the result.
            var textSize = SetAndGetTextSize(style, ref firstValue, ref secondValue);

            bool useDifferentSizeTextColors = false;
            // Two text colours are considered only when there is a second part. PascalCase and Mix
            // always get them, Normal and UpperCase get them 20% of the time, and NormalSpace
            // never does. For example, a CompoundWords draw of 0.45 gives Normal, then a second
            // draw below 0.2 turns on the second colour.
            if (!string.IsNullOrEmpty(secondValue))
            {
                useDifferentSizeTextColors = textSize == TextSize.PascalCase || textSize == TextSize.Mix;
                if (!useDifferentSizeTextColors)
                    useDifferentSizeTextColors = textSize == TextSize.Normal || textSize == TextSize.UpperCase ? random.NextDouble() < 0.2 : false;
            }

            var txtColor = colorModel.TextColor;
            // The second part's colour comes from the background colour, not from the colour
            // model's text colour.
            var foregroundColor = useDifferentSizeTextColors ? helperService.GetTextColor(colorModel.BackgroundColor) : txtColor;

            if (useDifferentSizeTextColors)
            {
                // The two branches build the same model and differ only in the colour of the
                // second part. The second argument marks Evocative results.
                results.Add(
                    new ResultModel(messenger,
                    style == Style.Evocative,
                    new ValueModel(new List<ValueDataModel>()
                    {
                        new ValueDataModel(firstValue, txtColor, font),
                        new ValueDataModel(secondValue, foregroundColor, font)
                    }, colorModel.BackgroundColor), false));
            }
            else
            {
                results.Add(
                    new ResultModel(messenger, style == Style.Evocative, new ValueModel(new List<ValueDataModel>()
                        {
                            new ValueDataModel(firstValue, txtColor, font),
                            new ValueDataModel(secondValue, txtColor, font)
                        }, colorModel.BackgroundColor), false));
            }
        }

        #region commands
        private IMvxAsyncCommand<ResultModel> _itemClickCommand;
        public IMvxAsyncCommand<ResultModel> ItemClickCommand
        {
            get
            {
                // The command is created on first access and cached in the backing field, so
                // bindings keep getting the same instance.
                return _itemClickCommand ?? (_itemClickCommand = new MvxAsyncCommand<ResultModel>(async (model) =>
                {
                    // The model is stored before any ad is shown, so ContinueCommand can still
                    // find it when it runs later.
                    selectedModel = model;
                    // When TryShowAd returns false, navigation happens at once. When it returns
                    // true, this command does not navigate.
                    if (!TryShowAd())
                    {
                        await ContinueCommand.ExecuteAsync(null);
                    }
                }));
            }
        }

        private IMvxAsyncCommand _continueCommand;
        public IMvxAsyncCommand ContinueCommand
        {
            get
            {
                return _continueCommand ??= new MvxAsyncCommand(async () =>
                {
                    // The target comes from the static selectedModel, so a tap must have set it
                    // first. HideLoading runs only after the navigation call has completed.
                    await NavigationService.Navigate<ResultDetailsViewModel, ResultModel>(selectedModel);
                    loaderService.HideLoading();
                });
            }
        }
        #endregion

        #region properties
        MvxObservableCollection<BaseResultModel> _results;
        public MvxObservableCollection<BaseResultModel> Results
        {
            get => _results;
            // SetProperty notifies bindings of the change. GenerateResults always passes a new
            // collection instance, so every batch is reported.
            set => SetProperty(ref _results, value);
        }
        #endregion
    }
}
