// Stand-in for the device's own services: EasClientDeviceInformation reports this machine, and
// Windows.Devices.Geolocation reads the position from the VELTATEC_POSITION environment variable
// ("latitude,longitude"); without it the position can't be had, as on a phone with location off.
// Not the Windows Runtime.
using System;
using System.Globalization;
using System.Runtime.InteropServices;
using Windows.Foundation;

namespace Windows.Security.ExchangeActiveSyncProvisioning
{
    public class EasClientDeviceInformation
    {
        public string FriendlyName => Environment.MachineName;

        public string OperatingSystem => RuntimeInformation.OSDescription;

        /// <summary>
        /// Always empty here. On Windows this reports the device's manufacturer.
        /// </summary>
        public string SystemManufacturer => "";

        /// <summary>
        /// Gives the processor architecture here. On Windows this is the device's product name.
        /// </summary>
        public string SystemProductName => RuntimeInformation.OSArchitecture.ToString();
    }
}

namespace Windows.Devices.Geolocation
{
    public struct BasicGeoposition
    {
        public double Latitude { get; set; }
        public double Longitude { get; set; }
        public double Altitude { get; set; }
    }

    public class Geopoint
    {
        public Geopoint(BasicGeoposition position) { Position = position; }

        public BasicGeoposition Position { get; }
    }

    public class Geocoordinate
    {
        internal Geocoordinate(Geopoint point) { Point = point; }

        public Geopoint Point { get; }

        public double? AltitudeAccuracy => null;
    }

    public class Geoposition
    {
        internal Geoposition(Geocoordinate coordinate) { Coordinate = coordinate; }

        public Geocoordinate Coordinate { get; }
    }

    public class Geolocator
    {
        public IAsyncOperation<Geoposition> GetGeopositionAsync()
        {
            return Async.Run(() =>
            {
                var parts = (Environment.GetEnvironmentVariable("VELTATEC_POSITION") ?? "").Split(',');
                if (parts.Length != 2)
                    throw new UnauthorizedAccessException("The location is off.");
                var position = new BasicGeoposition
                {
                    Latitude = double.Parse(parts[0], CultureInfo.InvariantCulture),
                    Longitude = double.Parse(parts[1], CultureInfo.InvariantCulture)
                };
                return new Geoposition(new Geocoordinate(new Geopoint(position)));
            });
        }
    }
}
