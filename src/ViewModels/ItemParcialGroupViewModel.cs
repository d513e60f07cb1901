/*
 * Plain data holder for a row with a label and a value. It defaults to gray text of normal weight,
 * and only code in the same assembly can set Cor.
 */
using Xamarin.Forms;

namespace ValdeDor.ViewModels
{
    public class ItemParcialGroupViewModel
    {
        public Color Cor { get; internal set; }

        public string Label { get; set; }

        public string Valor { get; set; }

        public FontAttributes Peso { get; set; }

        public ItemParcialGroupViewModel()
        {
            Cor = Color.Gray;
            Peso = FontAttributes.None;
        }
    }
}
