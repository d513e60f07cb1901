/*
 * History list row with DataLeitura, Secao, Urna, Zona and a DmStateShipping Status; only Id can
 * be set outside this assembly.
 */
using System;

namespace ValdeDor.Models
{
    public class HistoricoItemModel
    {
        public int Id { get; set; }

        public DateTime DataLeitura { get; internal set; }

        public string Secao { get; internal set; }

        public DmStateShipping Status { get; internal set; }
        public string Urna { get; internal set; }

        public string Zona { get; internal set; }
    }
}
