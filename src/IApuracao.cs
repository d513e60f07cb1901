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
    public interface IApuracao
    {
        /// <param name='model'>
        /// </param>
        /// <param name='cancellationToken'>
        /// The cancellation token.
        /// </param>
        /// <return>
        /// A response object containing the response body and response headers.
        /// </return>
        System.Threading.Tasks.Task<Microsoft.Rest.HttpOperationResponse<bool>> NovidadeWithOperationResponseAsync(ValdeDor.Models.NovidadeModel model, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken));
        
        /// <param name='model'>
        /// </param>
        /// <param name='cancellationToken'>
        /// The cancellation token.
        /// </param>
        /// <return>
        /// A response object containing the response body and response headers.
        /// </return>
        System.Threading.Tasks.Task<Microsoft.Rest.HttpOperationResponse<bool>> NovidadeParcialWithOperationResponseAsync(ValdeDor.Models.NovidaParcialdeModel model, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken));

        /// <param name='model'>
        /// </param>
        /// <param name='cancellationToken'>
        /// The cancellation token.
        /// </param>
        /// <return>
        /// A response object containing the response body and response headers.
        /// </return>
        System.Threading.Tasks.Task<Microsoft.Rest.HttpOperationResponse<ResultApuracaoParcialViewModel>> ParcialWithOperationResponseAsync(ValdeDor.Models.ParcialModel model, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken));

        /// <param name='model'>
        /// </param>
        /// <param name='cancellationToken'>
        /// The cancellation token.
        /// </param>
        /// <return>
        /// A response object containing the response body and response headers.
        /// </return>
        System.Threading.Tasks.Task<Microsoft.Rest.HttpOperationResponse<ValdeDor.Models.ResultApuracaoViewModel>> PostWithOperationResponseAsync(ValdeDor.Models.ApuracaoModel model, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken));

        /// <param name='model'>
        /// </param>
        /// <param name='cancellationToken'>
        /// The cancellation token.
        /// </param>
        /// <return>
        /// A response object containing the response body and response headers.
        /// </return>
        System.Threading.Tasks.Task<Microsoft.Rest.HttpOperationResponse<ValdeDor.Models.ResultRqCodeViewModel>> SendRqCodeWithOperationResponseAsync(ValdeDor.Models.EnviaRqCodeModel model, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken));

        /// <param name='model'>
        /// </param>
        /// <param name='cancellationToken'>
        /// The cancellation token.
        /// </param>
        /// <return>
        /// A response object containing the response body and response headers.
        /// </return>
        System.Threading.Tasks.Task<Microsoft.Rest.HttpOperationResponse<ValdeDor.Models.ResultRqCodeViewModel2>> SendRqCode2WithOperationResponseAsync(ValdeDor.Models.EnviaRqCodeModel model, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken));
    }
}
