/*
 * Wraps a single-city response. DeserializeJson reads Success and Description and builds a
 * CidadeViewModel from the Cidade key when that key is present and not JSON null.
 */
using Microsoft.Rest;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Net.Http;

namespace ValdeDor.Models
{
    public class ResultCidadeViewModel
    {
        public CidadeViewModel Cidade { get; set; }

        public string Description { get; set; }

        public bool? Success { get; set; }

        /// <summary>
        /// Initializes a new instance of the ResultCidadeViewModel class.
        /// </summary>
        public ResultCidadeViewModel()
        {
        }

        /// <summary>
        /// Deserialize the object
        /// </summary>
        public virtual void DeserializeJson(JToken inputObject)
        {
            // With null or JSON-null input nothing changes, so on a fresh instance Cidade stays
            // null and Success stays null rather than false.
            if (inputObject != null && inputObject.Type != JTokenType.Null)
            {
                JToken cidadeValue = inputObject["Cidade"];
                if (cidadeValue != null && cidadeValue.Type != JTokenType.Null)
                {
                    // The nested object goes through CidadeViewModel.DeserializeJson, so a Cidade
                    // object with no known keys still produces a non-null instance whose fields
                    // are null.
                    CidadeViewModel cidadeInstance = new CidadeViewModel();
                    cidadeInstance.DeserializeJson(cidadeValue);
                    Cidade = cidadeInstance;
                }
                JToken descriptionValue = inputObject["Description"];
                if (descriptionValue != null && descriptionValue.Type != JTokenType.Null)
                {
                    Description = ((string)descriptionValue);
                }
                JToken successValue = inputObject["Success"];
                if (successValue != null && successValue.Type != JTokenType.Null)
                {
                    Success = ((bool?)successValue);
                }
            }
        }
    }
}
