using System;
using System.Globalization;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Plugin.Geolocator;

namespace ValdeDor.Services
{
    /// <summary>
    /// The device's position, and its reverse geocoding into a FriendlyAddress. The geocoding
    /// service is the one whose answer GoogleGeoCodeResponse models, unless the setting
    /// VALDEDOR_GEOCODE gives another base address.
    /// </summary>
    public static class Geocoder
    {
        /// <summary>
        /// Status of a geocoding answer.
        /// </summary>
        public enum Status
        {
            OK,
            ZERO_RESULTS,
            OVER_DAILY_LIMIT,
            OVER_QUERY_LIMIT,
            REQUEST_DENIED,
            INVALID_REQUEST,
            UNKNOWN_ERROR
        }

        /// <summary>
        /// Latitude and longitude of the device, or null when no position can be had.
        /// </summary>
        public static async Task<Tuple<double, double>> GetGeoAsync()
        {
            try
            {
                var position = await CrossGeolocator.Current.GetPositionAsync(TimeSpan.FromSeconds(10));
                return position == null ? null : Tuple.Create(position.Latitude, position.Longitude);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// The address of the first result, or null when the service finds none.
        /// </summary>
        public static async Task<FriendlyAddress> ResolveLatLngToFriendlyAddressAsync(double lat, double lng)
        {
            var baseAddress = Environment.GetEnvironmentVariable("VALDEDOR_GEOCODE") ?? "https://maps.googleapis.com";
            var url = string.Format(CultureInfo.InvariantCulture, "{0}/maps/api/geocode/json?latlng={1},{2}",
                baseAddress.TrimEnd('/'), lat, lng);

            using (var client = new HttpClient())
            {
                var response = JsonConvert.DeserializeObject<GoogleGeoCodeResponse>(await client.GetStringAsync(url));
                if (response.status != Status.OK || response.results == null || response.results.Length == 0)
                    return null;

                var result = response.results[0];
                var address = new FriendlyAddress { FormattedAddress = result.formatted_address };
                foreach (var component in result.address_components)
                {
                    if (component.types.Contains("route"))
                        address.Route = component.long_name;
                    else if (component.types.Contains("sublocality") || component.types.Contains("neighborhood"))
                        address.Neighborhood = component.long_name;
                    else if (component.types.Contains("locality") || component.types.Contains("administrative_area_level_2"))
                        address.City = address.City ?? component.long_name;
                    else if (component.types.Contains("administrative_area_level_1"))
                    {
                        address.State = component.long_name;
                        address.StateShort = component.short_name;
                    }
                    else if (component.types.Contains("country"))
                        address.Country = component.long_name;
                    else if (component.types.Contains("postal_code"))
                        address.PostalCode = component.long_name;
                }
                return address;
            }
        }
    }
}
