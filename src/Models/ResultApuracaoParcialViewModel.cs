/*
 * Wraps a partial-count response. DeserializeJson reads Success and Description directly and
 * builds a DadosApuracaoParcialViewModel from the Dados key. That model in turn fills the
 * electorate, section and vote models.
 */
using Microsoft.Rest;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Net.Http;

namespace ValdeDor.Models
{
    public class ResultApuracaoParcialViewModel
    {
        public DadosApuracaoParcialViewModel Dados { get; set; }

        public string Description { get; set; }

        public bool? Success { get; set; }

        /// <summary>
        /// Initializes a new instance of the ResultApuracaoParcialViewModel class.
        /// </summary>
        public ResultApuracaoParcialViewModel()
        {
        }

        /// <summary>
        /// Deserialize the object
        /// </summary>
        public virtual void DeserializeJson(JToken inputObject)
        {
            // Null or JSON-null input leaves all properties as they were, so Success stays null
            // rather than false when the body is empty.
            if (inputObject != null && inputObject.Type != JTokenType.Null)
            {
                JToken dadosValue = inputObject["Dados"];
                if (dadosValue != null && dadosValue.Type != JTokenType.Null)
                {
                    DadosApuracaoParcialViewModel dadosInstance = new DadosApuracaoParcialViewModel();
                    dadosInstance.DeserializeJson(dadosValue);
                    Dados = dadosInstance;
                }
                JToken descriptionValue = inputObject["Description"];
                if (descriptionValue != null && descriptionValue.Type != JTokenType.Null)
                {
                    Description = ((string)descriptionValue);
                }
                JToken successValue = inputObject["Success"];
                if (successValue != null && successValue.Type != JTokenType.Null)
                {
                    // A JSON boolean converts directly; a non-boolean token goes through
                    // Newtonsoft's conversion and may throw.
                    Success = ((bool?)successValue);
                }
            }
        }
    }
}
