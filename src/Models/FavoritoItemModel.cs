/*
 * Display model whose Nome reads back with Estado appended.
 */
namespace ValdeDor.Models
{
    public class FavoritoItemModel
    {
        private string _nome;

        public int Id { get; set; }

        /// <summary>
        /// Example: with Nome set to "A" and Estado "B", Nome reads "A, B"; with a null Estado it
        /// reads "A, ".
        /// </summary>
        public string Nome
        {
            get { return $"{_nome}, {Estado}"; }
            set { _nome = value; }
        }

        public string Cidade { get; set; }

        public string Estado { get; set; }

        public bool IsFavorito { get; set; }
    }
}
