/*
 * Declares the async favorite operations: lookup by value, listing, and add, update or
 * delete-by-id calls that report success as a bool.
 */
namespace BusinessNameGenerator.DataAccess
{
    using System;
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using BusinessNameGenerator.Model;

    public interface IFavoriteRepository
    {
        Task<FavoriteEntity> Get(ValueModel value);

        Task<List<FavoriteEntity>> GetAll();

        Task<bool> Add(FavoriteEntity favorite);

        Task<bool> Update(FavoriteEntity favorite);

        Task<bool> Delete(Guid id);
    }
}
