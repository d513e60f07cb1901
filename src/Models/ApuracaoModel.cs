/*
 * Holds optional paging, ordering and filter values and turns them into a JSON object with
 * SerializeJson, writing only the values that are set.
 */
using Microsoft.Rest;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace ValdeDor.Models
{
    public class ApuracaoModel
    {
        private int? _idCidade;
        
        public int? IdCidade
        {
            get { return this._idCidade; }
            set { this._idCidade = value; }
        }
        
        private int? _ordem;
        
        public int? Ordem
        {
            get { return this._ordem; }
            set { this._ordem = value; }
        }
        
        private int? _skip;
        
        public int? Skip
        {
            get { return this._skip; }
            set { this._skip = value; }
        }
        
        private int? _take;
        
        public int? Take
        {
            get { return this._take; }
            set { this._take = value; }
        }
        
        private int? _tipoCargo;
        
        public int? TipoCargo
        {
            get { return this._tipoCargo; }
            set { this._tipoCargo = value; }
        }
        
        /// <summary>
        /// Initializes a new instance of the ApuracaoModel class.
        /// </summary>
        public ApuracaoModel()
        {
        }
        
        /// <summary>
        /// Serialize the object
        /// </summary>
        /// <returns>
        /// Returns the json model for the type ApuracaoModel
        /// </returns>
        public virtual JToken SerializeJson(JToken outputObject)
        {
            // A null target yields a fresh JObject; a given object is filled in place, and its
            // keys not written below keep their values.
            if (outputObject == null)
            {
                outputObject = new JObject();
            }
            // Each key is written only when its value is non-null, so unset properties are absent
            // rather than JSON null. Example: IdCidade 5, Skip 0 and the rest null give
            // {"IdCidade":5,"Skip":0}; zero is still written.
            if (this.IdCidade != null)
            {
                outputObject["IdCidade"] = this.IdCidade.Value;
            }
            if (this.Ordem != null)
            {
                outputObject["Ordem"] = this.Ordem.Value;
            }
            if (this.Skip != null)
            {
                outputObject["Skip"] = this.Skip.Value;
            }
            if (this.Take != null)
            {
                outputObject["Take"] = this.Take.Value;
            }
            if (this.TipoCargo != null)
            {
                outputObject["TipoCargo"] = this.TipoCargo.Value;
            }
            // Returns the same token that was filled, which is the caller's own token when one was
            // passed.
            return outputObject;
        }
    }
}
