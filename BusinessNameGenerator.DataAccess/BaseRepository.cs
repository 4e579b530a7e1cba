/*
 * Base for repositories, holding the SQLite async connection that derived repositories issue their
 * queries through.
 */
namespace BusinessNameGenerator.DataAccess
{
    using SQLite;

    public class BaseRepository
    {
        protected SQLiteAsyncConnection Connection { get; set; }

        public BaseRepository(SQLiteAsyncConnection connection)
        {
            this.Connection = connection;
        }
    }
}
