/*
 * Stores FavoritoEntity rows in a SQLite connection obtained from the platform's ISQLite service.
 * The constructor creates the table if needed. Every read and write is serialized on one static
 * lock shared by all instances. SaveItem chooses between update and insert by first looking the Id
 * up through GetItem.
 */
using System.Collections.Generic;
using System.Linq;
using SQLite;
using Xamarin.Forms;
using ValdeDor.Models;
using ValdeDor.SQLite;

namespace ValdeDor
{
    public class FavoritoDatabase
    {
        /// <summary>
        /// The lock is static, so two FavoritoDatabase instances still never use their connections
        /// at the same time.
        /// </summary>
        static object locker = new object();
        SQLiteConnection database;

        public FavoritoDatabase()
        {
            database = DependencyService.Get<ISQLite>().GetConnection();
            
            database.CreateTable<FavoritoEntity>();
        }

        public IEnumerable<FavoritoEntity> GetItems()
        {
            lock (locker)
            {
                // ToList runs the query inside the lock, so callers get a finished list rather
                // than a lazy query.
                return (from i in database.Table<FavoritoEntity>() select i).ToList();
            }
        }

        public FavoritoEntity GetItem(int id)
        {
            lock (locker)
            {
                // AsEnumerable pulls the rows into memory and filters there. The result is null
                // when no row has that Id.
                return database.Table<FavoritoEntity>().AsEnumerable().FirstOrDefault(x => x.Id == id);
            }
        }

        public int SaveItem(FavoritoEntity Item)
        {
            // The lookup takes and releases the lock on its own before the lock below is taken.
            bool exists = (GetItem(Item.Id) != null);
            lock (locker)
            {
                if (exists)
                {
                    database.Update(Item);
                    return Item.Id;
                }
                else
                {
                    // Update returns the item's Id, but this branch returns Insert's own return
                    // value.
                    return database.Insert(Item);
                }
            }
        }

        public int DeleteItem(int id)
        {
            lock (locker)
            {
                // Deletes by primary key, and returns Delete's result (the count of removed rows).
                return database.Delete<FavoritoEntity>(id);
            }
        }

    }
}
