using System;
using System.Net.Http;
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
    public interface IValdeDorClient : System.IDisposable
    {
        /// <summary>
        /// The base URI of the service.
        /// </summary>
        System.Uri BaseUri { get; set; }

        /// <summary>
        /// Subscription credentials which uniquely identify client subscription.
        /// </summary>
        ServiceClientCredentials Credentials { get; set; }

        /// <summary>
        /// Gets the IApuracao.
        /// </summary>
        IApuracao Apuracao { get; }

        /// <summary>
        /// Gets the ILocalizacao.
        /// </summary>
        ILocalizacao Localizacao { get; }

        /// <summary>
        /// Gets the IQrCode.
        /// </summary>
        IQrCode QrCode { get; }
    }
}
