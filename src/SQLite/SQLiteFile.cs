using System;
using System.IO;
using Xamarin.Forms;

[assembly: Dependency(typeof(ValdeDor.SQLite.SQLiteFile))]

namespace ValdeDor.SQLite
{
    /// <summary>
    /// Opens the app's one database file, which lies in the user's personal folder.
    /// </summary>
    public class SQLiteFile : ISQLite
    {
        public global::SQLite.SQLiteConnection GetConnection()
        {
            var path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "ValdeDor.db3");
            return new global::SQLite.SQLiteConnection(path);
        }
    }
}
