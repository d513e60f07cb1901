/*
 * Wraps a count response. DeserializeJson reads Description, Hash and Success as plain values and
 * passes the Data token to a new ApuracaoViewModel's DeserializeJson.
 */
using Microsoft.Rest;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Net.Http;

namespace ValdeDor.Models
{
    public class ResultApuracaoViewModel
    {
        public ApuracaoViewModel Data { get; set; }

        public string Description { get; set; }

        public string Hash { get; set; }

        public bool? Success { get; set; }

        /// <summary>
        /// Initializes a new instance of the ResultApuracaoViewModel class.
        /// </summary>
        public ResultApuracaoViewModel()
        {
        }

        /// <summary>
        /// Deserialize the object
        /// </summary>
        public virtual void DeserializeJson(JToken inputObject)
        {
            // Each key is optional. A missing or JSON-null key leaves its property at its previous
            // value, which is null on a fresh instance, so Success and Data each need their own
            // null check.
            if (inputObject != null && inputObject.Type != JTokenType.Null)
            {
                JToken dataValue = inputObject["Data"];
                if (dataValue != null && dataValue.Type != JTokenType.Null)
                {
                    // A new child is built on every call that finds Data, replacing any earlier
                    // one rather than merging into it.
                    ApuracaoViewModel dataInstance = new ApuracaoViewModel();
                    dataInstance.DeserializeJson(dataValue);
                    Data = dataInstance;
                }
                JToken descriptionValue = inputObject["Description"];
                if (descriptionValue != null && descriptionValue.Type != JTokenType.Null)
                {
                    Description = ((string)descriptionValue);
                }
                JToken hashValue = inputObject["Hash"];
                if (hashValue != null && hashValue.Type != JTokenType.Null)
                {
                    Hash = ((string)hashValue);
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
