/*
 * Holds one result block with its candidate list and fills itself from a JSON token via
 * DeserializeJson. That method reads each known key and hands every element of the Candidatos
 * array to CandidatoViewModel.DeserializeJson. Keys that are absent or JSON null leave the
 * matching property as it was.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Microsoft.Rest;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace ValdeDor.Models
{
    public class ApuracaoViewModel
    {
        private double? _barraPorcento;
        
        public double? BarraPorcento
        {
            get { return this._barraPorcento; }
            set { this._barraPorcento = value; }
        }
        
        private IList<CandidatoViewModel> _candidatos;
        
        public IList<CandidatoViewModel> Candidatos
        {
            get { return this._candidatos; }
            set { this._candidatos = value; }
        }
        
        private int? _cargo;
        
        public int? Cargo
        {
            get { return this._cargo; }
            set { this._cargo = value; }
        }
        
        private string _hash;
        
        public string Hash
        {
            get { return this._hash; }
            set { this._hash = value; }
        }
        
        private int? _ordem;
        
        public int? Ordem
        {
            get { return this._ordem; }
            set { this._ordem = value; }
        }
        
        private double? _urnasApuradas;
        
        public double? UrnasApuradas
        {
            get { return this._urnasApuradas; }
            set { this._urnasApuradas = value; }
        }
        
        /// <summary>
        /// Initializes a new instance of the ApuracaoViewModel class.
        /// </summary>
        public ApuracaoViewModel()
        {
            // Candidatos starts non-null so DeserializeJson can append to it directly; it is not
            // cleared there, so a second call adds the candidates again.
            this.Candidatos = new LazyList<CandidatoViewModel>();
        }
        
        /// <summary>
        /// Deserialize the object
        /// </summary>
        public virtual void DeserializeJson(JToken inputObject)
        {
            // A null or JSON-null token leaves every property as it was.
            if (inputObject != null && inputObject.Type != JTokenType.Null)
            {
                JToken barraPorcentoValue = inputObject["BarraPorcento"];
                if (barraPorcentoValue != null && barraPorcentoValue.Type != JTokenType.Null)
                {
                    // The explicit JToken casts convert the value to the property type and throw
                    // if it cannot be converted; a JSON integer such as 40 becomes 40.0 here.
                    BarraPorcento = ((double)barraPorcentoValue);
                }
                JToken candidatosArray = inputObject["Candidatos"];
                if (candidatosArray != null && candidatosArray.Type != JTokenType.Null)
                {
                    // The cast requires Candidatos to be a JSON array; each element gets its own
                    // new CandidatoViewModel, appended in array order. Example:
                    // [{"Id":1},{"Id":2}] adds two candidates after any already in the list.
                    foreach (JToken candidatosValue in ((JArray)candidatosArray))
                    {
                        CandidatoViewModel candidatosInstance = new CandidatoViewModel();
                        candidatosInstance.DeserializeJson(candidatosValue);
                        this.Candidatos.Add(candidatosInstance);
                    }
                }
                JToken cargoValue = inputObject["Cargo"];
                if (cargoValue != null && cargoValue.Type != JTokenType.Null)
                {
                    Cargo = ((int)cargoValue);
                }
                JToken hashValue = inputObject["Hash"];
                if (hashValue != null && hashValue.Type != JTokenType.Null)
                {
                    Hash = ((string)hashValue);
                }
                JToken ordemValue = inputObject["Ordem"];
                if (ordemValue != null && ordemValue.Type != JTokenType.Null)
                {
                    Ordem = ((int)ordemValue);
                }
                JToken urnasApuradasValue = inputObject["UrnasApuradas"];
                if (urnasApuradasValue != null && urnasApuradasValue.Type != JTokenType.Null)
                {
                    // UrnasApuradas, like BarraPorcento, is read as a double; nothing here checks
                    // its range.
                    UrnasApuradas = ((double)urnasApuradasValue);
                }
            }
        }
    }
}
