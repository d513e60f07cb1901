/*
 * Lookup contract for locations: lists EstadoItemModel records, lists CidadeItemModel records for
 * an estado id, and resolves one city either by name pair or by id.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using ValdeDor.Models;
using Xamarin.Forms;

namespace ValdeDor.Services
{
    public interface ILocalizacaoService
    {
        Task<IEnumerable<EstadoItemModel>> ListarEstadosAsync();

        Task<IEnumerable<CidadeItemModel>> ListarCidadesPorIdEstadosAsync(int id);

        Task<CidadeItemModel> ObterCidadePorNomeCidadeEstadoAsync(string cidade, string estado);

        Task<CidadeItemModel> ObterCidadePorIdAsync(int idCidade);
    }
}
