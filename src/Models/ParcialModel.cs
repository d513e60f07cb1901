using Microsoft.Rest;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Net.Http;

namespace ValdeDor.Models
{
    public class ParcialModel
    {
        /// <summary>
        /// With no city set, the request body is an empty JSON object.
        /// </summary>
        public int? IdCidade { get; set; }

        /// <summary>
        /// Initializes a new instance of the ParcialModel class.
        /// </summary>
        public ParcialModel()
        {
        }

        /// <summary>
        /// Serialize the object
        /// </summary>
        public virtual JToken SerializeJson(JToken outputObject)
        {
            // An existing object may be passed in to receive the key.
            if (outputObject == null)
            {
                outputObject = new JObject();
            }
            // A null city omits the key rather than sending JSON null.
            if (IdCidade != null)
            {
                outputObject["IdCidade"] = IdCidade.Value;
            }
            return outputObject;
        }
    }
}
