/*
 * Display item for one Cadintato entry, with a Xamarin.Forms ImageSource and decimal Porcento and
 * Votos figures.
 */
using Xamarin.Forms;

namespace ValdeDor.Models
{
    public class CadintatoItemModel
    {
        public int Id { get; set; }

        public string Nome { get; set; }

        public ImageSource Image { get; set; }

        public string Numero { get; set; }

        public string Partido { get; set; }

        public decimal Porcento { get; set; }

        public decimal Votos { get; set; }

        /// <summary>
        /// Only code in this assembly can set NomeBusca.
        /// </summary>
        public string NomeBusca { get; internal set; }
    }
}
