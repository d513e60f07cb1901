/*
 * Calls two QR-code endpoints of a REST service, using the ValdeDorClient supplied at construction
 * for the base URI, optional credentials and the HttpClient. Both methods follow the same path.
 * Each one checks its argument, optionally opens a trace, builds the URL and creates a POST with a
 * JSON body. The credentials may then process the request before it is sent. Any status other than
 * 200 raises an exception; otherwise the response JSON is read into a BaseResultViewModel. The two
 * differ only in endpoint path and body serialization: a ConsultarModel uses its own serializer,
 * while a plain string becomes a JSON string literal.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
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
    internal class QrCode : Microsoft.Rest.IServiceOperations<ValdeDorClient>, IQrCode
    {
        /// <summary>
        /// Initializes the QrCode
        /// </summary>
        /// <param name='client'>
        /// Reference to the service client.
        /// </param>
        internal QrCode(ValdeDorClient client)
        {
            // BaseUri, Credentials and HttpClient are read from this client on every call, not
            // copied here.
            this._client = client;
        }

        private ValdeDorClient _client;
        
        /// <summary>
        /// A reference to the ValdeDorClient
        /// </summary>
        public ValdeDorClient Client
        {
            get { return this._client; }
        }

        /// <summary>
        /// Consultar qrcode
        /// </summary>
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
        /// <return>
        /// A response object containing the response body and response headers.
        /// </return>
        public async Task<Microsoft.Rest.HttpOperationResponse<Models.BaseResultViewModel>> ConsultarWithOperationResponseAsync(Models.ConsultarModel model, CancellationToken cancellationToken = default(CancellationToken))
        {
            // Validate
            if (model == null)
            {
                // A null model fails before any tracing or network work happens.
                throw new ArgumentNullException("model");
            }
            
            // Tracing
            bool _shouldTrace = Microsoft.Rest.ServiceClientTracing.IsEnabled;
            // The tracing flag is read once, so every later trace step in this call follows the
            // same decision. The id stays null when tracing is off.
            string _invocationId = null;
            if (_shouldTrace)
            {
                _invocationId = Microsoft.Rest.ServiceClientTracing.NextInvocationId.ToString();
                Dictionary<string, object> tracingParameters = new Dictionary<string, object>();
                tracingParameters.Add("model", model);
                // Entry is recorded under the name "ConsultarAsync" together with the model, and
                // the same id links the send, receive, error and exit records.
                Microsoft.Rest.ServiceClientTracing.Enter(_invocationId, this, "ConsultarAsync", tracingParameters);
            }
            // Construct URL
            var _url = "";
            _url = "/api/qrcode/consultar";
            string _baseUrl2 = this.Client.BaseUri.AbsoluteUri;
            // The join avoids a doubled or missing slash. For example, a base ending in "/root/"
            // is trimmed to "/root", the path loses its leading "/", and the result ends in
            // "/root/api/qrcode/consultar".
            if (_baseUrl2[(_baseUrl2).Length - 1] == '/')
            {
                _baseUrl2 = _baseUrl2.Substring(0, (_baseUrl2).Length - 1);
            }
            if (_url[0] == '/')
            {
                _url = _url.Substring(1);
            }
            _url = _baseUrl2 + "/" + _url;
            // Only spaces are escaped; no other characters in the URL are encoded.
            _url = _url.Replace(" ", "%20");
            
            // Create HTTP transport objects
            HttpRequestMessage _httpRequest = new HttpRequestMessage();
            _httpRequest.Method = new HttpMethod("POST");
            _httpRequest.RequestUri = new Uri(_url);
            // Set Credentials
            if (this.Client.Credentials != null)
            {
                // Cancellation is checked before the credentials may do their own possibly slow
                // work on the request.
                cancellationToken.ThrowIfCancellationRequested();
                // The credentials may alter the request, for example by adding headers, before the
                // body is attached.
                await this.Client.Credentials.ProcessHttpRequestAsync(_httpRequest, cancellationToken).ConfigureAwait(false);
            }
            // Serialize Request
            string _requestContent = null;
            // The body is whatever the model's own SerializeJson produces, written as indented
            // JSON text.
            _requestContent = model.SerializeJson(null).ToString(Newtonsoft.Json.Formatting.Indented);
            _httpRequest.Content = new StringContent(_requestContent, Encoding.UTF8);
            // This replaces StringContent's default text/plain content type, so the server reads
            // the body as JSON.
            _httpRequest.Content.Headers.ContentType =System.Net.Http.Headers.MediaTypeHeaderValue.Parse("application/json");
            // Send Request
            if (_shouldTrace)
            {
                Microsoft.Rest.ServiceClientTracing.SendRequest(_invocationId, _httpRequest);
            }
            // This last check before sending means a token cancelled during signing or
            // serialization stops the call with no network traffic.
            cancellationToken.ThrowIfCancellationRequested();
            HttpResponseMessage _httpResponse = await this.Client.HttpClient.SendAsync(_httpRequest, cancellationToken).ConfigureAwait(false);
            if (_shouldTrace)
            {
                Microsoft.Rest.ServiceClientTracing.ReceiveResponse(_invocationId, _httpResponse);
            }
            HttpStatusCode _statusCode = _httpResponse.StatusCode;
            // The body is read as a string before the status is checked, so it has been consumed
            // on both success and failure.
            cancellationToken.ThrowIfCancellationRequested();
            string _responseContent = await _httpResponse.Content.ReadAsStringAsync().ConfigureAwait(false);
            // Only exactly 200 counts as success; a 201 or 204 also throws here.
            if ((int)_statusCode != 200)
            {
                var ex = new Microsoft.Rest.HttpOperationException<Object>();
                ex.Request = _httpRequest;
                ex.Response = _httpResponse;

                // The exception carries the raw request and response but no parsed error body, so
                // callers must inspect Response to see what the server said.
                ex.Body = null;
                if (_shouldTrace)
                {
                    Microsoft.Rest.ServiceClientTracing.Error(_invocationId, ex);
                }
                throw ex;
            }
            // Create Result
            var _result = new Microsoft.Rest.HttpOperationResponse<Models.BaseResultViewModel>();
            _result.Request = _httpRequest;
            _result.Response = _httpResponse;

            // Deserialize Response
            if ((int)_statusCode == 200)
            {
                var resultModel = new Models.BaseResultViewModel();
                Newtonsoft.Json.Linq.JToken responseDoc = null;
                // An empty body skips parsing and leaves resultModel with its default values.
                if (string.IsNullOrEmpty(_responseContent) == false)
                {
                    // Malformed JSON makes Parse throw, so a 200 with bad content still fails the
                    // call.
                    responseDoc = Newtonsoft.Json.Linq.JToken.Parse(_responseContent);
                }
                if (responseDoc != null)
                {
                    resultModel.DeserializeJson(responseDoc);
                }
                
                // On success Body is never null, even when the server sent nothing.
                _result.Body = resultModel;
            }
            if (_shouldTrace)
            {
                Microsoft.Rest.ServiceClientTracing.Exit(_invocationId, _result);
            }
            return _result;
        }

        /// <summary>
        /// Enviar qrcode
        /// </summary>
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
        /// <return>
        /// A response object containing the response body and response headers.
        /// </return>
        public async Task<Microsoft.Rest.HttpOperationResponse<Models.BaseResultViewModel>> PostWithOperationResponseAsync(string model, CancellationToken cancellationToken = default(CancellationToken))
        {
            // Validate
            if (model == null)
            {
                // Only null is rejected; an empty string is sent as the JSON literal "".
                throw new ArgumentNullException("model");
            }
            
            // Tracing
            bool _shouldTrace = Microsoft.Rest.ServiceClientTracing.IsEnabled;
            string _invocationId = null;
            if (_shouldTrace)
            {
                _invocationId = Microsoft.Rest.ServiceClientTracing.NextInvocationId.ToString();
                Dictionary<string, object> tracingParameters = new Dictionary<string, object>();
                tracingParameters.Add("model", model);
                // Traced under the name "PostAsync", with the raw string as the only parameter.
                Microsoft.Rest.ServiceClientTracing.Enter(_invocationId, this, "PostAsync", tracingParameters);
            }
            // Construct URL
            var _url = "";
            // Same URL joining as the query call, ending in "/api/QrCode".
            _url = "/api/QrCode";
            string _baseUrl2 = this.Client.BaseUri.AbsoluteUri;
            if (_baseUrl2[(_baseUrl2).Length - 1] == '/')
            {
                _baseUrl2 = _baseUrl2.Substring(0, (_baseUrl2).Length - 1);
            }
            if (_url[0] == '/')
            {
                _url = _url.Substring(1);
            }
            _url = _baseUrl2 + "/" + _url;
            _url = _url.Replace(" ", "%20");
            
            // Create HTTP transport objects
            HttpRequestMessage _httpRequest = new HttpRequestMessage();
            _httpRequest.Method = new HttpMethod("POST");
            _httpRequest.RequestUri = new Uri(_url);
            // Set Credentials
            if (this.Client.Credentials != null)
            {
                cancellationToken.ThrowIfCancellationRequested();
                await this.Client.Credentials.ProcessHttpRequestAsync(_httpRequest, cancellationToken).ConfigureAwait(false);
            }
            // Serialize Request
            string _requestContent = null;
            // The string is written as a quoted and escaped JSON string literal, so abc is sent as
            // "abc" with the quotes included.
            _requestContent = new Newtonsoft.Json.Linq.JValue(model).ToString(Newtonsoft.Json.Formatting.Indented);
            _httpRequest.Content = new StringContent(_requestContent, Encoding.UTF8);
            _httpRequest.Content.Headers.ContentType =System.Net.Http.Headers.MediaTypeHeaderValue.Parse("application/json");
            // Send Request
            if (_shouldTrace)
            {
                Microsoft.Rest.ServiceClientTracing.SendRequest(_invocationId, _httpRequest);
            }
            cancellationToken.ThrowIfCancellationRequested();
            HttpResponseMessage _httpResponse = await this.Client.HttpClient.SendAsync(_httpRequest, cancellationToken).ConfigureAwait(false);
            if (_shouldTrace)
            {
                Microsoft.Rest.ServiceClientTracing.ReceiveResponse(_invocationId, _httpResponse);
            }
            HttpStatusCode _statusCode = _httpResponse.StatusCode;
            cancellationToken.ThrowIfCancellationRequested();
            string _responseContent = await _httpResponse.Content.ReadAsStringAsync().ConfigureAwait(false);
            // Failure handling matches the query call: anything but 200 throws, with a null Body.
            if ((int)_statusCode != 200)
            {
                var ex = new Microsoft.Rest.HttpOperationException<Object>();
                ex.Request = _httpRequest;
                ex.Response = _httpResponse;

                ex.Body = null;
                if (_shouldTrace)
                {
                    Microsoft.Rest.ServiceClientTracing.Error(_invocationId, ex);
                }
                throw ex;
            }
            // Create Result
            var _result = new Microsoft.Rest.HttpOperationResponse<Models.BaseResultViewModel>();
            _result.Request = _httpRequest;
            _result.Response = _httpResponse;

            // Deserialize Response
            if ((int)_statusCode == 200)
            {
                var resultModel = new Models.BaseResultViewModel();
                Newtonsoft.Json.Linq.JToken responseDoc = null;
                if (string.IsNullOrEmpty(_responseContent) == false)
                {
                    responseDoc = Newtonsoft.Json.Linq.JToken.Parse(_responseContent);
                }
                if (responseDoc != null)
                {
                    resultModel.DeserializeJson(responseDoc);
                }
                
                // As in the query call, a 200 with an empty body still yields a default
                // BaseResultViewModel.
                _result.Body = resultModel;
            }
            if (_shouldTrace)
            {
                Microsoft.Rest.ServiceClientTracing.Exit(_invocationId, _result);
            }
            return _result;
        }
    }
}
