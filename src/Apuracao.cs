/*
 * Wraps six POST endpoints of an HTTP API under the apuracao path. Each call sends a
 * JSON-serialized request model and returns the decoded reply together with the raw request and
 * response messages. Every method runs the same sequence: reject a null model, open a trace scope
 * when client tracing is on, build the absolute URL from the shared client's base address, apply
 * the client's credentials, serialize the body, send it, and throw on any status other than 200.
 * Two endpoints decode a bare JSON boolean; the other four fill a fresh view-model through its
 * DeserializeJson method. The only state is the ValdeDorClient given to the constructor, whose
 * settings are read anew on each call.
 */
using Microsoft.Rest;
using System.Threading;
using System.Threading.Tasks;

namespace ValdeDor
{
    using System;
    using System.Collections.Generic;
    using System.Net;
    using System.Net.Http;
    using System.Net.Http.Headers;
    using System.Text;
    using Models;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;
    /// <summary>
    /// Apuracao operations.
    /// </summary>
    internal class Apuracao : Microsoft.Rest.IServiceOperations<ValdeDorClient>, IApuracao
    {
        /// <summary>
        /// Shared client that supplies BaseUri, Credentials and HttpClient to every operation; it
        /// is assigned once in the constructor and never replaced.
        /// </summary>
        private ValdeDorClient _client;

        /// <summary>
        /// Initializes a new instance of the Apuracao class.
        /// </summary>
        /// <param name='client'>
        /// Reference to the service client.
        /// </param>
        internal Apuracao(ValdeDorClient client)
        {
            // The same client instance backs every operation here, so its settings at call time,
            // not at construction, decide the URL, the credentials and the transport used.
            _client = client;
        }

        /// <summary>
        /// Gets a reference to the ValdeDorClient
        /// </summary>
        public ValdeDorClient Client
        {
            // Returns the client stored by the constructor; the operations read BaseUri,
            // Credentials and HttpClient through this property on each call.
            get { return _client; }
        }

