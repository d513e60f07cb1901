/*
 * SQLite-net row holding one read record: device info, read and send times, latitude and longitude
 * as strings, Secao, Turno, Zona, the city and urna ids, and a DmStateShipping state.
 */
using System;
using SQLite;

namespace ValdeDor.Models
{
    public class BoletimUrna
    {
        public BoletimUrna()
        {

        }
        /// <summary>
        /// SQLite-net assigns Id when the row is inserted, so it reads 0 before that.
        /// </summary>
        [PrimaryKey, AutoIncrement]
        public int Id { get; set; }
        public bool WasConnected { get; set; }
        public DmStateShipping DmStateShipping { get; set; }
        public string DeviceInfo { get; set; }
        public DateTime DtRead { get; set; }
        public DateTime? DtdSend { get; set; }
        public string Lat { get; set; }
        public string Lng { get; set; }
        public string Secao { get; set; }
        public string Turno { get; set; }
        public string Zona { get; set; }
        public string IdCidade { get; set; }
        public string IdUrna { get; set; }
    }
}
