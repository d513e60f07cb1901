/*
 * Response body type of IApuracao's SendRqCode call, holding a DataEnvio timestamp, a Description
 * and a Success flag. All three are nullable, so a missing value stays distinguishable from a
 * received one. DeserializeJson copies them from a JSON object token by exact, case-sensitive key
 * and assigns only keys that are present and not JSON null, so on a reused instance an absent key
 * keeps its old value.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace ValdeDor.Models
{
    public class ResultRqCodeViewModel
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
        
        private string _description;
        
        /// <summary>
        /// Optional.
        /// </summary>
        public string Description
        {
            get { return this._description; }
            set { this._description = value; }
        }
        
        private Nullable<bool> _success;
        
        /// <summary>
        /// Optional.
        /// </summary>
        public Nullable<bool> Success
        {
            get { return this._success; }
            set { this._success = value; }
        }
        
        /// <summary>
        /// Initializes a new instance of the ResultRqCodeViewModel class.
        /// </summary>
        public ResultRqCodeViewModel()
        {
        }

        /// <summary>
        /// Deserialize the object
        /// </summary>
        /// <param name="inputObject">
        /// </param>
        public virtual void DeserializeJson(JToken inputObject)
        {
            // Null or JSON-null input leaves all three properties as they were.
            if (inputObject != null && inputObject.Type != JTokenType.Null)
            {
                JToken dataEnvioValue = inputObject["DataEnvio"];
                if (dataEnvioValue != null && dataEnvioValue.Type != JTokenType.Null)
                {
                    // The DateTimeOffset cast accepts a date token or a parseable date string; a
                    // string that cannot be parsed throws FormatException.
                    this.DataEnvio = ((DateTimeOffset)dataEnvioValue);
                }
                JToken descriptionValue = inputObject["Description"];
                if (descriptionValue != null && descriptionValue.Type != JTokenType.Null)
                {
                    // The string cast yields the token's text, so a numeric token such as 5
                    // becomes "5".
                    this.Description = ((string)descriptionValue);
                }
                JToken successValue = inputObject["Success"];
                if (successValue != null && successValue.Type != JTokenType.Null)
                {
                    // The bool cast also takes numeric and string tokens: 1 gives true and "false"
                    // gives false, while an unconvertible string throws FormatException and leaves
                    // the properties set above already assigned.
                    this.Success = ((bool)successValue);
                }
            }
        }
    }
}
