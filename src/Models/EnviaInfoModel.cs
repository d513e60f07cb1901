using Microsoft.Rest;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Net.Http;

namespace ValdeDor.Models
{
    /// <summary>
    /// Model Envioa Info
    /// </summary>
    public class EnviaInfoModel
    {
        public string Latitude { get; set; }

        public string Longitude { get; set; }

        /// <summary>
        /// Initializes a new instance of the EnviaInfoModel class.
        /// </summary>
        public EnviaInfoModel()
        {
        }

        /// <summary>
        /// Serialize the object
        /// </summary>
        public virtual JToken SerializeJson(JToken outputObject)
        {
            // Coordinates are sent as strings, so their text format is whatever the caller
            // produced.
            if (outputObject == null)
            {
                outputObject = new JObject();
            }
            // Each coordinate is omitted when null, so one may be sent without the other.
            if (Latitude != null)
            {
                outputObject["Latitude"] = Latitude;
            }
            if (Longitude != null)
            {
                outputObject["Longitude"] = Longitude;
            }
            return outputObject;
        }
    }
}
