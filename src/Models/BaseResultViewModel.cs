using System;
using Microsoft.Rest;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace ValdeDor.Models
{
    /// <summary>
    /// Retorno base para todas as chamadas.
    /// </summary>
    public class BaseResultViewModel
    {
        private string _description;
        
        /// <summary>
        /// Retorna a descrição/mensagem do resultado.
        /// </summary>
        public string Description
        {
            get { return this._description; }
            set { this._description = value; }
        }
        
        private bool? _success;
        
        /// <summary>
        /// Caso a execução da chamada tenha retornado sucesso.
        /// </summary>
        public bool? Success
        {
            get { return this._success; }
            set { this._success = value; }
        }
        
        /// <summary>
        /// Initializes a new instance of the BaseResultViewModel class.
        /// </summary>
        public BaseResultViewModel()
        {
        }
        
        /// <summary>
        /// Deserialize the object
        /// </summary>
        public virtual void DeserializeJson(JToken inputObject)
        {
            // A missing or null key leaves the property as it is. Success can therefore be true,
            // false or null, and null means the response did not say.
            if (inputObject != null && inputObject.Type != JTokenType.Null)
            {
                JToken descriptionValue = inputObject["Description"];
                if (descriptionValue != null && descriptionValue.Type != JTokenType.Null)
                {
                    // Description is read independently of Success, so a message can arrive with
                    // either outcome or with none.
                    Description = ((string)descriptionValue);
                }
                JToken successValue = inputObject["Success"];
                if (successValue != null && successValue.Type != JTokenType.Null)
                {
                    Success = ((bool)successValue);
                }
            }
        }
    }
}
