/*
 * Wraps a state-list response. DeserializeJson reads Description and Success and appends one
 * EstadoViewModel per element of the Estados array. The Estados list starts as an empty LazyList.
 */
using Microsoft.Rest;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Net.Http;

namespace ValdeDor.Models
{
    public class ResultEstadoViewModel
    {
        public string Description { get; set; }

        public IList<EstadoViewModel> Estados { get; set; }

        public bool? Success { get; set; }

        /// <summary>
        /// Initializes a new instance of the ResultEstadoViewModel class.
        /// </summary>
        public ResultEstadoViewModel()
        {
            Estados = new LazyList<EstadoViewModel>();
        }

        /// <summary>
        /// Deserialize the object
        /// </summary>
        public virtual void DeserializeJson(JToken inputObject)
        {
            if (inputObject != null && inputObject.Type != JTokenType.Null)
            {
                JToken descriptionValue = inputObject["Description"];
                if (descriptionValue != null && descriptionValue.Type != JTokenType.Null)
                {
                    Description = ((string)descriptionValue);
                }
                // Only an array is accepted here. An object or scalar under Estados makes the cast
                // throw, while a missing or null key adds nothing.
                JToken estadosArray = inputObject["Estados"];
                if (estadosArray != null && estadosArray.Type != JTokenType.Null)
                {
                    foreach (JToken estadosValue in ((JArray)estadosArray))
                    {
                        // Items are appended without clearing earlier contents, so repeated calls
                        // accumulate. A JSON null element becomes an EstadoViewModel with null Id,
                        // Nome and Uf, so on a fresh instance the list count equals the array
                        // length.
                        EstadoViewModel estadosInstance = new EstadoViewModel();
                        estadosInstance.DeserializeJson(estadosValue);
                        ((ICollection<EstadoViewModel>)Estados).Add(estadosInstance);
                    }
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
