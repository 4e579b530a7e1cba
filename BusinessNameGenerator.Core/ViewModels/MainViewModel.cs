/*
 * Hosts the app's main screens and handles favorite toggling and copying for the whole app.
 * ShowInitialViewModelsCommand opens Home, Pro, Favorites and Settings together, leaving out Pro
 * for Pro users. ViewCreated subscribes to FavoriteMessage, which adds or deletes a result in the
 * repository and then publishes AddFavoriteMessage or RemoveFavoriteMessage so the favorites list
 * can update. It also subscribes to CopyMessage and shows the connection error popup; ViewDestroy
 * drops both subscriptions.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using BusinessNameGenerator.DataAccess;
using BusinessNameGenerator.Model;
using BusinessNameGenerator.Service;
using Microsoft.Extensions.Logging;
using MvvmCross.Commands;
using MvvmCross.Navigation;
using MvvmCross.Plugin.Messenger;

namespace BusinessNameGenerator.Core.ViewModels;

public class MainViewModel : BaseViewModel
{
    private readonly IFavoriteRepository _favoriteRepository;

    private MvxSubscriptionToken favoriteMessageToken;
    private MvxSubscriptionToken copyMessageToken;

    public IMvxAsyncCommand ShowInitialViewModelsCommand { get; }

    public MainViewModel(ILoggerFactory logProvider, IMvxNavigationService navigationService, IFavoriteRepository favoriteRepository) : base(logProvider, navigationService)
    {
        _favoriteRepository = favoriteRepository;

        ShowInitialViewModelsCommand = new MvxAsyncCommand(ShowInitialViewModels);
    }

    public override void ViewCreated()
    {
        base.ViewCreated();

        // The handler is an async lambda that no caller awaits, so the catch below is the only
        // place its failures, including a Sender that is not a ResultModel, are logged and
        // reported.
        favoriteMessageToken = messenger.Subscribe<FavoriteMessage>(async message =>
        {
            try
            {
                var item = (ResultModel)message.Sender;

                // Looks the favorite up by the result's Value text, so a name counts as a favorite
                // when a stored entry has the same value.
                var favorite = await _favoriteRepository.Get(item.Value);
                if (favorite != null) // item is favorite
                {
                    // Deletes by the stored entry's Id, and only changes the item's state after
                    // the repository reports success.
                    var isRemoved = await _favoriteRepository.Delete(favorite.Id);

                    if (isRemoved)
                    {
                        item.IsFavorite = false;
                        // FavoriteViewModel's remove handler receives this message and takes the
                        // entry out of its lists.
                        messenger.Publish(new RemoveFavoriteMessage(this, favorite, false));
                        ShowToast(Model.LanguageKey.RemovedFromFavorites);
                    }
                    else
                    {
                        ShowToast(Model.LanguageKey.SomethingWentWrong);
                    }
                }
                else // item is not favorite
                {
                    // Builds a new entity from the result; once the add succeeds, the
                    // AddFavoriteMessage lets the favorites screen add it without reloading.
                    favorite = new FavoriteEntity(item);
                    var isAdded = await _favoriteRepository.Add(favorite);

                    if (isAdded)
                    {
                        item.IsFavorite = true;
                        messenger.Publish(new AddFavoriteMessage(this, favorite));
                        ShowToast(Model.LanguageKey.AddedToFavorites);
                    }
                    else
                    {
                        ShowToast(Model.LanguageKey.SomethingWentWrong);
                    }
                }
            }
            catch (Exception ex)
            {
                LogError(ex);
                ShowToast(Model.LanguageKey.SomethingWentWrong);
            }
        });

        copyMessageToken = messenger.Subscribe<CopyMessage>(message =>
        {
            CopyName(message.Value);
        });

        ShowConnectionErrorPopup();
    }

    public override void ViewDestroy(bool viewFinishing = true)
    {
        messenger.Unsubscribe<FavoriteMessage>(favoriteMessageToken);
        messenger.Unsubscribe<CopyMessage>(copyMessageToken);
        base.ViewDestroy(viewFinishing);
    }

    private Task ShowInitialViewModels()
    {
        // Every navigation starts right away, and the returned task finishes only when all of them
        // have finished.
        var task = new List<Task>
            {
                NavigationService.Navigate<HomeViewModel>(),
            };

        // The Pro screen is shown only to users who have not unlocked Pro.
        if (!SettingsService.IsPro)
        {
            task.Add(NavigationService.Navigate<ProViewModel>());
        }

        task.Add(NavigationService.Navigate<FavoriteViewModel>());
        task.Add(NavigationService.Navigate<SettingsViewModel>());

        return Task.WhenAll(task);
    }
}
