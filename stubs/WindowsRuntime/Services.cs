// Stand-in for Windows.Services.Maps: reverse geocoding of the stand-in device's position gives the
// address the device state holds for it; any other point has no address.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Windows.Devices.Geolocation;
using Windows.Foundation;

namespace Windows.Services.Maps
{
    public enum MapLocationFinderStatus { Success, UnknownError, InvalidCredentials, BadLocation, IndexFailure, NetworkFailure, NotSupported }

    public static class MapLocationFinder
    {
        public static IAsyncOperation<MapLocationFinderResult> FindLocationsAtAsync(Geopoint queryPoint) => Task.Run(() =>
        {
            var location = DeviceState.Load().Location;
            // Only a point within 1e-6 degrees of the stored position gets an address here. The
            // platform asks the map service about any point.
            bool here = Math.Abs(queryPoint.Position.Latitude - location.Latitude) < 1e-6 && Math.Abs(queryPoint.Position.Longitude - location.Longitude) < 1e-6;
            return new MapLocationFinderResult(here ? MapLocationFinderStatus.Success : MapLocationFinderStatus.BadLocation,
                here ? new List<MapLocation> { new MapLocation(new MapAddress(location.Address)) } : new List<MapLocation>());
        }).AsAsyncOperation();
    }

    public sealed class MapLocationFinderResult
    {
        internal MapLocationFinderResult(MapLocationFinderStatus status, IReadOnlyList<MapLocation> locations) { Status = status; Locations = locations; }

        public MapLocationFinderStatus Status { get; }
        public IReadOnlyList<MapLocation> Locations { get; }
    }

    public sealed class MapLocation
    {
        internal MapLocation(MapAddress address) { Address = address; }

        public MapAddress Address { get; }
    }

    public sealed class MapAddress
    {
        internal MapAddress(string formattedAddress) { FormattedAddress = formattedAddress; }

        public string FormattedAddress { get; }
    }
}
