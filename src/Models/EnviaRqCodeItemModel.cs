/*
 * Describes one read QR code for upload. SerializeJson writes HashData, QRCodeData, the attempt
 * count and the time spent into a JSON object. EnviaRqCodeModel calls it with null for each entry
 * of its Itens list.
 */
using Microsoft.Rest;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Net.Http;

namespace ValdeDor.Models
{
    public class EnviaRqCodeItemModel
    {
        public string HashData { get; set; }

        public int? NumberOfReadAttemptsQRCode { get; set; }

        public string QRCodeData { get; set; }

        public double? TimeSpentForReadQRCode { get; set; }

        /// <summary>
        /// Initializes a new instance of the EnviaRqCodeItemModel class.
        /// </summary>
        public EnviaRqCodeItemModel()
        {
        }

        /// <summary>
        /// Serialize the object
        /// </summary>
        public virtual JToken SerializeJson(JToken outputObject)
        {
            // A caller may pass an existing object to add these keys into; null yields a fresh
            // JObject.
            if (outputObject == null)
            {
                outputObject = new JObject();
            }
            if (HashData != null)
            {
                outputObject["HashData"] = HashData;
            }
            // Null properties are left out of the output entirely rather than written as JSON
            // null, while a zero count is still written.
            if (NumberOfReadAttemptsQRCode != null)
            {
                outputObject["NumberOfReadAttemptsQRCode"] = NumberOfReadAttemptsQRCode.Value;
            }
            if (QRCodeData != null)
            {
                outputObject["QRCodeData"] = QRCodeData;
            }
            if (TimeSpentForReadQRCode != null)
            {
                outputObject["TimeSpentForReadQRCode"] = TimeSpentForReadQRCode.Value;
            }
            return outputObject;
        }
    }
}
