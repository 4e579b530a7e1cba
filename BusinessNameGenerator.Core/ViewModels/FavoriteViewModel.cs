/*
 * Keeps every stored favorite in a master list loaded by Initialize, and exposes a sorted,
 * possibly filtered copy in Favorite for the screen to bind to. Searches, sort changes and add,
 * update and remove messages all rebuild that copy through SortNames, using the sort type saved in
 * settings. ViewCreated subscribes to the messages and reads allFavorite, so it relies on
 * Initialize having run first; ViewDestroy unsubscribes them. A removal keeps the deleted model so
 * that RestoreDeletedName can re-add it. Clicking an item may show an ad first, and otherwise
 * opens the editor for that item.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using BusinessNameGenerator.DataAccess;
using BusinessNameGenerator.Model;
using Microsoft.Extensions.Logging;
using MvvmCross.Commands;
using MvvmCross.Navigation;
using MvvmCross.Plugin.Messenger;
using MvvmCross.ViewModels;

namespace BusinessNameGenerator.Core.ViewModels;

public class FavoriteViewModel : BaseViewModel
{
    private readonly IFavoriteRepository _favoriteRepository;

    /// <summary>
    /// The list the sort popup edits; the user's choice is read back from the IsSelected flags on
    /// its RadioModel items.
    /// </summary>
    private List<RadioModel> sortOptions;
    private List<RadioModel> defaultSortOptions;

    /// <summary>
    /// Unfiltered favorites; Favorite is always rebuilt from this list or from a subset of it.
    /// </summary>
    private List<FavoriteModel> allFavorite;

    private MvxSubscriptionToken editFavoriteItemMessageToken;
    private MvxSubscriptionToken addFavoriteMessageToken;
    private MvxSubscriptionToken updateFavoriteMessageToken;
    private MvxSubscriptionToken removeFavoriteMessageToken;

    /// <summary>
    /// Set only by the remove handler after a successful delete, and read by RestoreDeletedName.
    /// </summary>
    private FavoriteModel deletedFavorite;
    /// <summary>
    /// Static, so the model chosen in ItemClickCommand is still there when ContinueCommand runs
    /// later, for example after an ad.
    /// </summary>
    private static FavoriteModel selectedModel;

    /// <summary>
    /// Raised with the removed model when a delete goes through, giving the view a chance to offer
    /// undo through RestoreDeletedName.
    /// </summary>
    public EventHandler<FavoriteModel> DeletedFavoriteEvent { get; set; }

    public FavoriteViewModel(ILoggerFactory logProvider, IMvxNavigationService navigationService, IFavoriteRepository favoriteRepository) : base(logProvider, navigationService)
    {
        _favoriteRepository = favoriteRepository;

        // Each option's value is its SortType; the option whose type equals the saved setting
        // starts selected.
        defaultSortOptions = new List<RadioModel> {
            new RadioModel(GetTranslation(Model.LanguageKey.SortAZ), (int)SortType.NameAsc, SettingsService.SelectedSortType == SortType.NameAsc),
            new RadioModel(GetTranslation(Model.LanguageKey.SortZA), (int)SortType.NameDesc, SettingsService.SelectedSortType == SortType.NameDesc),
            new RadioModel(GetTranslation(Model.LanguageKey.SortDateAsc), (int)SortType.DateAsc, SettingsService.SelectedSortType == SortType.DateAsc),
            new RadioModel(GetTranslation(Model.LanguageKey.SortDateDesc), (int)SortType.DateDesc, SettingsService.SelectedSortType == SortType.DateDesc )
        };

        // Both fields start as the same list instance.
        sortOptions = defaultSortOptions;
    }

    public override async Task Initialize()
    {
        await base.Initialize();

        var favorite = await _favoriteRepository.GetAll();
        // Wraps each stored entity in a FavoriteModel that holds the messenger, so items can
        // publish messages such as EditFavoriteItemMessage.
        allFavorite = favorite.Select(x => new FavoriteModel(messenger, x)).ToList();
    }

    public override void ViewCreated()
    {
        base.ViewCreated();

        // Subscribed with a strong reference; the other subscriptions use the messenger's default,
        // and each token is kept in a field until ViewDestroy.
        editFavoriteItemMessageToken = messenger.Subscribe<EditFavoriteItemMessage>(message =>
        {
            ItemClickCommand.Execute(message.Sender as FavoriteModel);
        }, MvxReference.Strong);

        // This handler also receives the AddFavoriteMessage that RestoreDeletedName publishes,
        // which is how an undone item comes back into the list.
        addFavoriteMessageToken = messenger.Subscribe<AddFavoriteMessage>(message =>
        {
            var favorite = new FavoriteModel(messenger, message.Entity);
            if (favorite != null)
            {
                allFavorite.Add(favorite);
                // Sorting the full list rebuilds Favorite from every item, so an active search
                // filter is dropped.
                SortNames(allFavorite);

                IsNoResults = Favorite.Count == 0;
            }
        });

        updateFavoriteMessageToken = messenger.Subscribe<UpdateFavoriteMessage>(message =>
        {
            // Matches on the entity Id; an update for an Id not in the list is ignored.
            var favorite = allFavorite.FirstOrDefault(x => x.Entity.Id == message.Model.Entity.Id);
            if (favorite != null)
            {
                favorite.UpdateData(message.Model.Value);
                SortNames(allFavorite);

                IsNoResults = Favorite.Count == 0;
            }
        });

        removeFavoriteMessageToken = messenger.Subscribe<RemoveFavoriteMessage>(async message =>
        {
            var model = allFavorite.FirstOrDefault(x => x.Entity.Id == message.Entity.Id);
            if (model != null)
            {
                allFavorite.Remove(model);
                // Removes in place from both lists without sorting again, since taking an item out
                // leaves the remaining order unchanged.
                Favorite.Remove(model);
                IsNoResults = Favorite.Count == 0;

                // When the message only reports a removal already done elsewhere, no second delete
                // runs and no undo is offered.
                var isRemoved = message.IsRemoveFromFavorite;
                if (isRemoved)
                {
                    isRemoved = await _favoriteRepository.Delete(model.Entity.Id);
                }

                if (isRemoved)
                {
                    deletedFavorite = model;
                    DeletedFavoriteEvent?.Invoke(this, model);
                }
            }
        });

        // Builds the first visible list from the data Initialize loaded.
        SortNames(allFavorite);

        IsNoResults = !Favorite.Any();
    }

    public override void ViewDestroy(bool viewFinishing = true)
    {
        messenger.Unsubscribe<EditFavoriteItemMessage>(editFavoriteItemMessageToken);
        messenger.Unsubscribe<AddFavoriteMessage>(addFavoriteMessageToken);
        messenger.Unsubscribe<UpdateFavoriteMessage>(updateFavoriteMessageToken);
        messenger.Unsubscribe<RemoveFavoriteMessage>(removeFavoriteMessageToken);
        base.ViewDestroy(viewFinishing);
    }

    /// <summary>
    /// Expects deletedFavorite to have been set by an earlier removal, and clears it only after the
    /// re-add succeeds, so a failed attempt can be tried again.
    /// </summary>
    public async Task RestoreDeletedName()
    {
        var isAdded = await _favoriteRepository.Add(deletedFavorite.Entity);
        if (isAdded)
        {
            // The item returns to the list only through the add handler, not by a direct insert
            // here.
            messenger.Publish(new AddFavoriteMessage(this, deletedFavorite.Entity));
            deletedFavorite = null;
        }
        else
        {
            ShowToast(Model.LanguageKey.SomethingWentWrong);
        }
    }

    public void ShowSortOptions()
    {
        void saveSortOption()
        {
            // Turns the selected option's int Value back into a SortType; for example, choosing
            // "Z-A" stores SortType.NameDesc.
            SettingsService.SelectedSortType = (SortType)sortOptions.FirstOrDefault(x => x.IsSelected).Value;
            // Re-sorts only the visible items, so a current search filter stays in effect.
            SortNames(Favorite.ToList());
        }

        void cancelSortOptions()
        {
            sortOptions = defaultSortOptions;
        }

        popupService.ShowRadioGroupPopup(GetTranslation(Model.LanguageKey.SortNames), sortOptions, saveSortOption, cancelSortOptions);
    }

    /// <summary>
    /// Matches case-insensitively by lowercasing both sides, on either text; "cafe" matches "My
    /// Cafe". A null or empty value shows all favorites.
    /// </summary>
    public void Search(string value)
    {
        SortNames(
            !string.IsNullOrEmpty(value)
                ? allFavorite.Where(x =>
                            x.PrimaryText.ToLower().Contains(value.ToLower())
                            || x.SecondaryText.ToLower().Contains(value.ToLower())
                 ).ToList()
                : allFavorite
        );

        IsNoResults = !Favorite.Any();
    }

    /// <summary>
    /// Replaces Favorite with a new collection ordered by the saved sort type; a value outside the
    /// four cases leaves Favorite unchanged. With NameDesc, "Alpha" and "Bravo" become "Bravo",
    /// "Alpha".
    /// </summary>
    private void SortNames(List<FavoriteModel> favorite)
    {
        switch (SettingsService.SelectedSortType)
        {
            case SortType.NameAsc:
                Favorite = new MvxObservableCollection<FavoriteModel>(
                    favorite.OrderBy(x => x.PrimaryText)
                );
                break;
            case SortType.NameDesc:
                Favorite = new MvxObservableCollection<FavoriteModel>(
                    favorite.OrderByDescending(x => x.PrimaryText)
                );
                break;
            case SortType.DateAsc:
                // Date sorts use the entity's stored Date, not the displayed text.
                Favorite = new MvxObservableCollection<FavoriteModel>(
                    favorite.OrderBy(x => x.Entity.Date)
                );
                break;
            case SortType.DateDesc:
                Favorite = new MvxObservableCollection<FavoriteModel>(
                    favorite.OrderByDescending(x => x.Entity.Date)
                    );
                break;
        }
    }

    private IMvxCommand<FavoriteModel> _itemClickCommand;
    public IMvxCommand<FavoriteModel> ItemClickCommand => _itemClickCommand ?? (_itemClickCommand = new MvxCommand<FavoriteModel>((model) =>
    {
        selectedModel = model;
        // When TryShowAd returns true, the editor is not opened here.
        if (!TryShowAd())
        {
            ContinueCommand.Execute();
        }
    }));

    private IMvxAsyncCommand _continueCommand;
    public IMvxAsyncCommand ContinueCommand => _continueCommand ?? (_continueCommand = new MvxAsyncCommand(async () =>
    {
        // Hides any loader still showing before leaving for the editor.
        loaderService.HideLoading();
        await NavigationService.Navigate<EditorViewModel, FavoriteModel>(selectedModel);
    }));

    private MvxObservableCollection<FavoriteModel> _favorite;
    public MvxObservableCollection<FavoriteModel> Favorite
    {
        get => _favorite;
        // SetProperty raises the change notification, so each new collection from SortNames is
        // rebound by the view.
        set => SetProperty(ref _favorite, value);
    }
}
