/*
 * Response body type of IApuracao's SendRqCode2 call, holding a nested RqCodeViewModel in Data
 * plus Description and Success. DeserializeJson reads the three keys from a JSON object token and
 * hands the Data subtree to RqCodeViewModel.DeserializeJson, so the nested parsing rules come from
 * that class. Only keys that are present and not JSON null are assigned.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace ValdeDor.Models
{
    public class ResultRqCodeViewModel2
    {
        private RqCodeViewModel _data;
        /// <summary>
        /// Optional.
        /// </summary>
        public RqCodeViewModel Data
        {
            get { return this._data; }
            set { this._data = value; }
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
        /// Initializes a new instance of the ResultRqCodeViewModel2 class.
        /// </summary>
        public ResultRqCodeViewModel2()
        {
        }

        /// <summary>
        /// Deserialize the object
        /// </summary>
        /// <param name="inputObject">
        /// </param>
        public virtual void DeserializeJson(JToken inputObject)
        {
            // A null reference or a JSON null token returns without touching any property.
            if (inputObject != null && inputObject.Type != JTokenType.Null)
            {
                JToken dataValue = inputObject["Data"];
                if (dataValue != null && dataValue.Type != JTokenType.Null)
                {
                    // A new RqCodeViewModel is built for each present Data key, so a second call
                    // replaces Data instead of merging into the old instance; an absent or null
                    // Data key leaves the previous instance in place.
                    RqCodeViewModel instance = new RqCodeViewModel();
                    // Any exception from the nested parse escapes before Data is assigned, so Data
                    // keeps its prior reference and Description and Success are not read.
                    instance.DeserializeJson(dataValue);
                    this.Data = instance;
                }
                JToken descriptionValue = inputObject["Description"];
                if (descriptionValue != null && descriptionValue.Type != JTokenType.Null)
                {
                    this.Description = ((string)descriptionValue);
                }
                JToken successValue = inputObject["Success"];
                if (successValue != null && successValue.Type != JTokenType.Null)
                {
                    this.Success = ((bool)successValue);
                }
            }
        }
    }
}