        /// <param name='model'>
        /// </param>
        /// <param name='cancellationToken'>
        /// The cancellation token.
        /// </param>
        /// <exception cref="Microsoft.Rest.HttpOperationException">
        /// Thrown when the operation returned an invalid status code
        /// </exception>
        /// <exception cref="Microsoft.Rest.SerializationException">
        /// Thrown when unable to deserialize the response
        /// </exception>
        public async Task<Microsoft.Rest.HttpOperationResponse<bool>> NovidadeWithOperationResponseAsync(NovidadeModel model, CancellationToken cancellationToken = default(CancellationToken))
        {
            // Validate
            if (model == null)
            {
                // The model is checked before anything else, so nothing is traced, built or sent
                // for a null argument.
                throw new ArgumentNullException("model");
            }
            // Tracing
            bool shouldTrace = Microsoft.Rest.ServiceClientTracing.IsEnabled;
            // Stays null when tracing is off; every later trace call is guarded by the same
            // shouldTrace flag, so the id is only used when it was set.
            string invocationId = null;
            if (shouldTrace)
            {
                // One id ties together the Enter, SendRequest, ReceiveResponse, Error and Exit
                // records of this single call.
                invocationId = Microsoft.Rest.ServiceClientTracing.NextInvocationId.ToString();
                Dictionary<string, object> tracingParameters = new Dictionary<string, object>();
                tracingParameters.Add("model", model);
                // The operation name recorded in the trace is this string, not the C# method name,
                // so trace filters must match "NovidadeAsync".
                Microsoft.Rest.ServiceClientTracing.Enter(invocationId, this, "NovidadeAsync", tracingParameters);
            }
            // Construct URL
            var _baseUrl = "";
            // _baseUrl is empty and nothing is substituted, so the relative path is just this
            // fixed literal.
            var _url = _baseUrl + "/api/apuracao/novidade";
            string _baseUri = Client.BaseUri.AbsoluteUri;
            // Removing one trailing slash from the base and one leading slash from the route
            // leaves exactly one separator when they are joined. Example: a base whose absolute
            // form ends in "/app/" becomes ".../app", the route becomes "api/apuracao/novidade",
            // and the joined URL ends in "/app/api/apuracao/novidade". Only one slash is removed
            // on each side.
            if (_baseUri.EndsWith("/"))
            {
                _baseUri = _baseUri.Substring(0, _baseUri.Length - 1);
            }
            // Indexing [0] requires a non-empty route, which the literal above guarantees.
            if (_url[0] == '/')
            {
                _url = _url.Substring(1);
            }
            _url = _baseUri + "/" + _url;
            // Only spaces are escaped at this point; every other character is left for System.Uri
            // to parse as written.
            _url = _url.Replace(" ", "%20");
            // Create HTTP transport objects
            HttpRequestMessage _httpRequest = new HttpRequestMessage();
            _httpRequest.Method = new HttpMethod("POST");
            // System.Uri throws UriFormatException if the joined string is not a valid absolute
            // URI, and it does so before any credential or network work.
            _httpRequest.RequestUri = new System.Uri(_url);
            // Set Credentials
            if (Client.Credentials != null)
            {
                // Cancellation is checked before the credential step, which is awaited; the token
                // is also passed into that step.
                cancellationToken.ThrowIfCancellationRequested();
                // Credentials are applied before the body is attached, so they see the method and
                // URI but no content, and they can add headers to the request.
                await Client.Credentials.ProcessHttpRequestAsync(_httpRequest, cancellationToken).ConfigureAwait(false);
            }
            // Serialize Request
            string _requestContent = null;
            // The model turns itself into a JToken, which is written as indented JSON, so the
            // server receives whitespace-formatted text.
            _requestContent = model.SerializeJson(null).ToString(Newtonsoft.Json.Formatting.Indented);
            _httpRequest.Content = new StringContent(_requestContent, System.Text.Encoding.UTF8);
            // Replaces the text/plain type that StringContent sets by default; the parsed value
            // has no charset parameter, so the header is plain application/json while the bytes
            // stay UTF-8.
            _httpRequest.Content.Headers.ContentType = System.Net.Http.Headers.MediaTypeHeaderValue.Parse("application/json");
            // Send Request
            if (shouldTrace)
            {
                // The request is traced before the cancellation check, so a call cancelled at that
                // point still shows its request in the trace.
                Microsoft.Rest.ServiceClientTracing.SendRequest(invocationId, _httpRequest);
            }
            cancellationToken.ThrowIfCancellationRequested();
            // Sends through the client's shared HttpClient. ConfigureAwait(false) lets the
            // continuation run without returning to the caller's synchronization context. Network
            // failures and cancellation come out here as exceptions, not as status codes.
            HttpResponseMessage _httpResponse = await Client.HttpClient.SendAsync(_httpRequest, cancellationToken).ConfigureAwait(false);
            if (shouldTrace)
            {
                Microsoft.Rest.ServiceClientTracing.ReceiveResponse(invocationId, _httpResponse);
            }
            HttpStatusCode _statusCode = _httpResponse.StatusCode;
            // A cancellation requested while the response headers were arriving stops the call
            // before the body is read.
            cancellationToken.ThrowIfCancellationRequested();
            // The whole body is read as a string before the status test, on both the success and
            // the failure path.
            string _responseContent = await _httpResponse.Content.ReadAsStringAsync().ConfigureAwait(false);
            // Only 200 counts as success; 201 and 204 are treated as failures just like 4xx and
            // 5xx codes.
            if ((int)_statusCode != 200)
            {
                var ex = new Microsoft.Rest.HttpOperationException<object>();
                ex.Request = _httpRequest;
                ex.Response = _httpResponse;
                // The exception carries the request and response but no parsed body, so callers
                // that want error details must look at ex.Response.
                ex.Body = null;
                if (shouldTrace)
                {
                    Microsoft.Rest.ServiceClientTracing.Error(invocationId, ex);
                }
                // Thrown without an Exit record, so a failed call ends in the trace with an Error
                // record instead.
                throw ex;
            }
            // Create Result
            var _result = new Microsoft.Rest.HttpOperationResponse<bool>();
            // The result keeps references to both messages, so the caller can still inspect
            // headers and status through it.
            _result.Request = _httpRequest;
            _result.Response = _httpResponse;
            // Deserialize Response
            if ((int)_statusCode == 200)
            {
                // The status is 200 here because any other code threw above. If the body is empty,
                // the default false is returned without parsing.
                bool _resultBody = default(bool);
                JToken _responseDoc = null;
                if (!string.IsNullOrEmpty(_responseContent))
                {
                    // A non-empty body that is not valid JSON makes JToken.Parse throw
                    // JsonReaderException, which propagates to the caller.
                    _responseDoc = JToken.Parse(_responseContent);
                }
                if (_responseDoc != null)
                {
                    // The explicit cast expects a JSON value such as true or false; a JSON object
                    // or array makes it throw ArgumentException.
                    _resultBody = (bool)(_responseDoc);
                }
                _result.Body = _resultBody;
            }
            if (shouldTrace)
            {
                // Exit is recorded only on this success path, paired with the Enter record by the
                // same invocation id.
                Microsoft.Rest.ServiceClientTracing.Exit(invocationId, _result);
            }
            return _result;
        }
        /// <param name='model'>
        /// </param>
        /// <param name='cancellationToken'>
        /// The cancellation token.
        /// </param>
        /// <exception cref="Microsoft.Rest.HttpOperationException">
        /// Thrown when the operation returned an invalid status code
        /// </exception>
        /// <exception cref="Microsoft.Rest.SerializationException">
        /// Thrown when unable to deserialize the response
        /// </exception>
        public async Task<Microsoft.Rest.HttpOperationResponse<bool>> NovidadeParcialWithOperationResponseAsync(NovidaParcialdeModel model, CancellationToken cancellationToken = default(CancellationToken))
        {
            // Validate
            if (model == null)
            {
                // As in NovidadeWithOperationResponseAsync, the null check runs before tracing, so
                // a null model leaves no trace record.
                throw new ArgumentNullException("model");
            }
            // Tracing
            bool shouldTrace = Microsoft.Rest.ServiceClientTracing.IsEnabled;
            string invocationId = null;
            if (shouldTrace)
            {
                // The id is taken from the tracing counter only when tracing is on; otherwise it
                // stays null and is never passed on.
                invocationId = Microsoft.Rest.ServiceClientTracing.NextInvocationId.ToString();
                Dictionary<string, object> tracingParameters = new Dictionary<string, object>();
                tracingParameters.Add("model", model);
                // Traced as "NovidadeParcialAsync"; apart from the model type and the route, this
                // method repeats the request and boolean-decoding steps of the first operation.
                Microsoft.Rest.ServiceClientTracing.Enter(invocationId, this, "NovidadeParcialAsync", tracingParameters);
            }
            // Construct URL
            var _baseUrl = "";
            // The route is fixed, and the same one-slash join applies: the leading slash is
            // removed here and re-added as the separator after the trimmed base.
            var _url = _baseUrl + "/api/apuracao/novidade-parcial";
            string _baseUri = Client.BaseUri.AbsoluteUri;
            if (_baseUri.EndsWith("/"))
            {
                _baseUri = _baseUri.Substring(0, _baseUri.Length - 1);
            }
            if (_url[0] == '/')
            {
                _url = _url.Substring(1);
            }
            _url = _baseUri + "/" + _url;
            // Spaces become %20 so that System.Uri receives them escaped; the fixed route itself
            // contains none.
            _url = _url.Replace(" ", "%20");
            // Create HTTP transport objects
            HttpRequestMessage _httpRequest = new HttpRequestMessage();
            _httpRequest.Method = new HttpMethod("POST");
            _httpRequest.RequestUri = new System.Uri(_url);
            // Set Credentials
            if (Client.Credentials != null)
            {
                cancellationToken.ThrowIfCancellationRequested();
                // The credential hook may change headers on the request before any content exists;
                // it runs only when the client has credentials set.
                await Client.Credentials.ProcessHttpRequestAsync(_httpRequest, cancellationToken).ConfigureAwait(false);
            }
            // Serialize Request
            string _requestContent = null;
            // The body is whatever JToken NovidaParcialdeModel produces, written as indented JSON.
            _requestContent = model.SerializeJson(null).ToString(Newtonsoft.Json.Formatting.Indented);
            _httpRequest.Content = new StringContent(_requestContent, System.Text.Encoding.UTF8);
            _httpRequest.Content.Headers.ContentType = System.Net.Http.Headers.MediaTypeHeaderValue.Parse("application/json");
            // Send Request
            if (shouldTrace)
            {
                Microsoft.Rest.ServiceClientTracing.SendRequest(invocationId, _httpRequest);
            }
            cancellationToken.ThrowIfCancellationRequested();
            // Any transport error or cancellation thrown by SendAsync escapes before the tracing
            // and status handling below.
            HttpResponseMessage _httpResponse = await Client.HttpClient.SendAsync(_httpRequest, cancellationToken).ConfigureAwait(false);
            if (shouldTrace)
            {
                Microsoft.Rest.ServiceClientTracing.ReceiveResponse(invocationId, _httpResponse);
            }
            HttpStatusCode _statusCode = _httpResponse.StatusCode;
            cancellationToken.ThrowIfCancellationRequested();
            string _responseContent = await _httpResponse.Content.ReadAsStringAsync().ConfigureAwait(false);
            // Any status other than 200 throws here, so the boolean below is never read from an
            // error response.
            if ((int)_statusCode != 200)
            {
                var ex = new Microsoft.Rest.HttpOperationException<object>();
                ex.Request = _httpRequest;
                ex.Response = _httpResponse;
                // The body text already read is not attached to the exception.
                ex.Body = null;
                if (shouldTrace)
                {
                    Microsoft.Rest.ServiceClientTracing.Error(invocationId, ex);
                }
                throw ex;
            }
            // Create Result
            var _result = new Microsoft.Rest.HttpOperationResponse<bool>();
            _result.Request = _httpRequest;
            _result.Response = _httpResponse;
            // Deserialize Response
            if ((int)_statusCode == 200)
            {
                // An empty 200 body gives false, which callers cannot tell apart from an explicit
                // false reply.
                bool _resultBody = default(bool);
                JToken _responseDoc = null;
                if (!string.IsNullOrEmpty(_responseContent))
                {
                    _responseDoc = JToken.Parse(_responseContent);
                }
                if (_responseDoc != null)
                {
                    // Converts the parsed token straight to bool; a JSON object or array body
                    // throws here.
                    _resultBody = (bool)(_responseDoc);
                }
                _result.Body = _resultBody;
            }
            if (shouldTrace)
            {
                Microsoft.Rest.ServiceClientTracing.Exit(invocationId, _result);
            }
            // The result's Body is false or the parsed value, and Request and Response point to
            // the messages of this call.
            return _result;
        }
        /// <param name='model'>
        /// </param>
        /// <param name='cancellationToken'>
        /// The cancellation token.
        /// </param>
        /// <exception cref="Microsoft.Rest.HttpOperationException">
        /// Thrown when the operation returned an invalid status code
        /// </exception>
        /// <exception cref="Microsoft.Rest.SerializationException">
        /// Thrown when unable to deserialize the response
        /// </exception>
        public async Task<Microsoft.Rest.HttpOperationResponse<ResultApuracaoParcialViewModel>> ParcialWithOperationResponseAsync(ParcialModel model, CancellationToken cancellationToken = default(CancellationToken))
        {
            // Validate
            if (model == null)
            {
                // A null ParcialModel is rejected before any tracing or network work.
                throw new ArgumentNullException("model");
            }
            // Tracing
            bool shouldTrace = Microsoft.Rest.ServiceClientTracing.IsEnabled;
            string invocationId = null;
            if (shouldTrace)
            {
                invocationId = Microsoft.Rest.ServiceClientTracing.NextInvocationId.ToString();
                Dictionary<string, object> tracingParameters = new Dictionary<string, object>();
                tracingParameters.Add("model", model);
                // Traced as "ParcialAsync", which differs from the C# method name.
                Microsoft.Rest.ServiceClientTracing.Enter(invocationId, this, "ParcialAsync", tracingParameters);
            }
            // Construct URL
            var _baseUrl = "";
            // Posts to the fixed parcial route; the one-slash join with the trimmed base applies
            // as above.
            var _url = _baseUrl + "/api/apuracao/parcial";
            string _baseUri = Client.BaseUri.AbsoluteUri;
            if (_baseUri.EndsWith("/"))
            {
                _baseUri = _baseUri.Substring(0, _baseUri.Length - 1);
            }
            if (_url[0] == '/')
            {
                _url = _url.Substring(1);
            }
            _url = _baseUri + "/" + _url;
            _url = _url.Replace(" ", "%20");
            // Create HTTP transport objects
            HttpRequestMessage _httpRequest = new HttpRequestMessage();
            _httpRequest.Method = new HttpMethod("POST");
            _httpRequest.RequestUri = new System.Uri(_url);
            // Set Credentials
            if (Client.Credentials != null)
            {
                cancellationToken.ThrowIfCancellationRequested();
                await Client.Credentials.ProcessHttpRequestAsync(_httpRequest, cancellationToken).ConfigureAwait(false);
            }
            // Serialize Request
            string _requestContent = null;
            // The ParcialModel serializes itself; the JSON text is indented before being sent as
            // UTF-8 content.
            _requestContent = model.SerializeJson(null).ToString(Newtonsoft.Json.Formatting.Indented);
            _httpRequest.Content = new StringContent(_requestContent, System.Text.Encoding.UTF8);
            _httpRequest.Content.Headers.ContentType = System.Net.Http.Headers.MediaTypeHeaderValue.Parse("application/json");
            // Send Request
            if (shouldTrace)
            {
                Microsoft.Rest.ServiceClientTracing.SendRequest(invocationId, _httpRequest);
            }
            cancellationToken.ThrowIfCancellationRequested();
            // The await resumes off the caller's context because of ConfigureAwait(false);
            // cancellation passed in the token aborts the send.
            HttpResponseMessage _httpResponse = await Client.HttpClient.SendAsync(_httpRequest, cancellationToken).ConfigureAwait(false);
            if (shouldTrace)
            {
                Microsoft.Rest.ServiceClientTracing.ReceiveResponse(invocationId, _httpResponse);
            }
            HttpStatusCode _statusCode = _httpResponse.StatusCode;
            cancellationToken.ThrowIfCancellationRequested();
            string _responseContent = await _httpResponse.Content.ReadAsStringAsync().ConfigureAwait(false);
            // Only 200 leads to decoding; every other code becomes an HttpOperationException with
            // Body left null.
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
            var _result = new Microsoft.Rest.HttpOperationResponse<ResultApuracaoParcialViewModel>();
            _result.Request = _httpRequest;
            _result.Response = _httpResponse;
            // Deserialize Response
            if ((int)_statusCode == 200)
            {
                // The view-model is created before parsing, so an empty 200 body yields an empty
                // instance, never a null Body.
                ResultApuracaoParcialViewModel _resultBody = new ResultApuracaoParcialViewModel();
                JToken _responseDoc = null;
                if (!string.IsNullOrEmpty(_responseContent))
                {
                    // Malformed JSON makes JToken.Parse throw, and the call then ends without an
                    // Exit trace record.
                    _responseDoc = JToken.Parse(_responseContent);
                }
                if (_responseDoc != null)
                {
                    // DeserializeJson fills the fresh instance in place from the parsed token.
                    _resultBody.DeserializeJson(_responseDoc);
                }
                // Body is set only inside the 200 branch, which is the only way control reaches
                // this point.
                _result.Body = _resultBody;
            }
            if (shouldTrace)
            {
                Microsoft.Rest.ServiceClientTracing.Exit(invocationId, _result);
            }
            // The caller receives the view-model together with the raw request and response for
            // further inspection.
            return _result;
        }
        /// <param name='model'>
        /// </param>
        /// <param name='cancellationToken'>
        /// The cancellation token.
        /// </param>
        /// <exception cref="Microsoft.Rest.HttpOperationException">
        /// Thrown when the operation returned an invalid status code
        /// </exception>
        /// <exception cref="Microsoft.Rest.SerializationException">
        /// Thrown when unable to deserialize the response
        /// </exception>
        public async Task<Microsoft.Rest.HttpOperationResponse<ResultApuracaoViewModel>> PostWithOperationResponseAsync(ApuracaoModel model, CancellationToken cancellationToken = default(CancellationToken))
        {
            // Validate
            if (model == null)
            {
                // A null ApuracaoModel throws ArgumentNullException before any other step.
                throw new ArgumentNullException("model");
            }
            // Tracing
            bool shouldTrace = Microsoft.Rest.ServiceClientTracing.IsEnabled;
            string invocationId = null;
            if (shouldTrace)
            {
                invocationId = Microsoft.Rest.ServiceClientTracing.NextInvocationId.ToString();
                Dictionary<string, object> tracingParameters = new Dictionary<string, object>();
                tracingParameters.Add("model", model);
                // Traced as "PostAsync"; the id links this Enter record to the matching Exit or
                // Error record.
                Microsoft.Rest.ServiceClientTracing.Enter(invocationId, this, "PostAsync", tracingParameters);
            }
            // Construct URL
            var _baseUrl = "";
            // Unlike the other routes, this one is written with a capital A and has no sub-path;
            // the literal is sent exactly as written after the base.
            var _url = _baseUrl + "/api/Apuracao";
            string _baseUri = Client.BaseUri.AbsoluteUri;
            if (_baseUri.EndsWith("/"))
            {
                _baseUri = _baseUri.Substring(0, _baseUri.Length - 1);
            }
            if (_url[0] == '/')
            {
                _url = _url.Substring(1);
            }
            _url = _baseUri + "/" + _url;
            _url = _url.Replace(" ", "%20");
            // Create HTTP transport objects
            HttpRequestMessage _httpRequest = new HttpRequestMessage();
            _httpRequest.Method = new HttpMethod("POST");
            _httpRequest.RequestUri = new System.Uri(_url);
            // Set Credentials
            if (Client.Credentials != null)
            {
                cancellationToken.ThrowIfCancellationRequested();
                // The token is passed into the credential step, so cancellation can also stop it
                // while it is running.
                await Client.Credentials.ProcessHttpRequestAsync(_httpRequest, cancellationToken).ConfigureAwait(false);
            }
            // Serialize Request
            string _requestContent = null;
            // The ApuracaoModel serializes itself into the indented JSON body.
            _requestContent = model.SerializeJson(null).ToString(Newtonsoft.Json.Formatting.Indented);
            _httpRequest.Content = new StringContent(_requestContent, System.Text.Encoding.UTF8);
            _httpRequest.Content.Headers.ContentType = System.Net.Http.Headers.MediaTypeHeaderValue.Parse("application/json");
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
            string _responseContent = await _httpResponse.Content.ReadAsStringAsync().ConfigureAwait(false);
            // A non-200 reply throws HttpOperationException, and the already-read body text is not
            // attached to it.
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
            var _result = new Microsoft.Rest.HttpOperationResponse<ResultApuracaoViewModel>();
            _result.Request = _httpRequest;
            _result.Response = _httpResponse;
            // Deserialize Response
            if ((int)_statusCode == 200)
            {
                // A fresh ResultApuracaoViewModel is the fallback, so an empty 200 body gives a
                // default-filled instance.
                ResultApuracaoViewModel _resultBody = new ResultApuracaoViewModel();
                JToken _responseDoc = null;
                if (!string.IsNullOrEmpty(_responseContent))
                {
                    _responseDoc = JToken.Parse(_responseContent);
                }
                if (_responseDoc != null)
                {
                    // The instance fills itself from the parsed token; how missing fields are
                    // handled is decided inside DeserializeJson.
                    _resultBody.DeserializeJson(_responseDoc);
                }
                _result.Body = _resultBody;
            }
            if (shouldTrace)
            {
                Microsoft.Rest.ServiceClientTracing.Exit(invocationId, _result);
            }
            // On return, Body is always a non-null ResultApuracaoViewModel.
            return _result;
        }
        /// <param name='model'>
        /// </param>
        /// <param name='cancellationToken'>
        /// The cancellation token.
        /// </param>
        /// <exception cref="Microsoft.Rest.HttpOperationException">
        /// Thrown when the operation returned an invalid status code
        /// </exception>
        /// <exception cref="Microsoft.Rest.SerializationException">
        /// Thrown when unable to deserialize the response
        /// </exception>
        public async Task<Microsoft.Rest.HttpOperationResponse<ResultRqCodeViewModel>> SendRqCodeWithOperationResponseAsync(EnviaRqCodeModel model, CancellationToken cancellationToken = default(CancellationToken))
        {
            // Validate
            if (model == null)
            {
                // The model is required, because its SerializeJson call below provides the whole
                // request body.
                throw new ArgumentNullException("model");
            }
            // Tracing
            bool shouldTrace = Microsoft.Rest.ServiceClientTracing.IsEnabled;
            string invocationId = null;
            if (shouldTrace)
            {
                invocationId = Microsoft.Rest.ServiceClientTracing.NextInvocationId.ToString();
                Dictionary<string, object> tracingParameters = new Dictionary<string, object>();
                tracingParameters.Add("model", model);
                // Traced as "SendRqCodeAsync", which differs from the C# method name.
                Microsoft.Rest.ServiceClientTracing.Enter(invocationId, this, "SendRqCodeAsync", tracingParameters);
            }
            // Construct URL
            var _baseUrl = "";
            // Uses the same request model type as SendRqCode2WithOperationResponseAsync, but posts
            // to this route and decodes into ResultRqCodeViewModel.
            var _url = _baseUrl + "/api/apuracao/enviarqrcode";
            string _baseUri = Client.BaseUri.AbsoluteUri;
            if (_baseUri.EndsWith("/"))
            {
                _baseUri = _baseUri.Substring(0, _baseUri.Length - 1);
            }
            if (_url[0] == '/')
            {
                _url = _url.Substring(1);
            }
            _url = _baseUri + "/" + _url;
            _url = _url.Replace(" ", "%20");
            // Create HTTP transport objects
            HttpRequestMessage _httpRequest = new HttpRequestMessage();
            _httpRequest.Method = new HttpMethod("POST");
            _httpRequest.RequestUri = new System.Uri(_url);
            // Set Credentials
            if (Client.Credentials != null)
            {
                cancellationToken.ThrowIfCancellationRequested();
                await Client.Credentials.ProcessHttpRequestAsync(_httpRequest, cancellationToken).ConfigureAwait(false);
            }
            // Serialize Request
            string _requestContent = null;
            // The same EnviaRqCodeModel instance would produce the same body here as in the second
            // variant; only the route and the result type differ.
            _requestContent = model.SerializeJson(null).ToString(Newtonsoft.Json.Formatting.Indented);
            _httpRequest.Content = new StringContent(_requestContent, System.Text.Encoding.UTF8);
            _httpRequest.Content.Headers.ContentType = System.Net.Http.Headers.MediaTypeHeaderValue.Parse("application/json");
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
            string _responseContent = await _httpResponse.Content.ReadAsStringAsync().ConfigureAwait(false);
            // Any code but 200 throws, including success codes such as 201.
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
            var _result = new Microsoft.Rest.HttpOperationResponse<ResultRqCodeViewModel>();
            _result.Request = _httpRequest;
            _result.Response = _httpResponse;
            // Deserialize Response
            if ((int)_statusCode == 200)
            {
                // The result object is created before parsing, so an empty body gives an empty
                // ResultRqCodeViewModel instead of null.
                ResultRqCodeViewModel _resultBody = new ResultRqCodeViewModel();
                JToken _responseDoc = null;
                if (!string.IsNullOrEmpty(_responseContent))
                {
                    _responseDoc = JToken.Parse(_responseContent);
                }
                if (_responseDoc != null)
                {
                    // The instance is filled in place from the parsed token; malformed JSON has
                    // already thrown at JToken.Parse.
                    _resultBody.DeserializeJson(_responseDoc);
                }
                _result.Body = _resultBody;
            }
            if (shouldTrace)
            {
                Microsoft.Rest.ServiceClientTracing.Exit(invocationId, _result);
            }
            return _result;
        }

