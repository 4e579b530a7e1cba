/*
 * Stores favorites in a SQLite table through the inherited connection. It implements the favorites
 * interface with list, insert, update and delete-by-key calls.
 */
namespace BusinessNameGenerator.DataAccess
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using BusinessNameGenerator.Model;
    using Newtonsoft.Json;
    using SQLite;

    public class FavoriteRepository : BaseRepository, IFavoriteRepository
    {
        public FavoriteRepository(SQLiteAsyncConnection connection)
            : base(connection)
        {
        }

        public async Task<FavoriteEntity> Get(ValueModel value)
        {
            // Loads the whole table and matches in memory by serializing the value to JSON and
            // comparing it with each row's stored text, so only identical serialized output
            // matches; returns null when no row matches.
            return (await this.Connection.Table<FavoriteEntity>().ToListAsync()).FirstOrDefault(x => JsonConvert.SerializeObject(value) == x.SerializedValue);
        }

        public async Task<List<FavoriteEntity>> GetAll()
        {
            return await this.Connection.Table<FavoriteEntity>().ToListAsync();
        }

        public async Task<bool> Add(FavoriteEntity favorite)
        {
            // True when the connection reports a nonzero count of inserted rows.
            return await this.Connection.InsertAsync(favorite) != 0;
        }

        public async Task<bool> Update(FavoriteEntity favorite)
        {
            return await this.Connection.UpdateAsync(favorite) != 0;
        }

        public async Task<bool> Delete(Guid id)
        {
            // Passes the id as the table's primary key; false when no row was deleted.
            return await this.Connection.DeleteAsync<FavoriteEntity>(id) != 0;
        }
    }
}
