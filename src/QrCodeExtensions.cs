using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Rest;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace ValdeDor
{
    /// <summary>
    /// Operations for the QrCode API.
    /// </summary>
    public static class QrCodeExtensions
    {
            /// <summary>
            /// Consultar qrcode
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='model'>
            /// </param>
            public static Models.BaseResultViewModel Consultar(this IQrCode operations, Models.ConsultarModel model)
            {
                // Runs the async query on the default scheduler and blocks for it, so a UI thread
                // cannot deadlock on the continuation.
                return Task.Factory.StartNew(s => ((IQrCode)s).ConsultarAsync(model), operations, CancellationToken.None, TaskCreationOptions.None, TaskScheduler.Default).Unwrap().GetAwaiter().GetResult();
            }

            /// <summary>
            /// Consultar qrcode
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='model'>
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async Task<Models.BaseResultViewModel> ConsultarAsync(this IQrCode operations, Models.ConsultarModel model, CancellationToken cancellationToken = default(CancellationToken))
            {
                // Strips the response wrapper and returns only the deserialized body.
                return (await operations.ConsultarWithOperationResponseAsync(model, cancellationToken).ConfigureAwait(false)).Body;
            }

            /// <summary>
            /// Enviar qrcode
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='model'>
            /// </param>
            public static Models.BaseResultViewModel Post(this IQrCode operations, string model)
            {
                // Blocking wrapper for the send; exceptions from the HTTP call are rethrown
                // directly through GetAwaiter.
                return Task.Factory.StartNew(s => ((IQrCode)s).PostAsync(model), operations, CancellationToken.None, TaskCreationOptions.None, TaskScheduler.Default).Unwrap().GetAwaiter().GetResult();
            }

            /// <summary>
            /// Enviar qrcode
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='model'>
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async Task<Models.BaseResultViewModel> PostAsync(this IQrCode operations, string model, CancellationToken cancellationToken = default(CancellationToken))
            {
                // The string is passed unchanged and encoded as a JSON string by the operation.
                return (await operations.PostWithOperationResponseAsync(model, cancellationToken).ConfigureAwait(false)).Body;
            }

    }
}
