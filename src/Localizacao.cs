/*
 * Implements the ILocalizacao calls as thin wrappers around one shared SendAsync. Each public
 * method checks its argument, builds the path, and, where the call has a body, turns the model
 * into JSON. It also hands SendAsync a function that reads the answer. SendAsync carries out the
 * whole HTTP exchange with the ValdeDorClient given to the constructor, using its BaseUri,
 * Credentials and HttpClient. It returns the request, the response and the read body together.
 * ReadModel turns a model type's DeserializeJson method into such a reader. The class holds no
 * state besides the client.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Rest;
using Newtonsoft.Json.Linq;
using ValdeDor.Models;

namespace ValdeDor
{
    /// <summary>
    /// Localizacao operations: states, cities and the device's position.
    /// </summary>
    internal class Localizacao : Microsoft.Rest.IServiceOperations<ValdeDorClient>, ILocalizacao
    {
        /// <summary>
        /// The owning client. Every request reads its base address, credentials and HttpClient from
        /// it at call time, so a change to them applies to the next call.
        /// </summary>
        private ValdeDorClient _client;

        internal Localizacao(ValdeDorClient client)
        {
            _client = client;
        }

        /// <summary>
        /// Gets a reference to the ValdeDorClient
        /// </summary>
        public ValdeDorClient Client
        {
            get { return _client; }
        }

        public Task<HttpOperationResponse<ResultCidadeViewModel>> CidadePorNomeCidadeNomeEstadoAsyncWithOperationResponseAsync(NomeCidadeNomeEstadoModel model, CancellationToken cancellationToken = default(CancellationToken))
        {
            // This method is not async, so a null model throws ArgumentNullException at the call
            // itself, before any tracing or I/O, and not when the returned task is awaited.
            if (model == null)
            {
                throw new ArgumentNullException("model");
            }
            // The model is serialized here, before the request is built, and the JSON is what gets
            // sent. The model object itself is passed along only for tracing.
            return SendAsync("CidadePorNomeCidadeNomeEstadoAsync", "POST", "/api/localizacao/cidade-por-nome", "model", model,
                model.SerializeJson(null), ReadModel<ResultCidadeViewModel>(r => r.DeserializeJson), cancellationToken);
        }

        public Task<HttpOperationResponse<ResultCidadesViewModel>> CidadesByEstadoIdAsyncWithOperationResponseAsync(int id, CancellationToken cancellationToken = default(CancellationToken))
        {
            // The id is formatted with the invariant culture so the path does not depend on the
            // thread's culture; for example, 7 gives /api/localizacao/estado/7/cidades.
            return SendAsync("CidadesByEstadoIdAsync", "GET", "/api/localizacao/estado/" + id.ToString(CultureInfo.InvariantCulture) + "/cidades", "id", id,
                null, ReadModel<ResultCidadesViewModel>(r => r.DeserializeJson), cancellationToken);
        }

        public Task<HttpOperationResponse<ResultEstadoViewModel>> EstadosAsyncWithOperationResponseAsync(CancellationToken cancellationToken = default(CancellationToken))
        {
            // No parameter name is given, so tracing records an empty parameter set for this call.
            return SendAsync("EstadosAsync", "GET", "/api/localizacao/estados", null, null,
                null, ReadModel<ResultEstadoViewModel>(r => r.DeserializeJson), cancellationToken);
        }

        public Task<HttpOperationResponse<ResultCidadeViewModel>> GetByCidadeIdWithOperationResponseAsync(int id, CancellationToken cancellationToken = default(CancellationToken))
        {
            return SendAsync("GetByCidadeId", "GET", "/api/localizacao/cidade/" + id.ToString(CultureInfo.InvariantCulture), "id", id,
                null, ReadModel<ResultCidadeViewModel>(r => r.DeserializeJson), cancellationToken);
        }

        public Task<HttpOperationResponse<bool>> SendInformationWithOperationResponseAsync(EnviaInfoModel model, CancellationToken cancellationToken = default(CancellationToken))
        {
            if (model == null)
            {
                throw new ArgumentNullException("model");
            }
            // An empty body reads as false, as in the other boolean operations.
            return SendAsync("SendInformation", "POST", "/api/localizacao/informacao", "model", model,
                model.SerializeJson(null), doc => doc != null && (bool)doc, cancellationToken);
        }

        /// <summary>
        /// A new model is filled from the answer; an empty answer gives an empty model.
        /// </summary>
        private static Func<JToken, T> ReadModel<T>(Func<T, Action<JToken>> deserialize) where T : new()
        {
            // The returned reader makes a fresh T on every call, so two answers never fill the
            // same object. The delegate from deserialize is bound to that new instance before the
            // document is applied.
            return doc =>
            {
                T body = new T();
                deserialize(body)(doc);
                return body;
            };
        }

        /// <summary>
        /// Sends one request and reads its answer, with the same steps as the Apuracao operations:
        /// tracing, URL building, credentials, a JSON body when there is one, and a status check
        /// in which anything but 200 throws.
        /// </summary>
        private async Task<HttpOperationResponse<T>> SendAsync<T>(string operationName, string method, string path,
            string parameterName, object parameter, JToken content, Func<JToken, T> readBody, CancellationToken cancellationToken)
        {
            // Tracing
            bool shouldTrace = Microsoft.Rest.ServiceClientTracing.IsEnabled;
            // This stays null when tracing is off. Every later tracing call is guarded by
            // shouldTrace, so it is never passed on as null.
            string invocationId = null;
            if (shouldTrace)
            {
                invocationId = Microsoft.Rest.ServiceClientTracing.NextInvocationId.ToString();
                Dictionary<string, object> tracingParameters = new Dictionary<string, object>();
                if (parameterName != null)
                {
                    tracingParameters.Add(parameterName, parameter);
                }
                Microsoft.Rest.ServiceClientTracing.Enter(invocationId, this, operationName, tracingParameters);
            }
            // Construct URL
            string _baseUri = Client.BaseUri.AbsoluteUri;
            // Trimming one trailing slash keeps it from doubling with the leading slash of path,
            // so a base ending in a slash followed by /api/... does not produce //api/....
            if (_baseUri.EndsWith("/"))
            {
                _baseUri = _baseUri.Substring(0, _baseUri.Length - 1);
            }
            // Only spaces are escaped; every other character of the path is used as given.
            string _url = (_baseUri + path).Replace(" ", "%20");
            // Create HTTP transport objects
            HttpRequestMessage _httpRequest = new HttpRequestMessage();
            _httpRequest.Method = new HttpMethod(method);
            _httpRequest.RequestUri = new System.Uri(_url);
            // Set Credentials
            if (Client.Credentials != null)
            {
                // Cancellation is checked before credentials are added, again before sending, and
                // again after the response arrives but before its body is read. A cancelled token
                // stops the call at the next of these points.
                cancellationToken.ThrowIfCancellationRequested();
                await Client.Credentials.ProcessHttpRequestAsync(_httpRequest, cancellationToken).ConfigureAwait(false);
            }
            // Serialize Request
            if (content != null)
            {
                // Indented formatting adds only whitespace. The content type is replaced
                // afterwards, so it reads application/json instead of the text/plain that
                // StringContent sets by default.
                _httpRequest.Content = new StringContent(content.ToString(Newtonsoft.Json.Formatting.Indented), Encoding.UTF8);
                _httpRequest.Content.Headers.ContentType = System.Net.Http.Headers.MediaTypeHeaderValue.Parse("application/json");
            }
            // Send Request
            if (shouldTrace)
            {
                Microsoft.Rest.ServiceClientTracing.SendRequest(invocationId, _httpRequest);
            }
            cancellationToken.ThrowIfCancellationRequested();
            HttpResponseMessage _httpResponse = await Client.HttpClient.SendAsync(_httpRequest, cancellationToken).ConfigureAwait(false);
            if (shouldTrace)
            {
                Microsoft.Rest.ServiceClientTracing.ReceiveResponse(invocationId, _httpResponse);
            }
            HttpStatusCode _statusCode = _httpResponse.StatusCode;
            cancellationToken.ThrowIfCancellationRequested();
            // The body is read before the status check, so it is consumed even when the call then
            // fails. The exception carries the request and response but a null Body.
            string _responseContent = await _httpResponse.Content.ReadAsStringAsync().ConfigureAwait(false);
            // Only 200 counts as success; a 201 or a 204 also throws here.
            if ((int)_statusCode != 200)
            {
                var ex = new Microsoft.Rest.HttpOperationException<object>();
                ex.Request = _httpRequest;
                ex.Response = _httpResponse;
                ex.Body = null;
                if (shouldTrace)
                {
                    Microsoft.Rest.ServiceClientTracing.Error(invocationId, ex);
                }
                throw ex;
            }
            // Create Result
            var _result = new Microsoft.Rest.HttpOperationResponse<T>();
            _result.Request = _httpRequest;
            _result.Response = _httpResponse;
            // Deserialize Response
            JToken _responseDoc = null;
            // An empty answer leaves the document null, and readBody decides what that means.
            // Non-empty text that is not JSON makes JToken.Parse throw.
            if (!string.IsNullOrEmpty(_responseContent))
            {
                _responseDoc = JToken.Parse(_responseContent);
            }
            _result.Body = readBody(_responseDoc);
            if (shouldTrace)
            {
                // Exit is traced only on success. A failed status reports through Error instead,
                // and an exception from reading or parsing reports neither.
                Microsoft.Rest.ServiceClientTracing.Exit(invocationId, _result);
            }
            return _result;
        }
    }
}
