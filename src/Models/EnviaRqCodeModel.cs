/*
 * Builds the JSON body for sending QR code readings. SerializeJson writes whichever device,
 * location, election (Turno, Zona, Secao, IdCidade, IdUrna) and read-time fields are set. It then
 * turns each entry of Itens into a nested object through EnviaRqCodeItemModel.SerializeJson. Every
 * property except Itens is omitted when null, and Itens starts as an empty LazyList, so items can
 * be added without assigning a list first.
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
    /// <summary>
    /// Model de envio de resposta 
    /// </summary>
    public class EnviaRqCodeModel
    {
        public string DeviceInfo { get; set; }

        public int? DmStateShipping { get; set; }

        public DateTimeOffset? DtRead { get; set; }

        public string IdCidade { get; set; }

        public string IdUrna { get; set; }

        public IList<EnviaRqCodeItemModel> Itens { get; set; }

        public string Latitude { get; set; }

        public string Longitude { get; set; }

        public string Secao { get; set; }

        public string Turno { get; set; }

        public bool? WasConnected { get; set; }

        public string Zona { get; set; }

        /// <summary>
        /// Initializes a new instance of the EnviaRqCodeModel class.
        /// </summary>
        public EnviaRqCodeModel()
        {
            Itens = new LazyList<EnviaRqCodeItemModel>();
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
            if (DeviceInfo != null)
            {
                outputObject["DeviceInfo"] = DeviceInfo;
            }
            if (DmStateShipping != null)
            {
                outputObject["DmStateShipping"] = DmStateShipping.Value;
            }
            if (DtRead != null)
            {
                // The DateTimeOffset is stored as a date value that keeps its offset; its text
                // form is decided when the token is later written out.
                outputObject["DtRead"] = DtRead.Value;
            }
            if (IdCidade != null)
            {
                outputObject["IdCidade"] = IdCidade;
            }
            if (IdUrna != null)
            {
                outputObject["IdUrna"] = IdUrna;
            }
            if (Itens != null)
            {
                // A lazy collection that was never initialized is skipped, so no Itens key is
                // written at all. Any other list, including an empty one, produces an Itens array,
                // possibly [].
                if (!(Itens is ILazyCollection<EnviaRqCodeItemModel>) || ((ILazyCollection<EnviaRqCodeItemModel>)Itens).IsInitialized)
                {
                    JArray itensArray = new JArray();
                    foreach (EnviaRqCodeItemModel itensItem in (IEnumerable<EnviaRqCodeItemModel>)Itens)
                    {
                        // Null entries are dropped, so the array can hold fewer elements than
                        // Itens.Count; for example, three entries with one null give a two-element
                        // array.
                        if (itensItem != null)
                        {
                            itensArray.Add(itensItem.SerializeJson(null));
                        }
                    }
                    outputObject["Itens"] = itensArray;
                }
            }
            if (Latitude != null)
            {
                outputObject["Latitude"] = Latitude;
            }
            if (Longitude != null)
            {
                outputObject["Longitude"] = Longitude;
            }
            if (Secao != null)
            {
                outputObject["Secao"] = Secao;
            }
            if (Turno != null)
            {
                outputObject["Turno"] = Turno;
            }
            if (WasConnected != null)
            {
                outputObject["WasConnected"] = WasConnected.Value;
            }
            if (Zona != null)
            {
                outputObject["Zona"] = Zona;
            }
            return outputObject;
        }
    }
}
