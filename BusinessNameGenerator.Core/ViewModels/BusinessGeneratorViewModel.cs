/*
 * Receives the chosen category and length, loads the matching list of names, and shows them as
 * styled result cards, 30 names per page. SpecificPrepare stores the parameters, and ViewCreated
 * loads the fonts. A background task then runs InitData, which deserializes, filters and shuffles
 * the names, and GenerateResults, which adds the first page. Each later call to GenerateResults
 * adds the next page to Results, and the list is reshuffled once every name has been shown.
 * Clicking a result stores it in a static field, and ContinueCommand passes it to the details
 * screen.
 */
using Microsoft.Extensions.Logging;
using MvvmCross.Commands;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;
using System.Collections.Generic;
using System.Linq;
using System;
using MvvmCross;
using System.Drawing;
using BusinessNameGenerator.Model;
using BusinessNameGenerator.DataAccess;
using Newtonsoft.Json;
using System.Threading.Tasks;
using BusinessNameGenerator.Model.Common;
using Font = BusinessNameGenerator.Model.Font;

namespace BusinessNameGenerator.Core.ViewModels
{
    public class BusinessGeneratorViewModel : BaseViewModel<GeneratorSettingsModel>
    {
        /// <summary>
        /// The field is static, so it is shared by every instance; ContinueCommand reads whatever
        /// was clicked last.
        /// </summary>
        static ResultModel selectedModel;

        /// <summary>
        /// Holds the filtered, shuffled names; it stays null until InitData runs, and the next page
        /// is read from it.
        /// </summary>
        private List<string> allNames;
        private List<Font> fonts;
        /// <summary>
        /// Offset of the next page in allNames; it grows by 30 on each call and is reset to 0 when
        /// the list is exhausted.
        /// </summary>
        private int skip = 0;

        public BusinessNameCategory Category { get; set; }
        public Length Length { get; set; }

        Random random = new();

        public BusinessGeneratorViewModel(ILoggerFactory logProvider, IMvxNavigationService navigationService) : base(logProvider, navigationService)
        { }

        /// <summary>
        /// Only copies the navigation parameter; the data is loaded later in ViewCreated.
        /// </summary>
        public override void SpecificPrepare(GeneratorSettingsModel parameter)
        {
            Category = parameter.Category;
            Length = parameter.WordsLength;
        }

        public override void ViewCreated()
        {
            base.ViewCreated();

            // Fonts are loaded first because GenerateResults picks a font for each name.
            fonts = Helper.GetFonts();

            // Loading and styling run on a background task, and the task is not awaited, so
            // ViewCreated returns at once.
            _ = Task.Run(async () =>
            {
                // Disposing the value from Loading closes the loading indicator when the using
                // block ends, after the first page is built.
                using (loaderService.Loading(GetTranslation(LanguageKey.please_wait)))
                {
                    await Task.Delay(500);
                    InitData();
                    GenerateResults();
                }
            });
        }

        /// <summary>
        /// Builds one page of up to 30 styled results and appends it to Results. Any exception,
        /// including one from calling this before InitData has filled allNames, is logged and
        /// leaves Results as it was.
        /// </summary>
        public void GenerateResults()
        {
            try
            {
                List<ResultModel> results = new();
                // Paging example with 75 names: the first three calls take items 0–29, 30–59 and
                // then the remaining 15, leaving skip at 90. The fourth call gets an empty page
                // and falls through to the reshuffle below.
                List<string> sentNames = allNames.Skip(skip).Take(30).ToList();
                skip += 30;

                if (sentNames.Count == 0)
                {
                    // When the list is exhausted, it is shuffled again and paging restarts from 0,
                    // so names repeat in a new order. If allNames is empty, the retry is also
                    // empty and only the ad item can be added.
                    allNames = allNames.OrderBy(x => Guid.NewGuid()).ToList();
                    skip = 0;
                    sentNames = allNames.Skip(skip).Take(30).ToList();
                    skip += 30;
                }

                foreach (string name in sentNames)
                {
                    // The upper bound of Random.Next is exclusive, so every index from 0 to
                    // fonts.Count − 1 can be chosen.
                    Font font = fonts[random.Next(0, fonts.Count)];
                    Model.Common.ColorModel colors = helperService.GetBackgroundAndTextColor();
                    string value = string.Empty;
                    // The value is title-cased before it is stored, so the raw name's casing is
                    // never shown.
                    SetTextSize(name, ref value);

                    AddResult(value, colors.BackgroundColor, colors.TextColor, font, ref results);
                }

                // Existing results are copied into a new list, and the new page is appended after
                // them.
                List<BaseResultModel> list = Results != null ? Results.ToList() : new();
                list.AddRange(results);

                // For users who are not pro, one ad item is added after every page.
                if (!SettingsService.IsPro)
                    list.Add(new ResultAdModel());

                // The whole collection is replaced instead of added to, so SetProperty raises one
                // change notification for the new collection.
                Results = new(list);
            }
            catch (Exception ex)
            {
                LogError(ex);
            }
        }

