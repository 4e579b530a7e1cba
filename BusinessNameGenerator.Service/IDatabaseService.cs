/*
 * Exposes a single shared asynchronous SQLite connection for data access.
 */
using SQLite;

namespace BusinessNameGenerator.Service
{
    public interface IDatabaseService
    {
        SQLiteAsyncConnection Connection { get; }
    }
}
