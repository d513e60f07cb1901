/*
 * Groups the partial-count data read from JSON. DeserializeJson copies the Hash string directly;
 * for Eleitorado, Secoes and Voto it builds a fresh child model and hands the nested token to that
 * child's own DeserializeJson. A child property is replaced only when its key is present and not
 * JSON null, so a missing section leaves the previous object, or null, in place.
 * ResultApuracaoParcialViewModel fills this class from its Dados key.
 */
using Microsoft.Rest;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Net.Http;

namespace ValdeDor.Models
{
    /// <summary>
    /// Model dados da apuração parcial
    /// </summary>
    public class DadosApuracaoParcialViewModel
    {
        public EleitoradoViewModel Eleitorado { get; set; }

        public string Hash { get; set; }

        public SercaoViewModel Secoes { get; set; }

        public VotoViewModel Voto { get; set; }

        /// <summary>
        /// Initializes a new instance of the DadosApuracaoParcialViewModel class.
        /// </summary>
        public DadosApuracaoParcialViewModel()
        {
        }

        /// <summary>
        /// Deserialize the object
        /// </summary>
        public virtual void DeserializeJson(JToken inputObject)
        {
            if (inputObject != null && inputObject.Type != JTokenType.Null)
            {
                JToken eleitoradoValue = inputObject["Eleitorado"];
                if (eleitoradoValue != null && eleitoradoValue.Type != JTokenType.Null)
                {
                    // A new instance is created each time rather than reusing Eleitorado, so a
                    // second call replaces the whole child instead of merging into it.
                    EleitoradoViewModel eleitoradoInstance = new EleitoradoViewModel();
                    eleitoradoInstance.DeserializeJson(eleitoradoValue);
                    Eleitorado = eleitoradoInstance;
                }
                JToken hashValue = inputObject["Hash"];
                if (hashValue != null && hashValue.Type != JTokenType.Null)
                {
                    Hash = ((string)hashValue);
                }
                JToken secoesValue = inputObject["Secoes"];
                if (secoesValue != null && secoesValue.Type != JTokenType.Null)
                {
                    SercaoViewModel secoesInstance = new SercaoViewModel();
                    secoesInstance.DeserializeJson(secoesValue);
                    Secoes = secoesInstance;
                }
                JToken votoValue = inputObject["Voto"];
                if (votoValue != null && votoValue.Type != JTokenType.Null)
                {
                    VotoViewModel votoInstance = new VotoViewModel();
                    votoInstance.DeserializeJson(votoValue);
                    Voto = votoInstance;
                }
            }
        }
    }
}