        /// <summary>
        /// Wraps the text in a single ValueDataModel with its text colour and font, places that
        /// inside a ValueModel with the background colour, and adds the resulting ResultModel to
        /// results.
        /// </summary>
        private void AddResult(string value, Color backgroundColor, Color textColor, Font font, ref List<ResultModel> results)
        {
            results.Add(new ResultModel(messenger, false, new ValueModel(new List<ValueDataModel>()
            {
                new ValueDataModel(value, textColor, font)
            }, backgroundColor), false));
        }

        /// <summary>
        /// Splits on single spaces and capitalises the first letter of each word while lowercasing
        /// the rest; for example, "blue OCEAN shop" becomes "Blue Ocean Shop".
        /// </summary>
        private void SetTextSize(string name, ref string value)
        {
            List<string> list = name.Split(' ').ToList();

            // A one-word name is transformed in place; for example, "ACME" becomes "Acme".
            if (list.Count == 1)
                value = char.ToUpper(name[0]) + name.ToLower().Substring(1);
            else if(list.Count == 2)
                value = char.ToUpper(list[0][0]) + list[0].ToLower().Substring(1) + " " + char.ToUpper(list[1][0]) + list[1].ToLower().Substring(1);
            else
            {
                string titleCased = string.Empty;

                // Each word is added with a leading space, so the result starts with a space until
                // the Trim below removes it.
                list.ForEach(x =>
                {
                    titleCased += $" {char.ToUpper(x[0]) + x.ToLower().Substring(1)}";
                });

                value = titleCased.Trim();
            }
        }

