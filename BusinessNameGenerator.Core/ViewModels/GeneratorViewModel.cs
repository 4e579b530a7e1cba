#pragma warning disable 1998

using BusinessNameGenerator.Core.Models;
using Microsoft.Extensions.Logging;
using MvvmCross.Commands;
using MvvmCross.Navigation;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BusinessNameGenerator.Core.ViewModels
{
    /// <summary>
    /// Shows one randomly styled name from a pool of suggestions for the current generator type,
    /// and adds it to the favourites kept in settings.
    /// </summary>
    public class GeneratorViewModel : BaseViewModel
    {
        private IMvxCommand<bool> _backCommand;
        private IMvxAsyncCommand _copyCommand;
        private IMvxCommand<bool> _nextCommand;
        private IMvxAsyncCommand _favoriteCommand;

        public EventHandler BackEvent { get; set; }
        public EventHandler NextEvent { get; set; }
        public EventHandler FavoriteEvent { get; set; }
        public EventHandler<BoolEventArgs> UpdateFavoriteIconColorEvent { get; set; }
        public List<ResultModel> Results { get; set; }
        public ResultModel Result { get; set; }
        public List<ResultModel> Favorites { get; set; }
        public GeneratorType GeneratorType { get; set; }

        private readonly Random random = new Random();
        /// <summary>
        /// Names not yet shown. SetResults removes each name it hands out, so a name appears at
        /// most once until the type changes and the pool is reloaded.
        /// </summary>
        private readonly List<string> allNames = new List<string>();

        public GeneratorViewModel(ILoggerFactory logProvider, IMvxNavigationService navigationService) : base(logProvider, navigationService)
        {

        }

        public override void ViewCreated()
        {
            base.ViewCreated();

            // Runs only the first time the view is created, so coming back to the view keeps the
            // same results and favourites.
            if (Results == null)
            {
                // Favourites are stored as JSON in settings and read once here. The add-favourite
                // path later saves this list back whole.
                Favorites = JsonConvert.DeserializeObject<List<ResultModel>>(SettingsService.Favorite);
                Results = new List<ResultModel>();
                GeneratorType = GeneratorType.Brand;
                UpdateAllNames();
                // SetResults must run before First(); First() throws if the pool was empty.
                SetResults();
                Result = Results.First();
            }
        }

        /// <summary>
        /// Moves up to 20 random names from the pool into Results and returns how many moved. Once
        /// the pool is empty it returns 0 and adds nothing.
        /// </summary>
        public int SetResults()
        {
            // Sorting by a new Guid for each item shuffles the pool, so the 20 taken are a random
            // pick.
            var newDatas = allNames.OrderBy(x => Guid.NewGuid()).Take(20).ToList();
            newDatas.ForEach((x) => { allNames.Remove(x); });
            // The font is a random index over every Font value, from 0 to the number of values
            // minus one, so each font entry needs a distinct value with no gaps from 0. Adding a
            // font to the enum adds it here.
            Results.AddRange(newDatas.Select(x => new ResultModel(x, (Font)random.Next(0, Enum.GetValues(typeof(Font)).Length), Helper.GetRandomColor(), DefaultColor)));
            return newDatas.Count;
        }

        /// <summary>
        /// Changing the type throws away the current results and refills the pool from the new data
        /// set.
        /// </summary>
        public void SetGeneratorType(GeneratorType generatorType)
        {
            analyticsService.LogEvent($"SetGeneratorType: {generatorType}");
            Results.Clear();
            GeneratorType = generatorType;
            UpdateAllNames();
            SetResults();
            Result = Results.First();
        }

        /// <summary>
        /// Reloads the pool from a data set named after the current type. A type not listed in the
        /// switch leaves the pool empty.
        /// </summary>
        private void UpdateAllNames()
        {
            allNames.Clear();

            switch (GeneratorType)
            {
                case GeneratorType.Brand:
                    allNames.AddRange(JsonConvert.DeserializeObject<List<string>>(DataLoader.GetData("brand")));
                    break;
                case GeneratorType.Company:
                    allNames.AddRange(JsonConvert.DeserializeObject<List<string>>(DataLoader.GetData("company")));
                    break;
                case GeneratorType.Shop:
                    allNames.AddRange(JsonConvert.DeserializeObject<List<string>>(DataLoader.GetData("shop_and_business")));
                    break;
                default:
                    break;
            }
        }

        public IMvxCommand<bool> BackCommand
        {
            get
            {
                return _backCommand ?? (_backCommand = new MvxCommand<bool>(isViewCreated =>
                {
                    BackEvent?.Invoke(null, EventArgs.Empty);
                }));
            }
        }

        public IMvxAsyncCommand CopyCommand
        {
            get
            {
                return _copyCommand ?? (_copyCommand = new MvxAsyncCommand(async () =>
                {
                    analyticsService.LogEvent("CopyCommand", "Result", Result.Name);
                    await ProcessIsBusy(() =>
                    {
                        CopyName(Result.Name);
                    });
                }));
            }
        }

        public IMvxCommand<bool> NextCommand
        {
            get
            {
                return _nextCommand ?? (_nextCommand = new MvxCommand<bool>(isViewCreated =>
                {
                    NextEvent?.Invoke(null, EventArgs.Empty);
                }));
            }
        }

        public IMvxAsyncCommand FavoriteCommand
        {
            get
            {
                return _favoriteCommand ?? (_favoriteCommand = new MvxAsyncCommand(async () =>
                {
                    analyticsService.LogEvent("FavoriteCommand", "Result", Result.Name);
                    await ProcessIsBusy(() =>
                    {
                        try
                        {
                            // A duplicate is the same name, colour and font. The same name in
                            // another style counts as a new favourite.
                            if (Favorites.Any(x => x.Name == Result.Name && x.Color == Result.Color && x.Font == Result.Font))
                            {
                                ShowToast(LanguageKey.TheNameHasAlreadyBeenAddedToFavorites);
                                return;
                            }

                            // Each favourite gets a new Id, so the saved copy can be told apart
                            // from others with the same name.
                            Result.Id = Guid.NewGuid();
                            Favorites.Add(Result);
                            ShowToast(LanguageKey.AddedToFavorites);
                            // Saving comes after the list changes and before the reload message,
                            // so anything that handles the message can read the updated list.
                            SettingsService.Favorite = JsonConvert.SerializeObject(Favorites);
                            messenger.Publish(new ReloadFavoriteMessage(this));
                            UpdateFavoriteIconColorEvent?.Invoke(this, BoolEventArgs.True);
                        }
                        catch (Exception ex)
                        {
                            analyticsService.LogError($"{GetType().Name}.FavoriteCommand: {ex.Message}");
                            ShowToast(LanguageKey.Error);
                        }
                    });
                }));
            }
        }
    }
}

#pragma warning restore 1998
