/*
 * Keeps the app configuration as a single SQLite row. GetConfig returns the first row, or null
 * before anything is saved. Save replaces the whole table content with the given item.
 */
using System;
using ValdeDor.Models;
using SQLite;
using Xamarin.Forms;

namespace ValdeDor.SQLite
{
    public class ConfigurationDataBase
    {
        readonly SQLiteConnection database;
        static object locker = new object();

        public ConfigurationDataBase()
        {

            database = DependencyService.Get<ISQLite>().GetConnection();
            database.CreateTable<ConfigurationEntity>();

        }

        public ConfigurationEntity GetConfig()
        {
            lock (locker)
            {
                return database.Table<ConfigurationEntity>().FirstOrDefault();
            }
        }

        public void Save(ConfigurationEntity Item)
        {
            lock (locker)
            {
                // The delete and the insert share one transaction, so a failing insert rolls back
                // and the earlier row survives. The exception is not rethrown, so the caller gets
                // no sign that the save failed.
                database.BeginTransaction();
                try
                {
                    database.DeleteAll<ConfigurationEntity>();
                    database.Insert(Item);
                    database.Commit();
                }
                catch (Exception)
                {
                    database.Rollback();
                }
            }
        }
    }
}
