using System.Threading;
using System.Threading.Tasks;
using Microsoft.Rest;
using ValdeDor.Models;

namespace ValdeDor
{
    /// <summary>
    /// Apura Fácil
    /// </summary>
    public interface IQrCode
    {
        /// <param name='model'>
        /// </param>
        /// <param name='cancellationToken'>
        /// The cancellation token.
        /// </param>
        /// <return>
        /// A response object containing the response body and response headers.
        /// </return>
        System.Threading.Tasks.Task<Microsoft.Rest.HttpOperationResponse<ValdeDor.Models.BaseResultViewModel>> ConsultarWithOperationResponseAsync(ValdeDor.Models.ConsultarModel model, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken));

        /// <param name='model'>
        /// </param>
        /// <param name='cancellationToken'>
        /// The cancellation token.
        /// </param>
        /// <return>
        /// A response object containing the response body and response headers.
        /// </return>
        System.Threading.Tasks.Task<Microsoft.Rest.HttpOperationResponse<ValdeDor.Models.BaseResultViewModel>> PostWithOperationResponseAsync(string model, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken));
    }
}
