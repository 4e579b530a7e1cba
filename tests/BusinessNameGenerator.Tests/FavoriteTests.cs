using Android.App;
using BusinessNameGenerator.Core.ViewModels;
using BusinessNameGenerator.DataAccess;
using BusinessNameGenerator.Droid.Common;
using BusinessNameGenerator.Droid.Views;
using BusinessNameGenerator.Host;
using BusinessNameGenerator.Model;
using Google.Android.Material.Snackbar;
using MvvmCross;
using Xunit;

namespace BusinessNameGenerator.Tests
{
    public class FavoriteTests : AppTestBase
    {
        /// <summary>
        /// Joins the two texts with "|", so a one-part favourite shows as "GoodBrand|" and a
        /// two-part one as "Good|Brand". The sort table below uses this form.
        /// </summary>
        private static List<string> Shown(FavoriteViewModel favorites) => favorites.Favorite.Select(f => f.PrimaryText + "|" + f.SecondaryText).ToList();

        [Fact]
        public async Task HeartOnAGeneratedName_SavesIt_SecondTapRemovesIt_TheTabFollows_AndItSurvivesARestart()
        {
            // The main screen opens with two stored favourites (see StartTests), so the counts
            // below are 3 after adding one and 2 after removing it.
            await StartOnMainScreen();
            var favorites = Tab<FavoriteViewModel>();
            var home = Tab<HomeViewModel>();
            await home.ButtonClickCommand.ExecuteAsync(home.Buttons[0]);
            AndroidHost.WaitForIdle();
            // Saving the settings with their defaults opens the brand generator.
            Tap(ViewModel<BrandGeneratorSettingsViewModel>().SaveCommand);
            var result = ViewModel<BrandGeneratorViewModel>().Results.OfType<ResultModel>().First();
            var name = string.Join("", result.Value.PrimaryTextData.Select(x => x.Text));

            result.FavoriteCommand.Execute();
            // Favouriting finishes asynchronously. The test waits for both the heart flag and the
            // tab count so that neither is read early.
            Until(() => result.IsFavorite && favorites.Favorite.Count == 3);
            Assert.Equal("ic_heart", result.FavoriteIcon);
            Assert.Contains("[toast] " + Text(LanguageKey.AddedToFavorites), Output);
            Assert.Contains(favorites.Favorite, f => f.PrimaryText == name);

            result.FavoriteCommand.Execute();
            Until(() => !result.IsFavorite && favorites.Favorite.Count == 2);
            Assert.Contains("[toast] " + Text(LanguageKey.RemovedFromFavorites), Output);

            // The name is favourited a third time before Start(), so after the restart it can only
            // reach the tab by being read back from storage.
            result.FavoriteCommand.Execute();
            Until(() => result.IsFavorite);
            Start();
            // Tab<> is resolved again because the restart builds a new view model.
            Assert.Contains(Tab<FavoriteViewModel>().Favorite, f => f.PrimaryText == name);
        }

        [Fact]
        public async Task FavoritesTab_SearchesSortsDeletesWithUndoAndCopies()
        {
            await StartOnMainScreen();
            var favorites = Tab<FavoriteViewModel>();

            // Search ignores case: "BRAND" matches both samples and "zentro" matches none. An
            // empty query brings the full list back.
            favorites.Search("BRAND");
            Assert.Equal(2, favorites.Favorite.Count);
            favorites.Search("zentro");
            Assert.True(favorites.IsNoResults);
            favorites.Search("");
            Assert.False(favorites.IsNoResults);

            // Each key is both the item index in the sort popup and the SortType value, so the
            // popup order must follow the enum order.
            var orders = new Dictionary<int, string[]>
            {
                [0] = new[] { "Good|Brand", "GoodBrand|" },
                [1] = new[] { "GoodBrand|", "Good|Brand" },
                [2] = new[] { "Good|Brand", "GoodBrand|" },
                [3] = new[] { "GoodBrand|", "Good|Brand" }
            };
            foreach (var (option, order) in orders)
            {
                favorites.ShowSortOptions();
                var popup = (AlertDialog)Dialog.LastShown;
                Assert.Equal(4, popup.Items.Count);
                popup.ChooseItem(option);
                popup.ClickButton(AlertDialog.ButtonPositive);
                Assert.Equal((SortType)option, SettingsService.SelectedSortType);
                Assert.Equal(order, Shown(favorites));
            }

            // After the last sort (option 3) the first row is "GoodBrand|", which is why the
            // snackbar names 'GoodBrand'.
            favorites.Favorite[0].DeleteCommand.Execute();
            Until(() => favorites.Favorite.Count == 1 && Snackbar.LastShown != null);
            // The stored row is gone while the snackbar is still up, and Undo writes it back.
            Assert.Single(await Mvx.IoCProvider.Resolve<IFavoriteRepository>().GetAll());
            Assert.Contains($"[snackbar] 'GoodBrand' {Text(LanguageKey.DeletedFromFavorites)} ({Text(LanguageKey.Undo)})", Output);
            Snackbar.LastShown.PerformAction();
            Until(() => favorites.Favorite.Count == 2);
            Assert.Equal(2, (await Mvx.IoCProvider.Resolve<IFavoriteRepository>().GetAll()).Count);

            // Copying a two-part name joins its parts with a space.
            favorites.Favorite.First(f => f.SecondaryText == "Brand").CopyCommand.Execute();
            Assert.Contains("[clipboard] Good Brand", Output);
            Assert.Contains($"[toast] {Text(LanguageKey.Name)} 'Good Brand' {Text(LanguageKey.Copy)}", Output);
        }

