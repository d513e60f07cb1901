/*
 * Holds one state record. DeserializeJson copies Id, Nome and Uf from a JSON object, and
 * ResultEstadoViewModel builds one per element of its Estados array.
 */
using Microsoft.Rest;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Net.Http;

namespace ValdeDor.Models
{
    /// <summary>
    /// Model Estado
    /// </summary>
    public class EstadoViewModel
    {
        public int? Id { get; set; }

        public string Nome { get; set; }

        public string Uf { get; set; }

        /// <summary>
        /// Initializes a new instance of the EstadoViewModel class.
        /// </summary>
        public EstadoViewModel()
        {
        }

        /// <summary>
        /// Deserialize the object
        /// </summary>
        public virtual void DeserializeJson(JToken inputObject)
        {
            // Null or JSON-null input, and any missing or null key, leaves the matching property
            // unchanged. An array element that is JSON null therefore yields an instance with all
            // three properties null.
            if (inputObject != null && inputObject.Type != JTokenType.Null)
            {
                JToken idValue = inputObject["Id"];
                if (idValue != null && idValue.Type != JTokenType.Null)
                {
                    Id = ((int?)idValue);
                }
                JToken nomeValue = inputObject["Nome"];
                if (nomeValue != null && nomeValue.Type != JTokenType.Null)
                {
                    Nome = ((string)nomeValue);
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
