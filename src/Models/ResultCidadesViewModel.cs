/*
 * Wraps a city-list response. DeserializeJson reads Success and Description and turns each element
 * of the Cidades array into a CidadeViewModel. Each one is appended to the Cidades list, which the
 * constructor starts as an empty LazyList.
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
    public class ResultCidadesViewModel
    {
        public IList<CidadeViewModel> Cidades { get; set; }

        public string Description { get; set; }

        public bool? Success { get; set; }

        /// <summary>
        /// Initializes a new instance of the ResultCidadesViewModel class.
        /// </summary>
        public ResultCidadesViewModel()
        {
            Cidades = new LazyList<CidadeViewModel>();
        }

        /// <summary>
        /// Deserialize the object
        /// </summary>
        public virtual void DeserializeJson(JToken inputObject)
        {
            if (inputObject != null && inputObject.Type != JTokenType.Null)
            {
                JToken cidadesArray = inputObject["Cidades"];
                // A missing or null Cidades key leaves the list as it is; any other non-array
                // token makes the JArray cast throw InvalidCastException.
                if (cidadesArray != null && cidadesArray.Type != JTokenType.Null)
                {
                    foreach (JToken cidadesValue in ((JArray)cidadesArray))
                    {
                        // Items are appended without clearing, so calling DeserializeJson twice on
                        // one instance doubles the list. A JSON null element still adds an
                        // instance whose fields are all null; for example, [{"Id":1}, null] gives
                        // two entries.
                        CidadeViewModel cidadesInstance = new CidadeViewModel();
                        cidadesInstance.DeserializeJson(cidadesValue);
                        ((ICollection<CidadeViewModel>)Cidades).Add(cidadesInstance);
                    }
                }
                JToken descriptionValue = inputObject["Description"];
                if (descriptionValue != null && descriptionValue.Type != JTokenType.Null)
                {
                    Description = ((string)descriptionValue);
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
