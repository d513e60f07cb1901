/*
 * Holds the electorate figures of a partial count. DeserializeJson copies nine numeric keys from a
 * JSON object into nullable properties: the percentages and the abstention and turnout totals are
 * read as double, and the ApuradosTotal, Apurar and Total counts as int.
 * DadosApuracaoParcialViewModel creates this model and passes in its Eleitorado token. Keys that
 * are missing or JSON null leave their property unchanged, so a value set earlier survives a later
 * partial payload.
 */
using Microsoft.Rest;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Net.Http;

namespace ValdeDor.Models
{
    /// <summary>
    /// Model E leitorado
    /// </summary>
    public class EleitoradoViewModel
    {
        public double? ApuradosAbstencaoPorcento { get; set; }

        public double? ApuradosAbstencaoTotal { get; set; }

        public double? ApuradosComparecimentoPorcento { get; set; }

        public double? ApuradosComparecimentoTotal { get; set; }

        public double? ApuradosPorcento { get; set; }

        public int? ApuradosTotal { get; set; }

        public int? Apurar { get; set; }

        public double? ApurarPorcento { get; set; }

        public int? Total { get; set; }

        /// <summary>
        /// Initializes a new instance of the EleitoradoViewModel class.
        /// </summary>
        public EleitoradoViewModel()
        {
        }

        /// <summary>
        /// Deserialize the object
        /// </summary>
        public virtual void DeserializeJson(JToken inputObject)
        {
            // Null or JSON-null input returns without touching anything. Each key below is tested
            // on its own, so one absent key does not stop the rest from being read.
            if (inputObject != null && inputObject.Type != JTokenType.Null)
            {
                JToken apuradosAbstencaoPorcentoValue = inputObject["ApuradosAbstencaoPorcento"];
                if (apuradosAbstencaoPorcentoValue != null && apuradosAbstencaoPorcentoValue.Type != JTokenType.Null)
                {
                    // The double? conversion accepts a JSON integer as well as a fraction, so 12
                    // becomes 12.0; a value that cannot convert throws.
                    ApuradosAbstencaoPorcento = ((double?)apuradosAbstencaoPorcentoValue);
                }
                JToken apuradosAbstencaoTotalValue = inputObject["ApuradosAbstencaoTotal"];
                if (apuradosAbstencaoTotalValue != null && apuradosAbstencaoTotalValue.Type != JTokenType.Null)
                {
                    ApuradosAbstencaoTotal = ((double?)apuradosAbstencaoTotalValue);
                }
                JToken apuradosComparecimentoPorcentoValue = inputObject["ApuradosComparecimentoPorcento"];
                if (apuradosComparecimentoPorcentoValue != null && apuradosComparecimentoPorcentoValue.Type != JTokenType.Null)
                {
                    ApuradosComparecimentoPorcento = ((double?)apuradosComparecimentoPorcentoValue);
                }
                JToken apuradosComparecimentoTotalValue = inputObject["ApuradosComparecimentoTotal"];
                if (apuradosComparecimentoTotalValue != null && apuradosComparecimentoTotalValue.Type != JTokenType.Null)
                {
                    // This total is read as double, so a JSON 1200 is stored as 1200.0, and code
                    // wanting a whole count has to convert it back.
                    ApuradosComparecimentoTotal = ((double?)apuradosComparecimentoTotalValue);
                }
                JToken apuradosPorcentoValue = inputObject["ApuradosPorcento"];
                if (apuradosPorcentoValue != null && apuradosPorcentoValue.Type != JTokenType.Null)
                {
                    ApuradosPorcento = ((double?)apuradosPorcentoValue);
                }
                JToken apuradosTotalValue = inputObject["ApuradosTotal"];
                if (apuradosTotalValue != null && apuradosTotalValue.Type != JTokenType.Null)
                {
                    // Unlike the abstention and turnout totals, this count is read as int? and
                    // throws if the token cannot convert to an integer.
                    ApuradosTotal = ((int?)apuradosTotalValue);
                }
                JToken apurarValue = inputObject["Apurar"];
                if (apurarValue != null && apurarValue.Type != JTokenType.Null)
                {
                    Apurar = ((int?)apurarValue);
                }
                JToken apurarPorcentoValue = inputObject["ApurarPorcento"];
                if (apurarPorcentoValue != null && apurarPorcentoValue.Type != JTokenType.Null)
                {
                    ApurarPorcento = ((double?)apurarPorcentoValue);
                }
                JToken totalValue = inputObject["Total"];
                if (totalValue != null && totalValue.Type != JTokenType.Null)
                {
                    Total = ((int?)totalValue);
                }
            }
        }
    }
}
