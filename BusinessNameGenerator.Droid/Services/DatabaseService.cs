/*
 * Lazily opens one async SQLite connection to a database file in the app's private files
 * directory. Every later call returns that same connection.
 */
using BusinessNameGenerator.Service;
using SQLite;
using System.IO;
using Android.App;

namespace BusinessNameGenerator.Droid.Services
{
    public class DatabaseService : IDatabaseService
    {
        private SQLiteAsyncConnection _connection;

        public SQLiteAsyncConnection Connection
        {
            get
            {
                if (_connection != null)
                {
                    return _connection;
                }

                // FilesDir is the app's internal storage directory, so opening the file needs no
                // storage permission.
                var directoryRoot = Application.Context.FilesDir.AbsolutePath;
                _connection = new SQLiteAsyncConnection(Path.Combine(directoryRoot, "goodbrand_e27a.sqlite"));
                return _connection;
            }
        }
    }
}
