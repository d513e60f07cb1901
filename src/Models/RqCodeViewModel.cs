/*
 * Nested payload holding an optional DataEnvio timestamp and an int Status. DeserializeJson fills
 * it from a JSON object token, and ResultRqCodeViewModel2 calls it for its Data key.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace ValdeDor.Models
{
    public class RqCodeViewModel
    {
        private Nullable<DateTimeOffset> _dataEnvio;
        /// <summary>
        /// Optional.
        /// </summary>
        public Nullable<DateTimeOffset> DataEnvio
        {
            get { return this._dataEnvio; }
            set { this._dataEnvio = value; }
        }
        
        private Nullable<int> _status;
        
        /// <summary>
        /// Optional.
        /// </summary>
        public Nullable<int> Status
        {
            get { return this._status; }
            set { this._status = value; }
        }
        
        /// <summary>
        /// Initializes a new instance of the RqCodeViewModel class.
        /// </summary>
        public RqCodeViewModel()
        {
        }

        /// <summary>
        /// Deserialize the object
        /// </summary>
        /// <param name="inputObject">
        /// </param>
        public virtual void DeserializeJson(JToken inputObject)
        {
            // Null or JSON-null input is a no-op, so a fresh instance keeps both properties null.
            if (inputObject != null && inputObject.Type != JTokenType.Null)
            {
                JToken dataEnvioValue = inputObject["DataEnvio"];
                if (dataEnvioValue != null && dataEnvioValue.Type != JTokenType.Null)
                {
                    // Date parsing follows the same cast rules as the other DataEnvio readers.
                    this.DataEnvio = ((DateTimeOffset)dataEnvioValue);
                }
                JToken statusValue = inputObject["Status"];
                if (statusValue != null && statusValue.Type != JTokenType.Null)
                {
                    // Status is stored as a raw int with no range check, so 9 is kept as 9; a
                    // float token 1.5 rounds to 2.
                    this.Status = ((int)statusValue);
                }
            }
        }
    }
}
