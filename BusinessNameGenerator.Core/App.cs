/*
 * Sets up the container at start-up. Every creatable type whose name ends in Service is registered
 * behind its interfaces as a lazy singleton. This is done for this assembly and for the Service
 * assembly, and then the dialog, text provider and favorites singletons are added. Service
 * registration must come first, because resolving the database service creates it and the
 * favorites repository takes its connection.
 */
using Acr.UserDialogs;
using BusinessNameGenerator.Core.Localization;
using BusinessNameGenerator.DataAccess;
using BusinessNameGenerator.Model;
using BusinessNameGenerator.Service;
using MvvmCross;
using MvvmCross.IoC;
using MvvmCross.Localization;
using MvvmCross.Plugin.ResxLocalization;
using MvvmCross.ViewModels;
using System;

namespace BusinessNameGenerator.Core
{
    public class App : MvxApplication
    {
        public override async void Initialize()
        {
            CreatableTypes()
                .EndingWith("Service")
                .AsInterfaces()
                .RegisterAsLazySingleton();
            // The billing service is in the Service assembly, which the call above does not scan.
            CreatableTypes(typeof(IBillingService).Assembly)
                .EndingWith("Service")
                .AsInterfaces()
                .RegisterAsLazySingleton();

            Mvx.IoCProvider.RegisterSingleton(() => UserDialogs.Instance);
            Mvx.IoCProvider.RegisterSingleton<IMvxTextProvider>(new MvxResxTextProvider(AppResources.ResourceManager));

            var db = Mvx.IoCProvider.Resolve<IDatabaseService>();
            Mvx.IoCProvider.RegisterSingleton<IFavoriteRepository>(new FavoriteRepository(db.Connection));

            // Because Initialize is async void, it returns to its caller at this await if table
            // creation has not finished. Start-up can therefore go on before the favorites table
            // exists.
            await db.Connection.CreateTableAsync<FavoriteEntity>();
        }
    }
}
