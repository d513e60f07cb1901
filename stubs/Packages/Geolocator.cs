// Stand-in for the Plugin.Geolocator package, which no registry serves here: the position comes
// from the setting VALDEDOR_GPS ("lat,lng"); without it no position can be had.
using System;
using System.Globalization;
using System.Threading.Tasks;

namespace Plugin.Geolocator.Abstractions
{
    public class Position
    {
        public double Latitude { get; set; }

        public double Longitude { get; set; }
    }
}

namespace Plugin.Geolocator
{
    using Plugin.Geolocator.Abstractions;

    public class Geolocator
    {
        public Task<Position> GetPositionAsync(TimeSpan? timeout = null)
        {
            var setting = Environment.GetEnvironmentVariable("VALDEDOR_GPS");
            if (string.IsNullOrWhiteSpace(setting))
                return Task.FromResult<Position>(null);
            var parts = setting.Split(',');
            return Task.FromResult(new Position
            {
                Latitude = double.Parse(parts[0], CultureInfo.InvariantCulture),
                Longitude = double.Parse(parts[1], CultureInfo.InvariantCulture)
            });
        }
    }

    public static class CrossGeolocator
    {
        public static Geolocator Current { get; } = new Geolocator();
    }
}
