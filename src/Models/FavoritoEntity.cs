/*
 * Stored Favorito row; Id is a primary key without AutoIncrement, so whoever inserts the row sets
 * it.
 */
using SQLite;

namespace ValdeDor.Models
{
    public class FavoritoEntity
    {
        public FavoritoEntity()
        {

        }
        [PrimaryKey]
        public int Id { get; set; }
        public string Nome { get; set; }
        public string Estado { get; set; }
    }
}
