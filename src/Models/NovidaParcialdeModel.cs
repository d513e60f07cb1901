using Microsoft.Rest;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Net.Http;

namespace ValdeDor.Models
{
    /// <summary>
    /// Like NovidadeModel but without a position type.
    /// </summary>
    public class NovidaParcialdeModel
    {
        public string Hash { get; set; }

        public int? IdCidade { get; set; }

        /// <summary>
        /// Initializes a new instance of the NovidaParcialdeModel class.
        /// </summary>
        public NovidaParcialdeModel()
        {
        }

        /// <summary>
        /// Initializes a new instance of the NovidaParcialdeModel class with
        /// required properties.
        /// </summary>
        public NovidaParcialdeModel(string hash) : this()
        {
            // Hash is required; the city is optional.
            if (hash == null)
            {
                throw new System.ArgumentNullException("hash");
            }
            Hash = hash;
        }

        /// <summary>
        /// Serialize the object
        /// </summary>
        public virtual JToken SerializeJson(JToken outputObject)
        {
            if (outputObject == null)
            {
                outputObject = new JObject();
            }
            // Throws even if the parameterless constructor was used and Hash was never set.
            if (Hash == null)
            {
                throw new System.ArgumentNullException("Hash");
            }
            // Always true after the check above.
            if (Hash != null)
            {
                outputObject["Hash"] = Hash;
            }
            if (IdCidade != null)
            {
                outputObject["IdCidade"] = IdCidade.Value;
            }
            return outputObject;
        }
    }
}
