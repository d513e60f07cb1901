/*
 * Plain data classes shaped like a geocoding JSON response. Their lower-case property names match
 * the JSON keys, so a deserializer that maps by name can fill them. FriendlyAddress is a flat set
 * of named address parts.
 */
using Xamarin.Forms;

namespace ValdeDor.Services
{
    public class GoogleGeoCodeResponse
    {
        public Geocoder.Status status { get; set; }
        public results[] results { get; set; }
    }

    public class results
    {
        public string formatted_address { get; set; }
        public geometry geometry { get; set; }
        public string[] types { get; set; }
        public address_component[] address_components { get; set; }
    }

    public class geometry
    {
        public string location_type { get; set; }

        public location location { get; set; }
    }

    public class location
    {
        /// <summary>
        /// Coordinates are kept as strings, so callers must parse them before doing arithmetic.
        /// </summary>
        public string lat { get; set; }

        public string lng { get; set; }
    }

    public class address_component
    {
        public string long_name { get; set; }
        public string short_name { get; set; }
        public string[] types { get; set; }
    }

    public class FriendlyAddress
    {
        public string FormattedAddress { get; set; }
        public string Route { get; set; }
        public string Neighborhood { get; set; }
        public string City { get; set; }
        public string State { get; set; }
        public string StateShort { get; set; }
        public string Country { get; set; }
        public string PostalCode { get; set; }
    }
}
