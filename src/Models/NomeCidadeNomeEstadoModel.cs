/*
 * Carries a city name and a state name as a request body. SerializeJson writes them as NomeCidade
 * and NomeEstado and throws unless both are set.
 */
using Microsoft.Rest;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Net.Http;

namespace ValdeDor.Models
{
    public class NomeCidadeNomeEstadoModel
    {
        public string NomeCidade { get; set; }

        public string NomeEstado { get; set; }

        /// <summary>
        /// Initializes a new instance of the NomeCidadeNomeEstadoModel class.
        /// </summary>
        public NomeCidadeNomeEstadoModel()
        {
        }

        /// <summary>
        /// Initializes a new instance of the NomeCidadeNomeEstadoModel class
        /// with required properties.
        /// </summary>
        public NomeCidadeNomeEstadoModel(string nomeEstado, string nomeCidade) : this()
        {
            // The constructor takes the state name first and the city second, the reverse of the
            // property and JSON order. Either null throws before any property is assigned.
            if (nomeEstado == null)
            {
                throw new System.ArgumentNullException("nomeEstado");
            }
            if (nomeCidade == null)
            {
                throw new System.ArgumentNullException("nomeCidade");
            }
            NomeEstado = nomeEstado;
            NomeCidade = nomeCidade;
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
            // The parameterless constructor leaves both names null, so an instance built that way
            // throws here unless both are assigned first. The city is checked before the state.
            if (NomeCidade == null)
            {
                throw new System.ArgumentNullException("NomeCidade");
            }
            if (NomeEstado == null)
            {
                throw new System.ArgumentNullException("NomeEstado");
            }
            if (NomeCidade != null)
            {
                outputObject["NomeCidade"] = NomeCidade;
            }
            if (NomeEstado != null)
            {
                outputObject["NomeEstado"] = NomeEstado;
            }
            return outputObject;
        }
    }
}