        /// <summary>
        /// Posts the same EnviaRqCodeModel as SendRqCodeWithOperationResponseAsync to the
        /// enviarqrcode2 route and decodes the reply into ResultRqCodeViewModel2. Like the other
        /// operations, it throws HttpOperationException for any status but 200 and returns an empty
        /// model for an empty 200 body.
        /// </summary>
        public async Task<HttpOperationResponse<ResultRqCodeViewModel2>> SendRqCode2WithOperationResponseAsync(EnviaRqCodeModel model, CancellationToken cancellationToken = default(CancellationToken))
        {
            // Validate
            if (model == null)
            {
                throw new ArgumentNullException("model");
            }
            // Tracing
            bool shouldTrace = Microsoft.Rest.ServiceClientTracing.IsEnabled;
            string invocationId = null;
            if (shouldTrace)
            {
                invocationId = Microsoft.Rest.ServiceClientTracing.NextInvocationId.ToString();
                Dictionary<string, object> tracingParameters = new Dictionary<string, object>();
                tracingParameters.Add("model", model);
                // Traced as "SendRqCode2Async", so trace records of the two variants can be told
                // apart.
                Microsoft.Rest.ServiceClientTracing.Enter(invocationId, this, "SendRqCode2Async", tracingParameters);
            }
            // Construct URL
            var _baseUrl = "";
            // Only the trailing "2" in this route differs from the first variant's path; the join
            // with the base works as in the other methods.
            var _url = _baseUrl + "/api/apuracao/enviarqrcode2";
            string _baseUri = Client.BaseUri.AbsoluteUri;
            if (_baseUri.EndsWith("/"))
            {
                _baseUri = _baseUri.Substring(0, _baseUri.Length - 1);
            }
            if (_url[0] == '/')
            {
                _url = _url.Substring(1);
            }
            _url = _baseUri + "/" + _url;
            _url = _url.Replace(" ", "%20");
            // Create HTTP transport objects
            HttpRequestMessage _httpRequest = new HttpRequestMessage();
            _httpRequest.Method = new HttpMethod("POST");
            _httpRequest.RequestUri = new System.Uri(_url);
            // Set Credentials
            if (Client.Credentials != null)
            {
                cancellationToken.ThrowIfCancellationRequested();
                await Client.Credentials.ProcessHttpRequestAsync(_httpRequest, cancellationToken).ConfigureAwait(false);
            }
            // Serialize Request
            string _requestContent = null;
            _requestContent = model.SerializeJson(null).ToString(Newtonsoft.Json.Formatting.Indented);
            _httpRequest.Content = new StringContent(_requestContent, System.Text.Encoding.UTF8);
            _httpRequest.Content.Headers.ContentType = System.Net.Http.Headers.MediaTypeHeaderValue.Parse("application/json");
            // Send Request
            if (shouldTrace)
            {
                Microsoft.Rest.ServiceClientTracing.SendRequest(invocationId, _httpRequest);
            }
            cancellationToken.ThrowIfCancellationRequested();
            // A failure or cancellation during the send propagates from here without an Error
            // trace record.
            HttpResponseMessage _httpResponse = await Client.HttpClient.SendAsync(_httpRequest, cancellationToken).ConfigureAwait(false);
            if (shouldTrace)
            {
                Microsoft.Rest.ServiceClientTracing.ReceiveResponse(invocationId, _httpResponse);
            }
            HttpStatusCode _statusCode = _httpResponse.StatusCode;
            cancellationToken.ThrowIfCancellationRequested();
            string _responseContent = await _httpResponse.Content.ReadAsStringAsync().ConfigureAwait(false);
            // The status check comes after the body is read, so a large error body is still read
            // in full before the throw.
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
            var _result = new Microsoft.Rest.HttpOperationResponse<ResultRqCodeViewModel2>();
            _result.Request = _httpRequest;
            _result.Response = _httpResponse;
            // Deserialize Response
            if ((int)_statusCode == 200)
            {
                // The fallback instance has type ResultRqCodeViewModel2, so the fields the caller
                // can read follow that type, not the first variant's type.
                ResultRqCodeViewModel2 _resultBody = new ResultRqCodeViewModel2();
                JToken _responseDoc = null;
                if (!string.IsNullOrEmpty(_responseContent))
                {
                    _responseDoc = JToken.Parse(_responseContent);
                }
                if (_responseDoc != null)
                {
                    // Fills the new instance from the parsed token in place.
                    _resultBody.DeserializeJson(_responseDoc);
                }
                _result.Body = _resultBody;
            }
            if (shouldTrace)
            {
                Microsoft.Rest.ServiceClientTracing.Exit(invocationId, _result);
            }
            // Returns the decoded model together with the request and response, the same shape as
            // every other operation here.
            return _result;
        }
    }
}
