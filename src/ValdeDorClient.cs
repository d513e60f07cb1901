using System;
using Microsoft.Rest;

namespace ValdeDor
{
    /// <summary>
    /// Client of the election service: its base address, its credentials and the three operation
    /// groups, which share its HttpClient.
    /// </summary>
    public class ValdeDorClient : ServiceClient<ValdeDorClient>, IValdeDorClient
    {
        public Uri BaseUri { get; set; }

        public ServiceClientCredentials Credentials { get; set; }

        public IApuracao Apuracao { get; private set; }

        public ILocalizacao Localizacao { get; private set; }

        public IQrCode QrCode { get; private set; }

        public ValdeDorClient(Uri baseUri)
        {
            BaseUri = baseUri;
            Apuracao = new ValdeDor.Apuracao(this);
            Localizacao = new ValdeDor.Localizacao(this);
            QrCode = new ValdeDor.QrCode(this);
        }
    }
}