        /// <summary>
        /// Rebuilds allNames from scratch from the JSON string list whose data key matches the
        /// category.
        /// </summary>
        private void InitData()
        {
            allNames = new();

            switch (Category)
            {
                case BusinessNameCategory.Advertising:
                    allNames.AddRange(JsonConvert.DeserializeObject<List<string>>(DataLoader.GetData("category_advertising")));
                    break;
                case BusinessNameCategory.Agritourism:
                    allNames.AddRange(JsonConvert.DeserializeObject<List<string>>(DataLoader.GetData("category_agritourism")));
                    break;
                case BusinessNameCategory.Art:
                    allNames.AddRange(JsonConvert.DeserializeObject<List<string>>(DataLoader.GetData("category_art")));
                    break;
                case BusinessNameCategory.Business:
                    allNames.AddRange(JsonConvert.DeserializeObject<List<string>>(DataLoader.GetData("category_business")));
                    break;
                case BusinessNameCategory.Care:
                    allNames.AddRange(JsonConvert.DeserializeObject<List<string>>(DataLoader.GetData("category_care")));
                    break;
                case BusinessNameCategory.Catering:
                    allNames.AddRange(JsonConvert.DeserializeObject<List<string>>(DataLoader.GetData("category_catering")));
                    break;
                case BusinessNameCategory.Clothes:
                    allNames.AddRange(JsonConvert.DeserializeObject<List<string>>(DataLoader.GetData("category_clothes")));
                    break;
                case BusinessNameCategory.Construction:
                    allNames.AddRange(JsonConvert.DeserializeObject<List<string>>(DataLoader.GetData("category_construction")));
                    break;
                case BusinessNameCategory.Cosmetics:
                    allNames.AddRange(JsonConvert.DeserializeObject<List<string>>(DataLoader.GetData("category_cosmetics")));
                    break;
                case BusinessNameCategory.CyberSecurity:
                    allNames.AddRange(JsonConvert.DeserializeObject<List<string>>(DataLoader.GetData("category_cyber_security")));
                    break;
                case BusinessNameCategory.Ecommerce:
                    allNames.AddRange(JsonConvert.DeserializeObject<List<string>>(DataLoader.GetData("category_ecommerce")));
                    break;
                case BusinessNameCategory.Education:
                    allNames.AddRange(JsonConvert.DeserializeObject<List<string>>(DataLoader.GetData("category_education")));
                    break;
                case BusinessNameCategory.Food:
                    allNames.AddRange(JsonConvert.DeserializeObject<List<string>>(DataLoader.GetData("category_food")));
                    break;
                case BusinessNameCategory.Games:
                    allNames.AddRange(JsonConvert.DeserializeObject<List<string>>(DataLoader.GetData("category_games")));
                    break;
                case BusinessNameCategory.Graphics:
                    allNames.AddRange(JsonConvert.DeserializeObject<List<string>>(DataLoader.GetData("category_graphics")));
                    break;
                case BusinessNameCategory.Hairdressing:
                    allNames.AddRange(JsonConvert.DeserializeObject<List<string>>(DataLoader.GetData("category_hairdressing")));
                    break;
                case BusinessNameCategory.Handel:
                    allNames.AddRange(JsonConvert.DeserializeObject<List<string>>(DataLoader.GetData("category_handel")));
                    break;
                case BusinessNameCategory.IT:
                    allNames.AddRange(JsonConvert.DeserializeObject<List<string>>(DataLoader.GetData("category_it")));
                    break;
                case BusinessNameCategory.Legal:
                    allNames.AddRange(JsonConvert.DeserializeObject<List<string>>(DataLoader.GetData("category_legal")));
                    break;
                case BusinessNameCategory.Moto:
                    allNames.AddRange(JsonConvert.DeserializeObject<List<string>>(DataLoader.GetData("category_moto")));
                    break;
                case BusinessNameCategory.Movies:
                    allNames.AddRange(JsonConvert.DeserializeObject<List<string>>(DataLoader.GetData("category_movies")));
                    break;
                case BusinessNameCategory.Music:
                    allNames.AddRange(JsonConvert.DeserializeObject<List<string>>(DataLoader.GetData("category_music")));
                    break;
                case BusinessNameCategory.Photography:
                    allNames.AddRange(JsonConvert.DeserializeObject<List<string>>(DataLoader.GetData("category_photography")));
                    break;
                case BusinessNameCategory.Repair:
                    allNames.AddRange(JsonConvert.DeserializeObject<List<string>>(DataLoader.GetData("category_repair")));
                    break;
                case BusinessNameCategory.Security:
                    allNames.AddRange(JsonConvert.DeserializeObject<List<string>>(DataLoader.GetData("category_security")));
                    break;
                case BusinessNameCategory.Tourism:
                    allNames.AddRange(JsonConvert.DeserializeObject<List<string>>(DataLoader.GetData("category_tourism")));
                    break;
                case BusinessNameCategory.Transport:
                    allNames.AddRange(JsonConvert.DeserializeObject<List<string>>(DataLoader.GetData("category_transport")));
                    break;
                // Any category not listed leaves allNames empty.
                default:
                    break;
            }

            // Length counts every character, including spaces: Short is up to 10 characters,
            // Medium is 11–20 and Long is more than 20. For example, "Sun Bakery" has 10
            // characters and counts as Short.
            switch (Length)
            {
                case Length.Short:
                    allNames = allNames.Where(x => x.Length <= 10).OrderBy(x => Guid.NewGuid()).ToList();
                    break;
                case Length.Medium:
                    allNames = allNames.Where(x => x.Length > 10 && x.Length <= 20).OrderBy(x => Guid.NewGuid()).ToList();
                    break;
                case Length.Long:
                    allNames = allNames.Where(x => x.Length > 20).OrderBy(x => Guid.NewGuid()).ToList();
                    break;
            }

            // This shuffle runs for every Length value, including one not handled by the switch
            // above, whose list stays unfiltered.
            allNames = allNames.OrderBy(x => Guid.NewGuid()).ToList();
        }

        #region ItemClick
        private IMvxAsyncCommand<ResultModel> _itemClickCommand;
        public IMvxAsyncCommand<ResultModel> ItemClickCommand
        {
            get
            {
                // The clicked model is saved before the ad check, so ContinueCommand can still
                // find it if it runs later.
                return _itemClickCommand ??= new MvxAsyncCommand<ResultModel>(async (ResultModel model) =>
                {
                    selectedModel = model;

                    // ContinueCommand runs directly only when TryShowAd returns false.
                    if (!TryShowAd())
                        await ContinueCommand.ExecuteAsync();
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
                    // Navigation uses the static selectedModel, not a command parameter.
                    await NavigationService.Navigate<ResultDetailsViewModel, ResultModel>(selectedModel);
                    // The loader is hidden only after navigation has been awaited.
                    loaderService.HideLoading();
                });
            }
        }
        #endregion

        private MvxObservableCollection<BaseResultModel> _results;
        /// <summary>
        /// The list of results and ad items shown to the user; it is null until the first
        /// GenerateResults call completes.
        /// </summary>
        public MvxObservableCollection<BaseResultModel> Results
        {
            get => _results;
            set => SetProperty(ref _results, value);
        }
    }
}
