using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Rest;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using ValdeDor;
using ValdeDor.Models;

namespace ValdeDor
{
    /// <summary>
    /// Apura Fácil
    /// </summary>
    public interface ILocalizacao
    {
        /// <param name='model'>
        /// </param>
        /// <param name='cancellationToken'>
        /// The cancellation token.
        /// </param>
        /// <return>
        /// A response object containing the response body and response headers.
        /// </return>
        System.Threading.Tasks.Task<Microsoft.Rest.HttpOperationResponse<ResultCidadeViewModel>> CidadePorNomeCidadeNomeEstadoAsyncWithOperationResponseAsync(ValdeDor.Models.NomeCidadeNomeEstadoModel model, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken));

        /// <param name='id'>
        /// </param>
        /// <param name='cancellationToken'>
        /// The cancellation token.
        /// </param>
        /// <return>
        /// A response object containing the response body and response headers.
        /// </return>
        System.Threading.Tasks.Task<Microsoft.Rest.HttpOperationResponse<ResultCidadesViewModel>> CidadesByEstadoIdAsyncWithOperationResponseAsync(int id, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken));

        /// <param name='cancellationToken'>
        /// The cancellation token.
        /// </param>
        /// <return>
        /// A response object containing the response body and response headers.
        /// </return>
        System.Threading.Tasks.Task<Microsoft.Rest.HttpOperationResponse<ResultEstadoViewModel>> EstadosAsyncWithOperationResponseAsync(System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken));
        
        /// <param name='id'>
        /// </param>
        /// <param name='cancellationToken'>
        /// The cancellation token.
        /// </param>
        /// <return>
        /// A response object containing the response body and response headers.
        /// </return>
        System.Threading.Tasks.Task<Microsoft.Rest.HttpOperationResponse<ResultCidadeViewModel>> GetByCidadeIdWithOperationResponseAsync(int id, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken));
        
        /// <param name='model'>
        /// </param>
        /// <param name='cancellationToken'>
        /// The cancellation token.
        /// </param>
        /// <return>
        /// A response object containing the response body and response headers.
        /// </return>
        System.Threading.Tasks.Task<Microsoft.Rest.HttpOperationResponse<bool>> SendInformationWithOperationResponseAsync(ValdeDor.Models.EnviaInfoModel model, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken));

    }
}
