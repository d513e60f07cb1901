/*
 * Carries vote figures for two groups, Prefeito and Vereador, each with the same eleven nullable
 * members: six int counts (Apurados, Brancos, Legenda, Nulos, Total, Validos) and five double
 * Porcento values, one for each count except Total. DeserializeJson fills them from a JSON object
 * token whose keys equal the property names. The properties are plain accessors over private
 * backing fields, so no value is checked, derived or recomputed here.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace ValdeDor.Models
{
    public class VotoViewModel
    {
        /// <summary>
        /// Every backing field below is Nullable, so a key missing from the JSON or sent as null
        /// leaves null rather than 0, and callers can tell an absent figure from a received 0.
        /// </summary>
        private Nullable<int> _prefeitoApurados;
        /// <summary>
        /// Optional.
        /// </summary>
        public Nullable<int> PrefeitoApurados
        {
            // The accessors store and return the field unchanged, so a value assigned by code
            // after deserialization simply replaces the received one.
            get { return this._prefeitoApurados; }
            set { this._prefeitoApurados = value; }
        }
        
        /// <summary>
        /// Porcento members are double while counts are int, and no code here computes or checks
        /// one from another: PrefeitoApurados 40 and PrefeitoApuradosPorcento 90 are stored side by
        /// side as given.
        /// </summary>
        private Nullable<double> _prefeitoApuradosPorcento;
        
        /// <summary>
        /// Optional.
        /// </summary>
        public Nullable<double> PrefeitoApuradosPorcento
        {
            get { return this._prefeitoApuradosPorcento; }
            set { this._prefeitoApuradosPorcento = value; }
        }
        
        private Nullable<int> _prefeitoBrancos;
        
        /// <summary>
        /// Optional.
        /// </summary>
        public Nullable<int> PrefeitoBrancos
        {
            get { return this._prefeitoBrancos; }
            set { this._prefeitoBrancos = value; }
        }
        
        private Nullable<double> _prefeitoBrancosPorcento;
        
        /// <summary>
        /// Optional.
        /// </summary>
        public Nullable<double> PrefeitoBrancosPorcento
        {
            get { return this._prefeitoBrancosPorcento; }
            set { this._prefeitoBrancosPorcento = value; }
        }
        
        private Nullable<int> _prefeitoLegenda;
        
        /// <summary>
        /// Optional.
        /// </summary>
        public Nullable<int> PrefeitoLegenda
        {
            get { return this._prefeitoLegenda; }
            set { this._prefeitoLegenda = value; }
        }
        
        private Nullable<double> _prefeitoLegendaPorcento;
        
        /// <summary>
        /// Optional.
        /// </summary>
        public Nullable<double> PrefeitoLegendaPorcento
        {
            get { return this._prefeitoLegendaPorcento; }
            set { this._prefeitoLegendaPorcento = value; }
        }
        
        private Nullable<int> _prefeitoNulos;
        
        /// <summary>
        /// Optional.
        /// </summary>
        public Nullable<int> PrefeitoNulos
        {
            get { return this._prefeitoNulos; }
            set { this._prefeitoNulos = value; }
        }
        
        private Nullable<double> _prefeitoNulosPorcento;
        
        /// <summary>
        /// Optional.
        /// </summary>
        public Nullable<double> PrefeitoNulosPorcento
        {
            get { return this._prefeitoNulosPorcento; }
            set { this._prefeitoNulosPorcento = value; }
        }
        
        /// <summary>
        /// PrefeitoTotal has no matching Porcento member, unlike the other Prefeito counts;
        /// VereadorTotal is the same.
        /// </summary>
        private Nullable<int> _prefeitoTotal;
        
        /// <summary>
        /// Optional.
        /// </summary>
        public Nullable<int> PrefeitoTotal
        {
            get { return this._prefeitoTotal; }
            set { this._prefeitoTotal = value; }
        }
        
        /// <summary>
        /// Nothing makes the counts add up: PrefeitoValidos, PrefeitoBrancos and PrefeitoNulos are
        /// stored as received, whatever PrefeitoTotal holds.
        /// </summary>
        private Nullable<int> _prefeitoValidos;
        
        /// <summary>
        /// Optional.
        /// </summary>
        public Nullable<int> PrefeitoValidos
        {
            get { return this._prefeitoValidos; }
            set { this._prefeitoValidos = value; }
        }
        
        private Nullable<double> _prefeitoValidosPorcento;
        
        /// <summary>
        /// Optional.
        /// </summary>
        public Nullable<double> PrefeitoValidosPorcento
        {
            get { return this._prefeitoValidosPorcento; }
            set { this._prefeitoValidosPorcento = value; }
        }
        
        /// <summary>
        /// The Vereador members repeat the Prefeito layout one for one, with the same types and key
        /// pattern, and DeserializeJson reads them in the same order after all Prefeito keys.
        /// </summary>
        private Nullable<int> _vereadorApurados;
        
        /// <summary>
        /// Optional.
        /// </summary>
        public Nullable<int> VereadorApurados
        {
            get { return this._vereadorApurados; }
            set { this._vereadorApurados = value; }
        }
        
        /// <summary>
        /// VereadorApuradosPorcento is a double, so a token 33.333 keeps its fraction, while an int
        /// count would lose any fraction to rounding.
        /// </summary>
        private Nullable<double> _vereadorApuradosPorcento;
        
        /// <summary>
        /// Optional.
        /// </summary>
        public Nullable<double> VereadorApuradosPorcento
        {
            get { return this._vereadorApuradosPorcento; }
            set { this._vereadorApuradosPorcento = value; }
        }
        
        private Nullable<int> _vereadorBrancos;
        
        /// <summary>
        /// Optional.
        /// </summary>
        public Nullable<int> VereadorBrancos
        {
            get { return this._vereadorBrancos; }
            set { this._vereadorBrancos = value; }
        }
        
        private Nullable<double> _vereadorBrancosPorcento;
        
        /// <summary>
        /// Optional.
        /// </summary>
        public Nullable<double> VereadorBrancosPorcento
        {
            get { return this._vereadorBrancosPorcento; }
            set { this._vereadorBrancosPorcento = value; }
        }
        
        private Nullable<int> _vereadorLegenda;
        
        /// <summary>
        /// Optional.
        /// </summary>
        public Nullable<int> VereadorLegenda
        {
            get { return this._vereadorLegenda; }
            set { this._vereadorLegenda = value; }
        }
        
        private Nullable<double> _vereadorLegendaPorcento;
        
        /// <summary>
        /// Optional.
        /// </summary>
        public Nullable<double> VereadorLegendaPorcento
        {
            get { return this._vereadorLegendaPorcento; }
            set { this._vereadorLegendaPorcento = value; }
        }
        
        private Nullable<int> _vereadorNulos;
        
        /// <summary>
        /// Optional.
        /// </summary>
        public Nullable<int> VereadorNulos
        {
            get { return this._vereadorNulos; }
            set { this._vereadorNulos = value; }
        }
        
        private Nullable<double> _vereadorNulosPorcento;
        
        /// <summary>
        /// Optional.
        /// </summary>
        public Nullable<double> VereadorNulosPorcento
        {
            get { return this._vereadorNulosPorcento; }
            set { this._vereadorNulosPorcento = value; }
        }
        
        private Nullable<int> _vereadorTotal;
        
        /// <summary>
        /// Optional.
        /// </summary>
        public Nullable<int> VereadorTotal
        {
            get { return this._vereadorTotal; }
            set { this._vereadorTotal = value; }
        }
        
        private Nullable<int> _vereadorValidos;
        
        /// <summary>
        /// Optional.
        /// </summary>
        public Nullable<int> VereadorValidos
        {
            get { return this._vereadorValidos; }
            set { this._vereadorValidos = value; }
        }
        
        private Nullable<double> _vereadorValidosPorcento;
        
        /// <summary>
        /// Optional.
        /// </summary>
        public Nullable<double> VereadorValidosPorcento
        {
            get { return this._vereadorValidosPorcento; }
            set { this._vereadorValidosPorcento = value; }
        }
        
        /// <summary>
        /// Initializes a new instance of the VotoViewModel class.
        /// </summary>
        public VotoViewModel()
        {
        }

        /// <summary>
        /// Deserialize the object
        /// </summary>
        /// <param name="inputObject">
        /// </param>
        public virtual void DeserializeJson(JToken inputObject)
        {
            // A null reference or a JSON null token leaves every property untouched. Any other
            // token is indexed by key below: on a JObject a missing key yields null, which the
            // per-key checks skip, while indexing a JValue or JArray by string throws.
            if (inputObject != null && inputObject.Type != JTokenType.Null)
            {
                // Key lookup on a JObject is exact and case-sensitive, so a payload field named
                // prefeitoApurados would not match and PrefeitoApurados would stay as it was.
                JToken prefeitoApuradosValue = inputObject["PrefeitoApurados"];
                // Each block assigns only when the token is present and not JSON null; otherwise
                // the property keeps its previous value, which is null on a fresh instance but the
                // old value if the object is deserialized into again.
                if (prefeitoApuradosValue != null && prefeitoApuradosValue.Type != JTokenType.Null)
                {
                    // The explicit int cast goes through Newtonsoft's conversion: a JSON string
                    // "12" becomes 12, a float 2.5 rounds to the nearest even integer 2,
                    // 3000000000 throws OverflowException, and an object or array token throws
                    // ArgumentException.
                    this.PrefeitoApurados = ((int)prefeitoApuradosValue);
                }
                JToken prefeitoApuradosPorcentoValue = inputObject["PrefeitoApuradosPorcento"];
                if (prefeitoApuradosPorcentoValue != null && prefeitoApuradosPorcentoValue.Type != JTokenType.Null)
                {
                    // The double cast accepts integer tokens too, so 12 arrives as 12.0; a numeric
                    // string such as "12.5" is parsed with the invariant culture, where the
                    // decimal separator is a dot.
                    this.PrefeitoApuradosPorcento = ((double)prefeitoApuradosPorcentoValue);
                }
                JToken prefeitoBrancosValue = inputObject["PrefeitoBrancos"];
                if (prefeitoBrancosValue != null && prefeitoBrancosValue.Type != JTokenType.Null)
                {
                    // A cast failure throws out of DeserializeJson at that key, so members
                    // assigned by earlier blocks keep their new values and later ones keep their
                    // old ones, leaving a partly updated object.
                    this.PrefeitoBrancos = ((int)prefeitoBrancosValue);
                }
                JToken prefeitoBrancosPorcentoValue = inputObject["PrefeitoBrancosPorcento"];
                if (prefeitoBrancosPorcentoValue != null && prefeitoBrancosPorcentoValue.Type != JTokenType.Null)
                {
                    this.PrefeitoBrancosPorcento = ((double)prefeitoBrancosPorcentoValue);
                }
                JToken prefeitoLegendaValue = inputObject["PrefeitoLegenda"];
                if (prefeitoLegendaValue != null && prefeitoLegendaValue.Type != JTokenType.Null)
                {
                    // PrefeitoLegenda follows the same rule: a JSON string holding a number
                    // converts, but a non-numeric string such as "n/a" throws FormatException.
                    this.PrefeitoLegenda = ((int)prefeitoLegendaValue);
                }
                JToken prefeitoLegendaPorcentoValue = inputObject["PrefeitoLegendaPorcento"];
                if (prefeitoLegendaPorcentoValue != null && prefeitoLegendaPorcentoValue.Type != JTokenType.Null)
                {
                    this.PrefeitoLegendaPorcento = ((double)prefeitoLegendaPorcentoValue);
                }
                JToken prefeitoNulosValue = inputObject["PrefeitoNulos"];
                if (prefeitoNulosValue != null && prefeitoNulosValue.Type != JTokenType.Null)
                {
                    // Example: a payload {"PrefeitoNulos": 7.5} stores 8 here, because halves
                    // round to the even neighbour and 8 is even.
                    this.PrefeitoNulos = ((int)prefeitoNulosValue);
                }
                JToken prefeitoNulosPorcentoValue = inputObject["PrefeitoNulosPorcento"];
                if (prefeitoNulosPorcentoValue != null && prefeitoNulosPorcentoValue.Type != JTokenType.Null)
                {
                    this.PrefeitoNulosPorcento = ((double)prefeitoNulosPorcentoValue);
                }
                JToken prefeitoTotalValue = inputObject["PrefeitoTotal"];
                if (prefeitoTotalValue != null && prefeitoTotalValue.Type != JTokenType.Null)
                {
                    this.PrefeitoTotal = ((int)prefeitoTotalValue);
                }
                JToken prefeitoValidosValue = inputObject["PrefeitoValidos"];
                if (prefeitoValidosValue != null && prefeitoValidosValue.Type != JTokenType.Null)
                {
                    this.PrefeitoValidos = ((int)prefeitoValidosValue);
                }
                JToken prefeitoValidosPorcentoValue = inputObject["PrefeitoValidosPorcento"];
                if (prefeitoValidosPorcentoValue != null && prefeitoValidosPorcentoValue.Type != JTokenType.Null)
                {
                    this.PrefeitoValidosPorcento = ((double)prefeitoValidosPorcentoValue);
                }
                // Vereador keys are read after all Prefeito keys, so a throw here leaves the
                // Prefeito group fully updated and the Vereador group only partly.
                JToken vereadorApuradosValue = inputObject["VereadorApurados"];
                if (vereadorApuradosValue != null && vereadorApuradosValue.Type != JTokenType.Null)
                {
                    this.VereadorApurados = ((int)vereadorApuradosValue);
                }
                JToken vereadorApuradosPorcentoValue = inputObject["VereadorApuradosPorcento"];
                if (vereadorApuradosPorcentoValue != null && vereadorApuradosPorcentoValue.Type != JTokenType.Null)
                {
                    this.VereadorApuradosPorcento = ((double)vereadorApuradosPorcentoValue);
                }
                // Each block repeats the same steps, lookup, presence test, cast and assignment,
                // so a new figure needs all of them plus its field and property.
                JToken vereadorBrancosValue = inputObject["VereadorBrancos"];
                if (vereadorBrancosValue != null && vereadorBrancosValue.Type != JTokenType.Null)
                {
                    this.VereadorBrancos = ((int)vereadorBrancosValue);
                }
                JToken vereadorBrancosPorcentoValue = inputObject["VereadorBrancosPorcento"];
                if (vereadorBrancosPorcentoValue != null && vereadorBrancosPorcentoValue.Type != JTokenType.Null)
                {
                    this.VereadorBrancosPorcento = ((double)vereadorBrancosPorcentoValue);
                }
                JToken vereadorLegendaValue = inputObject["VereadorLegenda"];
                if (vereadorLegendaValue != null && vereadorLegendaValue.Type != JTokenType.Null)
                {
                    this.VereadorLegenda = ((int)vereadorLegendaValue);
                }
                JToken vereadorLegendaPorcentoValue = inputObject["VereadorLegendaPorcento"];
                if (vereadorLegendaPorcentoValue != null && vereadorLegendaPorcentoValue.Type != JTokenType.Null)
                {
                    // VereadorLegendaPorcento takes the double cast; a JSON object under that key
                    // throws ArgumentException instead of being skipped, since only absence and
                    // JSON null are checked.
                    this.VereadorLegendaPorcento = ((double)vereadorLegendaPorcentoValue);
                }
                JToken vereadorNulosValue = inputObject["VereadorNulos"];
                if (vereadorNulosValue != null && vereadorNulosValue.Type != JTokenType.Null)
                {
                    this.VereadorNulos = ((int)vereadorNulosValue);
                }
                JToken vereadorNulosPorcentoValue = inputObject["VereadorNulosPorcento"];
                if (vereadorNulosPorcentoValue != null && vereadorNulosPorcentoValue.Type != JTokenType.Null)
                {
                    this.VereadorNulosPorcento = ((double)vereadorNulosPorcentoValue);
                }
                JToken vereadorTotalValue = inputObject["VereadorTotal"];
                if (vereadorTotalValue != null && vereadorTotalValue.Type != JTokenType.Null)
                {
                    // Worked example: {"VereadorTotal": 0, "VereadorValidos": null} sets
                    // VereadorTotal to 0 and leaves VereadorValidos null on a new instance.
                    this.VereadorTotal = ((int)vereadorTotalValue);
                }
                JToken vereadorValidosValue = inputObject["VereadorValidos"];
                if (vereadorValidosValue != null && vereadorValidosValue.Type != JTokenType.Null)
                {
                    this.VereadorValidos = ((int)vereadorValidosValue);
                }
                JToken vereadorValidosPorcentoValue = inputObject["VereadorValidosPorcento"];
                if (vereadorValidosPorcentoValue != null && vereadorValidosPorcentoValue.Type != JTokenType.Null)
                {
                    // Last block: keys in the JSON that match none of the twenty-two property
                    // names are ignored, since the method looks up only those names.
                    this.VereadorValidosPorcento = ((double)vereadorValidosPorcentoValue);
                }
            }
        }
    }
}
