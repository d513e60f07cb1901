/*
 * Each method awaits the matching WithOperationResponseAsync call on an IApuracao, passing the
 * model and token through unchanged, and returns only the Body of the response it gets.
 * ConfigureAwait(false) means this method's own continuation does not need the caller's context.
 */
using System.Threading;
using System.Threading.Tasks;

namespace ValdeDor
{
    /// <summary>
    /// Async forms of the Apuracao operations that return only the response body, dropping the
    /// status and headers.
    /// </summary>
    public static class ApuracaoExtensions
    {
            /// <summary>
            /// The cancellation token defaults to none, so a call that leaves it out cannot be
            /// cancelled from this side.
            /// </summary>
            public static async Task<Models.ResultApuracaoViewModel> PostAsync(this IApuracao operations, Models.ApuracaoModel model, CancellationToken cancellationToken = default(CancellationToken))
            {
                return (await operations.PostWithOperationResponseAsync(model, cancellationToken).ConfigureAwait(false)).Body;
            }

            public static async Task<Models.ResultApuracaoParcialViewModel> ParcialAsync(this IApuracao operations, Models.ParcialModel model, CancellationToken cancellationToken = default(CancellationToken))
            {
                return (await operations.ParcialWithOperationResponseAsync(model, cancellationToken).ConfigureAwait(false)).Body;
            }

            public static async Task<bool> NovidadeAsync(this IApuracao operations, Models.NovidadeModel model, CancellationToken cancellationToken = default(CancellationToken))
            {
                return (await operations.NovidadeWithOperationResponseAsync(model, cancellationToken).ConfigureAwait(false)).Body;
            }

            public static async Task<bool> NovidadeParcialAsync(this IApuracao operations, Models.NovidaParcialdeModel model, CancellationToken cancellationToken = default(CancellationToken))
            {
                return (await operations.NovidadeParcialWithOperationResponseAsync(model, cancellationToken).ConfigureAwait(false)).Body;
            }

            /// <summary>
            /// Like the others, this returns the awaited Body as it is, so a null Body reaches the
            /// caller as null.
            /// </summary>
            public static async Task<Models.ResultRqCodeViewModel2> SendRqCode2Async(this IApuracao operations, Models.EnviaRqCodeModel model, CancellationToken cancellationToken = default(CancellationToken))
            {
                return (await operations.SendRqCode2WithOperationResponseAsync(model, cancellationToken).ConfigureAwait(false)).Body;
            }
    }
}
