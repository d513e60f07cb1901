using ValdeDor.Annotations;

using ValdeDor.Models;
using ValdeDor.Services;


using Xamarin.Forms;

using Acr.UserDialogs;

namespace ValdeDor.ViewModels
{
    /// <summary>
    /// Menu labels of the results pages' action sheet; the handlers compare the text it returns
    /// with them.
    /// </summary>
    public static class ActionSheetMenuApuracao
    {
        public const string CANCELAR = "Cancelar";
        public const string SELECIONAR_CIDADE = "Selecionar Cidade";
        public const string ORDENAR_POR_NOME = "Ordenar por nome";
        public const string ORDENAR_POR_VOTO = "Ordenar por votos";
    }

    /// <summary>
    /// Numbering starts at 1, so default(TipoCagoPage) is 0, which is not a valid office.
    /// </summary>
    public enum TipoCagoPage
    {
        Prefeito = 1,
        Vereador = 2
    }

    /// <summary>
    /// Voto is 0, so an unset order means sorting by votes.
    /// </summary>
    public enum TipoOrdemPage
    {
        Voto,
        Nome
    }
}
