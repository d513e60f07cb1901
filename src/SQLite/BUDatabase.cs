/*
 * Stores BoletimUrna records in a SQLite table through a connection obtained from the platform's
 * ISQLite service. The constructor creates the table before any other call runs. Every read and
 * write then runs inside a lock on one static object, so calls made through any BUDatabase
 * instance are serialized.
 */
using System.Collections.Generic;
using System.Linq;
using ValdeDor.Models;
using SQLite;
using Xamarin.Forms;

namespace ValdeDor.SQLite
{
    public class BUDatabase
    {
        readonly SQLiteConnection database;
        /// <summary>
        /// Static, so every BUDatabase instance shares it; it does not cover calls made through the
        /// other database classes.
        /// </summary>
        static object locker = new object();

        public BUDatabase()
        {
            
            database = DependencyService.Get<ISQLite>().GetConnection();
            database.CreateTable<BoletimUrna>();
        }

        public IEnumerable<BoletimUrna> GetItems()
        {
            lock (locker)
            {
                return database.Table<BoletimUrna>().Select(i => i).ToList();
            }
        }

        /// <summary>
        /// Returns the reports still pending to send.
        /// </summary>
        public IEnumerable<BoletimUrna> GetItemsPenddingSend()
        {
            lock (locker)
            {
                // The enum is passed as its integer value and compared with the stored column, so
                // only rows marked Pendente come back.
                return database.Query<BoletimUrna>(@"SELECT * FROM [BoletimUrna] WHERE [DmStateShipping] = ?", (int)DmStateShipping.Pendente);
            }
        }

        public BoletimUrna GetItem(int id)
        {
            lock (locker)
            {
                // Returns null when no row has the given id.
                return database.Table<BoletimUrna>().FirstOrDefault(x => x.Id == id);
            }
        }

        public int SaveItem(BoletimUrna Item)
        {
            lock (locker)
            {
                // An Id of 0 marks a record that was never stored and so is inserted; any other Id
                // updates the existing row, and that Id is returned.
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
                return database.Delete<BoletimUrna>(id);
            }
        }
    }
}
