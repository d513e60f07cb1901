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
    /// Each operation comes as a pair: a blocking wrapper and an async method that returns only the
    /// response body, dropping the status and headers.
    /// </summary>
    public static class LocalizacaoExtensions
    {
            /// <summary>
            /// Retorna informações da cidade através do nome da cidade e do nome do
            /// estado
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='model'>
            /// Datos da cidade e do estado
            /// </param>
            public static Models.ResultCidadeViewModel CidadePorNomeCidadeNomeEstadoAsync(this ILocalizacao operations, Models.NomeCidadeNomeEstadoModel model)
            {
                // The async call runs on the default thread pool scheduler, so blocking on the
                // result here does not wait for a captured UI synchronization context; exceptions
                // come out unwrapped through GetAwaiter.
                return Task.Factory.StartNew(s => ((ILocalizacao)s).CidadePorNomeCidadeNomeEstadoAsyncAsync(model), operations, CancellationToken.None, TaskCreationOptions.None, TaskScheduler.Default).Unwrap().GetAwaiter().GetResult();
            }

            /// <summary>
            /// Retorna informações da cidade através do nome da cidade e do nome do
            /// estado
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='model'>
            /// Datos da cidade e do estado
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async Task<Models.ResultCidadeViewModel> CidadePorNomeCidadeNomeEstadoAsyncAsync(this ILocalizacao operations, Models.NomeCidadeNomeEstadoModel model, CancellationToken cancellationToken = default(CancellationToken))
            {
                // ConfigureAwait(false) lets the continuation run on any thread, which the
                // blocking wrapper relies on.
                return (await operations.CidadePorNomeCidadeNomeEstadoAsyncWithOperationResponseAsync(model, cancellationToken).ConfigureAwait(false)).Body;
            }

            /// <summary>
            /// Retrieves all Cities based on StateId
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='id'>
            /// State Id
            /// </param>
            public static Models.ResultCidadesViewModel CidadesByEstadoIdAsync(this ILocalizacao operations, int id)
            {
                // Same blocking pattern as the city lookup; no cancellation token can be passed
                // through this overload.
                return Task.Factory.StartNew(s => ((ILocalizacao)s).CidadesByEstadoIdAsyncAsync(id), operations, CancellationToken.None, TaskCreationOptions.None, TaskScheduler.Default).Unwrap().GetAwaiter().GetResult();
            }

            /// <summary>
            /// Retrieves all Cities based on StateId
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='id'>
            /// State Id
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async Task<Models.ResultCidadesViewModel> CidadesByEstadoIdAsyncAsync(this ILocalizacao operations, int id, CancellationToken cancellationToken = default(CancellationToken))
            {
                // Only the body is returned; an HTTP failure surfaces as the exception thrown by
                // the underlying operation.
                return (await operations.CidadesByEstadoIdAsyncWithOperationResponseAsync(id, cancellationToken).ConfigureAwait(false)).Body;
            }

            /// <summary>
            /// Retrieves all states
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            public static Models.ResultEstadoViewModel EstadosAsync(this ILocalizacao operations)
            {
                // Blocks the calling thread until all states arrive, so call it off the UI thread
                // where possible.
                return Task.Factory.StartNew(s => ((ILocalizacao)s).EstadosAsyncAsync(), operations, CancellationToken.None, TaskCreationOptions.None, TaskScheduler.Default).Unwrap().GetAwaiter().GetResult();
            }

            /// <summary>
            /// Retrieves all states
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async Task<Models.ResultEstadoViewModel> EstadosAsyncAsync(this ILocalizacao operations, CancellationToken cancellationToken = default(CancellationToken))
            {
                // The body may be whatever the operation deserialized, including an empty model
                // for an empty response.
                return (await operations.EstadosAsyncWithOperationResponseAsync(cancellationToken).ConfigureAwait(false)).Body;
            }

            /// <summary>
            /// Retrieves a City By Id
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='id'>
            /// City Id
            /// </param>
            public static Models.ResultCidadeViewModel GetByCidadeId(this ILocalizacao operations, int id)
            {
                // Blocking wrapper; the id is captured by the lambda while the operations object
                // travels as task state.
                return Task.Factory.StartNew(s => ((ILocalizacao)s).GetByCidadeIdAsync(id), operations, CancellationToken.None, TaskCreationOptions.None, TaskScheduler.Default).Unwrap().GetAwaiter().GetResult();
            }

            /// <summary>
            /// Retrieves a City By Id
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='id'>
            /// City Id
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async Task<Models.ResultCidadeViewModel> GetByCidadeIdAsync(this ILocalizacao operations, int id, CancellationToken cancellationToken = default(CancellationToken))
            {
                // Returns only the city body from the full operation response.
                return (await operations.GetByCidadeIdWithOperationResponseAsync(id, cancellationToken).ConfigureAwait(false)).Body;
            }

            /// <summary>
            /// Endpoint para envio de informação de localização
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            public static Boolean SendInformation(this ILocalizacao operations, Models.EnviaInfoModel model)
            {
                // Returns the boolean body of the send operation, blocking until it completes or
                // throws.
                return Task.Factory.StartNew(s => ((ILocalizacao)s).SendInformationAsync(model), operations, CancellationToken.None, TaskCreationOptions.None, TaskScheduler.Default).Unwrap().GetAwaiter().GetResult();
            }

            /// <summary>
            /// Endpoint para envio de informação de localização
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async Task<Boolean> SendInformationAsync(this ILocalizacao operations, Models.EnviaInfoModel model, CancellationToken cancellationToken = default(CancellationToken))
            {
                // Any status-code failure is raised by the underlying call rather than returned as
                // false.
                return (await operations.SendInformationWithOperationResponseAsync(model, cancellationToken).ConfigureAwait(false)).Body;
            }

    }
}
