using BusinessNameGenerator.DataAccess;
using BusinessNameGenerator.Model;
using BusinessNameGenerator.Service;
using Microsoft.Extensions.Logging;
using MvvmCross;
using MvvmCross.IoC;
using Plugin.InAppBilling;
using Plugin.Settings;
using SQLite;
using System.Drawing;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BusinessNameGenerator.Tests
{
    /// <summary>
    /// These tests share BNG_DATA_DIR and the recorded purchases with the app tests, so test
    /// parallelization is off for the whole assembly.
    /// </summary>
    public class DataAndServiceTests : IDisposable
    {
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "bng-" + Guid.NewGuid().ToString("N"));

        public DataAndServiceTests()
        {
            // The folder is created up front because the SQLite file is opened directly inside it.
            Directory.CreateDirectory(_folder);
            Environment.SetEnvironmentVariable("BNG_DATA_DIR", _folder);
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("BNG_DATA_DIR", null);
            CrossInAppBilling.ClearPurchases();
        }

        /// <summary>
        /// A one-word name in white on black.
        /// </summary>
        private static ValueModel Name(string text) =>
            new ValueModel(new List<ValueDataModel> { new ValueDataModel(text, Color.White, Font.Mosk_Bold) }, Color.Black);

        [Fact]
        public async Task FavoriteRepository_AddsFindsByValueUpdatesAndDeletes()
        {
            var connection = new SQLiteAsyncConnection(Path.Combine(_folder, "favorites.sqlite"));
            await connection.CreateTableAsync<FavoriteEntity>();
            var repository = new FavoriteRepository(connection);
            var entity = new FavoriteEntity { Id = Guid.NewGuid(), Date = DateTime.Now, Value = Name("Zentro") };

            Assert.True(await repository.Add(entity));
            // Get matches by value, not by id: a separately built ValueModel with the same content
            // finds the entity.
            Assert.Equal(entity.Id, (await repository.Get(Name("Zentro"))).Id);
            Assert.Null(await repository.Get(Name("Lumora")));

            entity.Value = Name("Lumora");
            Assert.True(await repository.Update(entity));
            Assert.Equal("Lumora", (await repository.Get(Name("Lumora"))).Value.PrimaryTextData[0].Text);

            Assert.True(await repository.Delete(entity.Id));
            // The second delete reports false because the row is already gone.
            Assert.False(await repository.Delete(entity.Id));
            Assert.Empty(await repository.GetAll());
            await connection.CloseAsync();
        }

        [Fact]
        public void SettingsService_ValueIsReadBackByANewStoreOnTheSameFile()
        {
            // These go through CrossSettings.Current, which is settings.json in this test's
            // folder.
            SettingsService.IsPro = true;
            SettingsService.SelectedSortType = SortType.NameDesc;
            SettingsService.RefundedOrders = new List<string> { "GPA.1" };

            var store = new FileSettings(Path.Combine(_folder, "settings.json"));

            // These are the keys that SettingsService stores IsPro and SelectedSortType under.
            Assert.True(store.GetValueOrDefault("5b0d2f8e-3c1a-4e7b-9f62-8d4a1c7e0b35", false));
            Assert.Equal(SortType.NameDesc, store.GetValueOrDefault("71d3c8b5-a94e-4f26-8b07-3e5f2c9a1d64", SortType.DateDesc));
            Assert.Equal(new List<string> { "GPA.1" }, SettingsService.RefundedOrders);
            // A Favorite that was never set reads as an empty JSON list.
            Assert.Equal("[]", SettingsService.Favorite);
        }

        [Fact]
        public async Task BillingService_AnswersUnpaidUntilAPurchaseIsRecorded()
        {
            // The container is new, and a logger factory is the only thing registered before
            // BillingService is built.
            Mvx.IoCProvider = new MvxIoCContainer();
            Mvx.IoCProvider.RegisterSingleton<ILoggerFactory>(new LoggerFactory());
            var billing = new BillingService();

            Assert.False(await billing.CheckIsProPurchased());
            // With no purchase recorded, the billing stub cancels every purchase.
            Assert.Equal(PurchaseResult.UserCancelled, await billing.PurchasePro());

            // The service counts a "remove_ads" purchase as pro.
            var purchase = CrossInAppBilling.RecordPurchase("remove_ads");
            Assert.True(await billing.CheckIsProPurchased());
            Assert.Equal(PurchaseResult.AlreadyOwned, await billing.PurchasePro());

            // A purchase whose id is listed in RefundedOrders no longer counts as pro.
            SettingsService.RefundedOrders = new List<string> { purchase.Id };
            Assert.False(await billing.CheckIsProPurchased());
        }
    }
}