        /// <summary>
        /// An interstitial that shows at once and is closed by the user.
        /// </summary>
        private sealed class ClosedAd : Android.Gms.Ads.Interstitial.InterstitialAd
        {
            public Activity ShownOn { get; private set; }

            /// <summary>
            /// Fires the shown and dismissed callbacks at once, so the flow goes on as if the user
            /// had closed the ad straight away.
            /// </summary>
            public override void Show(Activity activity)
            {
                ShownOn = activity;
                FullScreenContentCallback.OnAdShowedFullScreenContent();
                FullScreenContentCallback.OnAdDismissedFullScreenContent();
            }
        }

        [Fact]
        public async Task BackFromTheEditor_OpeningAFavouriteAgain_TheAdShowsOverTheMainScreen_ThenTheEditorOpens()
        {
            await StartOnMainScreen();
            var main = Screen;
            // No ad is set yet, so this first open goes straight to the editor. Back must return
            // to the same main instance.
            Tab<FavoriteViewModel>().ItemClickCommand.Execute(Tab<FavoriteViewModel>().Favorite[0]);
            AndroidHost.WaitForIdle();
            Screen.OnBackPressed();
            AndroidHost.WaitForIdle();
            Assert.Same(main, Screen);
            var ad = new ClosedAd();
            // The ad is set only after coming back, so only the second open goes through it.
            InterstitialAdManager.InterstitialAd = ad;

            Tab<FavoriteViewModel>().ItemClickCommand.Execute(Tab<FavoriteViewModel>().Favorite[0]);
            AndroidHost.WaitForIdle();

            // The ad must be shown on the main screen, and the editor opens only after it is
            // dismissed.
            Assert.Same(main, ad.ShownOn);
            Assert.IsType<EditorActivity>(Screen);
        }

        [Fact]
        public async Task FirstRun_MovesLegacyFavoritesIntoTheTable()
        {
            // Legacy favourites live as a JSON string in settings. The first start moves them into
            // the repository and clears the setting to empty.
            SettingsService.Favorite = "[{\"Id\":null,\"Name\":\"Lumora\",\"Font\":3,\"Color\":\"Red\"},{\"Id\":null,\"Name\":\"Zentro\",\"Font\":7,\"Color\":\"Blue\"}]";

            await StartOnMainScreen();

            Assert.Equal(string.Empty, SettingsService.Favorite);
            var stored = await Mvx.IoCProvider.Resolve<IFavoriteRepository>().GetAll();
            // 4 = the two samples + the two legacy entries.
            Assert.Equal(4, stored.Count);
            var legacy = stored.Select(s => s.Value).Where(v => v.PrimaryTextData[0].Text is "Lumora" or "Zentro").ToList();
            Assert.Equal(2, legacy.Count);
            // Migrated entries must get a background colour that differs from their text colour.
            Assert.All(legacy, v => Assert.NotEqual(v.BackgroundColor.ToArgb(), v.PrimaryTextData[0].Color.ToArgb()));
            Assert.Equal(4, Tab<FavoriteViewModel>().Favorite.Count);
        }
    }
}
