/*
 * Describes one candidate in a result and fills itself from a JSON object through DeserializeJson,
 * which is called once per element of a result's candidate array. Each of the eight keys is copied
 * only when present and not JSON null. Missing keys leave the property as it was, which is null on
 * a fresh instance.
 */
using System;
using Microsoft.Rest;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace ValdeDor.Models
{
    public class CandidatoViewModel
    {
        private string _foto;
        
        public string Foto
        {
            get { return this._foto; }
            set { this._foto = value; }
        }
        
        private int? _id;
        
        public int? Id
        {
            get { return this._id; }
            set { this._id = value; }
        }
        
        private string _nome;
        
        public string Nome
        {
            get { return this._nome; }
            set { this._nome = value; }
        }
        
        /// <summary>
        /// NomeBusca is only stored here; this type does no searching.
        /// </summary>
        private string _nomeBusca;
        
        public string NomeBusca
        {
            get { return this._nomeBusca; }
            set { this._nomeBusca = value; }
        }
        
        /// <summary>
        /// Numero is stored as text rather than a number, so a value sent as "013" keeps its
        /// leading zero.
        /// </summary>
        private string _numero;
        
        public string Numero
        {
            get { return this._numero; }
            set { this._numero = value; }
        }
        
        private double? _porcento;
        
        public double? Porcento
        {
            get { return this._porcento; }
            set { this._porcento = value; }
        }
        
        private string _siglaPartido;
        
        public string SiglaPartido
        {
            get { return this._siglaPartido; }
            set { this._siglaPartido = value; }
        }
        
        private int? _totalVoltos;
        
        public int? TotalVoltos
        {
            get { return this._totalVoltos; }
            set { this._totalVoltos = value; }
        }
        
        /// <summary>
        /// Initializes a new instance of the CandidatoViewModel class.
        /// </summary>
        public CandidatoViewModel()
        {
        }
        
        /// <summary>
        /// Deserialize the object
        /// </summary>
        public virtual void DeserializeJson(JToken inputObject)
        {
            // A null or JSON-null token leaves the instance untouched, so callers can pass array
            // elements without checking them first.
            if (inputObject != null && inputObject.Type != JTokenType.Null)
            {
                JToken fotoValue = inputObject["Foto"];
                if (fotoValue != null && fotoValue.Type != JTokenType.Null)
                {
                    Foto = ((string)fotoValue);
                }
                // Example: {"Id":12,"Nome":"A","Porcento":null} sets Id to 12 and Nome to "A", and
                // Porcento keeps its prior value because JSON null is skipped.
                JToken idValue = inputObject["Id"];
                if (idValue != null && idValue.Type != JTokenType.Null)
                {
                    // The explicit cast converts the token to int and throws if the value cannot
                    // be converted, for example a non-numeric string.
                    Id = ((int)idValue);
                }
                JToken nomeValue = inputObject["Nome"];
                if (nomeValue != null && nomeValue.Type != JTokenType.Null)
                {
                    Nome = ((string)nomeValue);
                }
                JToken nomeBuscaValue = inputObject["NomeBusca"];
                if (nomeBuscaValue != null && nomeBuscaValue.Type != JTokenType.Null)
                {
                    NomeBusca = ((string)nomeBuscaValue);
                }
                JToken numeroValue = inputObject["Numero"];
                if (numeroValue != null && numeroValue.Type != JTokenType.Null)
                {
                    Numero = ((string)numeroValue);
                }
                JToken porcentoValue = inputObject["Porcento"];
                if (porcentoValue != null && porcentoValue.Type != JTokenType.Null)
                {
                    // Porcento is read as a double, so an integer token such as 35 becomes 35.0.
                    Porcento = ((double)porcentoValue);
                }
                JToken siglaPartidoValue = inputObject["SiglaPartido"];
                if (siglaPartidoValue != null && siglaPartidoValue.Type != JTokenType.Null)
                {
                    SiglaPartido = ((string)siglaPartidoValue);
                }
                JToken totalVoltosValue = inputObject["TotalVoltos"];
                if (totalVoltosValue != null && totalVoltosValue.Type != JTokenType.Null)
                {
                    // Keys are matched by exact name, and the JObject string indexer is
                    // case-sensitive, so a key spelled "totalvoltos" would not be read.
                    TotalVoltos = ((int)totalVoltosValue);
                }
            }
        }
    }
}
