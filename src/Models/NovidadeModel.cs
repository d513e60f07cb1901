/*
 * Builds a JSON request with a required Hash and optional IdCidade and TipoCargo. SerializeJson
 * first checks that Hash is present, then writes only the values that are set.
 */
using Microsoft.Rest;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Net.Http;

namespace ValdeDor.Models
{
    public class NovidadeModel
    {
        public string Hash { get; set; }

        public int? IdCidade { get; set; }

        public int? TipoCargo { get; set; }

        /// <summary>
        /// Initializes a new instance of the NovidadeModel class.
        /// </summary>
        public NovidadeModel()
        {
        }

        /// <summary>
        /// Initializes a new instance of the NovidadeModel class with
        /// required properties.
        /// </summary>
        public NovidadeModel(string hash) : this()
        {
            // An empty string passes this check; only null is rejected.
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
            // This check also catches instances made with the parameterless constructor whose Hash
            // was never set. It throws after a fresh output object may already have been created
            // but before any key is written.
            if (Hash == null)
            {
                throw new System.ArgumentNullException("Hash");
            }
            if (Hash != null)
            {
                outputObject["Hash"] = Hash;
            }
            if (IdCidade != null)
            {
                outputObject["IdCidade"] = IdCidade.Value;
            }
            if (TipoCargo != null)
            {
                outputObject["TipoCargo"] = TipoCargo.Value;
            }
            return outputObject;
        }
    }
}
