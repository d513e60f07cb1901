/*
 * Holds five nullable figures: two double Porcento values and three int counts (ApuradasTotal,
 * Apurar, Total). DeserializeJson fills them from a JSON object token. Each property only stores
 * or returns its private field, and the method assigns a property only when its exact,
 * case-sensitive key is present and not JSON null, so no figure is derived from another.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace ValdeDor.Models
{
    public class SercaoViewModel
    {
        /// <summary>
        /// Nullable backing fields let an absent figure read as null instead of 0.
        /// </summary>
        private Nullable<double> _apuradasPorcento;
        /// <summary>
        /// Optional.
        /// </summary>
        public Nullable<double> ApuradasPorcento
        {
            get { return this._apuradasPorcento; }
            set { this._apuradasPorcento = value; }
        }
        
        private Nullable<int> _apuradasTotal;
        
        /// <summary>
        /// Optional.
        /// </summary>
        public Nullable<int> ApuradasTotal
        {
            get { return this._apuradasTotal; }
            set { this._apuradasTotal = value; }
        }
        
        private Nullable<int> _apurar;
        
        /// <summary>
        /// Optional.
        /// </summary>
        public Nullable<int> Apurar
        {
            get { return this._apurar; }
            set { this._apurar = value; }
        }
        
        private Nullable<double> _apurarPorcento;
        
        /// <summary>
        /// Optional.
        /// </summary>
        public Nullable<double> ApurarPorcento
        {
            get { return this._apurarPorcento; }
            set { this._apurarPorcento = value; }
        }
        
        private Nullable<int> _total;
        
        /// <summary>
        /// Optional.
        /// </summary>
        public Nullable<int> Total
        {
            get { return this._total; }
            set { this._total = value; }
        }
        
        /// <summary>
        /// Initializes a new instance of the SercaoViewModel class.
        /// </summary>
        public SercaoViewModel()
        {
        }

        /// <summary>
        /// Deserialize the object
        /// </summary>
        /// <param name="inputObject">
        /// </param>
        public virtual void DeserializeJson(JToken inputObject)
        {
            // A null argument or a JSON null token is a no-op, and every property keeps its
            // current value.
            if (inputObject != null && inputObject.Type != JTokenType.Null)
            {
                JToken apuradasPorcentoValue = inputObject["ApuradasPorcento"];
                if (apuradasPorcentoValue != null && apuradasPorcentoValue.Type != JTokenType.Null)
                {
                    // The double cast accepts integer and numeric string tokens, so 45 becomes
                    // 45.0; an object or array token throws ArgumentException.
                    this.ApuradasPorcento = ((double)apuradasPorcentoValue);
                }
                JToken apuradasTotalValue = inputObject["ApuradasTotal"];
                if (apuradasTotalValue != null && apuradasTotalValue.Type != JTokenType.Null)
                {
                    // The int cast rounds a float token to the nearest even integer, so 10.5
                    // becomes 10, and it throws OverflowException beyond the int range.
                    this.ApuradasTotal = ((int)apuradasTotalValue);
                }
                JToken apurarValue = inputObject["Apurar"];
                if (apurarValue != null && apurarValue.Type != JTokenType.Null)
                {
                    this.Apurar = ((int)apurarValue);
                }
                JToken apurarPorcentoValue = inputObject["ApurarPorcento"];
                if (apurarPorcentoValue != null && apurarPorcentoValue.Type != JTokenType.Null)
                {
                    this.ApurarPorcento = ((double)apurarPorcentoValue);
                }
                // A throw at any key leaves earlier keys applied and later ones unchanged; on a
                // reused instance, keys absent from the JSON keep their old values.
                JToken totalValue = inputObject["Total"];
                if (totalValue != null && totalValue.Type != JTokenType.Null)
                {
                    this.Total = ((int)totalValue);
                }
            }
        }
    }
}
