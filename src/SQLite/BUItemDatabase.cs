/*
 * Stores the items of each BoletimUrna in their own SQLite table through the connection given by
 * the platform's ISQLite service. The constructor creates the table, and every call runs under a
 * static lock shared by all instances of this class.
 */
using System.Collections.Generic;
using System.Linq;
using ValdeDor.Models;
using SQLite;
using Xamarin.Forms;

namespace ValdeDor.SQLite
{
    public class BUItemDatabase
    {
        readonly SQLiteConnection database;
        static object locker = new object();
        public BUItemDatabase()
        {
            database = DependencyService.Get<ISQLite>().GetConnection();
            database.CreateTable<BoletimUrnaItem>();
        }

        public IEnumerable<BoletimUrnaItem> GetItems()
        {
            lock (locker)
            {
                return database.Table<BoletimUrnaItem>().Select(i => i).ToList();
            }
        }

        public IEnumerable<BoletimUrnaItem> GetItemsByBUId(int id)
        {
            lock (locker)
            {
                // Links items to their parent bulletin through the IdBoletimUrna column; a
                // bulletin with no items gives an empty result.
                return database.Query<BoletimUrnaItem>(@"SELECT * FROM [BoletimUrnaItem] WHERE [IdBoletimUrna] = ?", id);
            }
        }

        public BoletimUrnaItem GetItem(int id)
        {
            lock (locker)
            {
                // Returns null when no item has this id.
                return database.Table<BoletimUrnaItem>().FirstOrDefault(x => x.Id == id);
            }
        }

        public int SaveItem(BoletimUrnaItem Item)
        {
            lock (locker)
            {
                // An Id of 0 means the item was never stored, so it is inserted; a nonzero Id
                // updates the row in place.
                if (Item.Id != 0)
                {
                    database.Update(Item);
                    return Item.Id;
                }
                return database.Insert(Item);
            }
        }

        public int DeleteItem(int id)
        {
            lock (locker)
            {
                return database.Delete<BoletimUrnaItem>(id);
            }
        }
    }
}
