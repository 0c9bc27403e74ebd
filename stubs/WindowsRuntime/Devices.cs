// Stand-in for Windows.Devices: the battery, the location, Bluetooth LE scanning and the accelerometer
// of the stand-in device (device.json under the device root); there is no radio or sensor here.
using System;
using System.Threading.Tasks;
using Windows.Foundation;
using Windows.System.Power;

namespace Windows.Devices.Power
{
    public sealed class Battery
    {
        public static Battery AggregateBattery { get; } = new Battery();

        public BatteryReport GetReport() => new BatteryReport(DeviceState.Load());
    }

    public sealed class BatteryReport
    {
        internal BatteryReport(DeviceState device)
        {
            Status = device.PluggedIn ? (device.BatteryPercent >= 100 ? BatteryStatus.Idle : BatteryStatus.Charging) : BatteryStatus.Discharging;
            FullChargeCapacityInMilliwattHours = device.FullChargeCapacityInMilliwattHours;
            RemainingCapacityInMilliwattHours = device.FullChargeCapacityInMilliwattHours * device.BatteryPercent / 100;
        }

        public BatteryStatus Status { get; }
        public int? FullChargeCapacityInMilliwattHours { get; }
        public int? RemainingCapacityInMilliwattHours { get; }
    }
}

namespace Windows.Devices.Geolocation
{
    public enum GeolocationAccessStatus { Unspecified, Allowed, Denied }

    public enum PositionStatus { Ready, Initializing, NoData, Disabled, NotInitialized, NotAvailable }

    public struct BasicGeoposition
    {
        public double Latitude;
        public double Longitude;
        public double Altitude;
    }

    public sealed class Geopoint
    {
        public Geopoint(BasicGeoposition position) { Position = position; }

        public BasicGeoposition Position { get; }
    }

    public sealed class Geocoordinate
    {
        internal Geocoordinate(Geopoint point, double accuracy) { Point = point; Accuracy = accuracy; }

        public Geopoint Point { get; }
        public double Accuracy { get; }
        public DateTimeOffset Timestamp { get; } = DateTimeOffset.Now;
    }

    public sealed class Geoposition
    {
        internal Geoposition(Geocoordinate coordinate) { Coordinate = coordinate; }

        public Geocoordinate Coordinate { get; }
    }

    /// <summary>Gives the stand-in device's position; access is allowed while its location is on.</summary>
    public sealed class Geolocator
    {
        public PositionStatus LocationStatus { get; private set; } = PositionStatus.NotInitialized;

        public static IAsyncOperation<GeolocationAccessStatus> RequestAccessAsync()
            => Task.FromResult(DeviceState.Load().Location.Enabled ? GeolocationAccessStatus.Allowed : GeolocationAccessStatus.Denied).AsAsyncOperation();

        public IAsyncOperation<Geoposition> GetGeopositionAsync() => Task.Run(() =>
        {
            var location = DeviceState.Load().Location;
            if (!location.Enabled)
            {
                LocationStatus = PositionStatus.Disabled;
                throw new UnauthorizedAccessException("location is off");
            }
            LocationStatus = PositionStatus.Ready;
            var point = new Geopoint(new BasicGeoposition { Latitude = location.Latitude, Longitude = location.Longitude, Altitude = location.Altitude });
            return new Geoposition(new Geocoordinate(point, location.Accuracy));
        }).AsAsyncOperation();
    }
}

namespace Windows.Devices.Bluetooth
{
    public enum BluetoothError { Success, RadioNotAvailable }
}

namespace Windows.Devices.Bluetooth.Advertisement
{
    public enum BluetoothLEScanningMode { Passive, Active }

    public sealed class BluetoothLEAdvertisementReceivedEventArgs
    {
    }

    public sealed class BluetoothLEAdvertisementWatcherStoppedEventArgs
    {
        internal BluetoothLEAdvertisementWatcherStoppedEventArgs(Bluetooth.BluetoothError error) { Error = error; }

        public Bluetooth.BluetoothError Error { get; }
    }

    /// <summary>
    /// Starts only while the stand-in device's Bluetooth is on; with it off, it stops at once with
    /// RadioNotAvailable, as the platform's does. No advertisement arrives.
    /// </summary>
    public sealed class BluetoothLEAdvertisementWatcher
    {
        private bool started;

        public BluetoothLEScanningMode ScanningMode { get; set; }
        public event TypedEventHandler<BluetoothLEAdvertisementWatcher, BluetoothLEAdvertisementReceivedEventArgs> Received;
        public event TypedEventHandler<BluetoothLEAdvertisementWatcher, BluetoothLEAdvertisementWatcherStoppedEventArgs> Stopped;

        public void Start()
        {
            started = DeviceState.Load().BluetoothOn;
            if (!started)
                Stopped?.Invoke(this, new BluetoothLEAdvertisementWatcherStoppedEventArgs(Bluetooth.BluetoothError.RadioNotAvailable));
        }

        public void Stop()
        {
            if (started)
                Stopped?.Invoke(this, new BluetoothLEAdvertisementWatcherStoppedEventArgs(Bluetooth.BluetoothError.Success));
            started = false;
        }
    }
}

namespace Windows.Devices.Sensors
{
    /// <summary>The device's accelerometer; the agent only keeps a reference to one.</summary>
    public sealed class Accelerometer
    {
    }
}

namespace Windows.Devices.Enumeration
{
    /// <summary>The kinds of device to enumerate; the agent names this namespace only.</summary>
    public enum DeviceClass { All }
}

namespace Windows.Devices.Enumeration.Pnp
{
    /// <summary>The kinds of Plug and Play object; the agent names this namespace only.</summary>
    public enum PnpObjectType { Unknown }
}
