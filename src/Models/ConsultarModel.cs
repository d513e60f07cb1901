using Microsoft.Rest;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Net.Http;

namespace ValdeDor.Models
{
    /// <summary>
    /// Model Consultar
    /// </summary>
    public class ConsultarModel
    {
        public int? Id { get; set; }

        /// <summary>
        /// Initializes a new instance of the ConsultarModel class.
        /// </summary>
        public ConsultarModel()
        {
        }

        /// <summary>
        /// Serialize the object
        /// </summary>
        public virtual JToken SerializeJson(JToken outputObject)
        {
            // Callers may pass an existing object to merge into; its other keys are kept and these
            // keys are overwritten.
            if (outputObject == null)
            {
                outputObject = new JObject();
            }
            // A null Id omits the key entirely rather than sending JSON null.
            if (Id != null)
            {
                outputObject["Id"] = Id.Value;
            }
            return outputObject;
        }
    }
}
