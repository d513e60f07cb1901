/*
 * Returns a SQLite-net connection; global:: keeps SQLite from resolving to this namespace.
 */
namespace ValdeDor.SQLite
{
    public interface ISQLite
    {
        global::SQLite.SQLiteConnection GetConnection();
    }
}
