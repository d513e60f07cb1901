/*
 * Service contract for results. ObterParcialAsync and ObterApuracaoAsync fetch figures for a city
 * id, ObterApuracaoAsync with a cargo, an order and skip and take values. The Verificar methods
 * take a hash string, and EnviarQrCodeAsync sends a BoletimUrna together with its items.
 */
using System.Threading.Tasks;
using ValdeDor.Models;

using System.Collections.Generic;

using ValdeDor.ViewModels;

using Xamarin.Forms;

namespace ValdeDor.Services
{
    public interface IApuracaoService
    {
        Task<ResultParcial> ObterParcialAsync(int idCidade);

        Task<ResultApuracaoModel> ObterApuracaoAsync(
            IAppPageControl page,
            Page parent, 
            int idCidade,
            TipoCagoPage tipoCargo, 
            TipoOrdemPage ordem,
            int skip, 
            int take);

        Task<bool> VerificarAtualizacaoPorCargoAsync(int idCidade, string hash, TipoCagoPage tipoCargo);

        Task<bool> VerificarAtualizacaoParcialAsync(int idCidade, string hash);

        Task<ResultEnviaRqCode> EnviarQrCodeAsync(BoletimUrna item, IEnumerable<BoletimUrnaItem> subItens);
    }
}
