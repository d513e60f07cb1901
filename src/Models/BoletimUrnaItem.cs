/*
 * One QR code read, tied to a BoletimUrna only through the IdBoletimUrna integer, with its data,
 * hash, time spent and attempt count.
 */
using SQLite;

namespace ValdeDor.Models
{
    public class BoletimUrnaItem
    {
        public BoletimUrnaItem()
        {

        }
        [PrimaryKey, AutoIncrement]
        public int Id { get; set; }
        public int IdBoletimUrna { get; set; }
        public string QRCodeData { get; set; }
        public string HashData { get; set; }
        public decimal TimeSpentForReadQRCode { get; set; }
        public int NumberOfReadAttemptsQRCode { get; set; }
    }
}
