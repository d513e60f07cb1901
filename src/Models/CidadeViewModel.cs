/*
 * Holds a city record read from a JSON response. DeserializeJson copies the Id, Nome, NomeBusca
 * and Uf keys into the matching properties. The city result types create one CidadeViewModel per
 * JSON city and call this method on it.
 */
using Microsoft.Rest;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Net.Http;

namespace ValdeDor.Models
{
    /// <summary>
    /// Model classe para cidade
    /// </summary>
    public class CidadeViewModel
    {
        public int? Id { get; set; }

        public string Nome { get; set; }

        public string NomeBusca { get; set; }

        public string Uf { get; set; }

        /// <summary>
        /// Initializes a new instance of the CidadeViewModel class.
        /// </summary>
        public CidadeViewModel()
        {
        }

        /// <summary>
        /// Deserialize the object
        /// </summary>
        public virtual void DeserializeJson(JToken inputObject)
        {
            // A null reference or JSON null input leaves every property as it was. The same holds
            // for each key below, so an absent or null key never clears a value already set.
            if (inputObject != null && inputObject.Type != JTokenType.Null)
            {
                JToken idValue = inputObject["Id"];
                if (idValue != null && idValue.Type != JTokenType.Null)
                {
                    // Newtonsoft's explicit conversion throws if the token cannot become an
                    // integer, for example a non-numeric string.
                    Id = ((int?)idValue);
                }
                JToken nomeValue = inputObject["Nome"];
                if (nomeValue != null && nomeValue.Type != JTokenType.Null)
                {
                    Nome = ((string)nomeValue);
                }
                JToken nomeBuscaValue = inputObject["NomeBusca"];
                if (nomeBuscaValue != null && nomeBuscaValue.Type != JTokenType.Null)
                {
                    NomeBusca = ((string)nomeBuscaValue);
                }
                JToken ufValue = inputObject["Uf"];
                if (ufValue != null && ufValue.Type != JTokenType.Null)
                {
                    Uf = ((string)ufValue);
                }
            }
        }
    }
}
