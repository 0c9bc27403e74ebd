// Part of the Windows Runtime stand-in: the state of the device that the machine cannot give (its
// system version, battery, power supply, network profiles and usage), kept in device.json under the device root so
// that DeviceHost can set what a trigger reports and the app reads it in another process.
using System.Collections.Generic;
using IOFile = System.IO.File;
using System.IO;
using System.Text.Json;

namespace Windows
{
    public sealed class DeviceState
    {
        private static string File => Path.Combine(Storage.DeviceRoot.Path, "device.json");

        /// <summary>The version of the device's system, major.minor.build.revision.</summary>
        public string OsVersion { get; set; } = "10.0.15254.603";
        public string Manufacturer { get; set; } = "Stand-in Devices";
        public string FirmwareVersion { get; set; } = "1.0.0.0";
        public string HardwareVersion { get; set; } = "1.0";
        /// <summary>The bytes of the app's hardware token, as hex.</summary>
        public string HardwareId { get; set; } = "0102030405060708";
        public int BatteryPercent { get; set; } = 80;
        public bool PluggedIn { get; set; }
        public int FullChargeCapacityInMilliwattHours { get; set; } = 10000;
        /// <summary>How long the battery lasts at the present drain, in minutes.</summary>
        public int RemainingDischargeMinutes { get; set; } = 600;
        public bool BluetoothOn { get; set; } = true;
        public LocationState Location { get; set; } = new LocationState();
        public ModemState Modem { get; set; } = new ModemState();
        /// <summary>The display names of the accounts configured on the device.</summary>
        public List<string> Accounts { get; set; } = new List<string>();
        public List<NetworkProfileState> NetworkProfiles { get; set; } = new List<NetworkProfileState> { new NetworkProfileState() };

        public static DeviceState Load()
            => IOFile.Exists(File) ? JsonSerializer.Deserialize<DeviceState>(IOFile.ReadAllText(File)) : new DeviceState();

        public void Save()
        {
            Directory.CreateDirectory(Storage.DeviceRoot.Path);
            IOFile.WriteAllText(File, JsonSerializer.Serialize(this, new JsonSerializerOptions { WriteIndented = true }));
        }
    }

    public sealed class LocationState
    {
        public bool Enabled { get; set; } = true;
        public double Latitude { get; set; } = 47.6062;
        public double Longitude { get; set; } = -122.3321;
        public double Altitude { get; set; } = 56;
        public double Accuracy { get; set; } = 10;
        /// <summary>What reverse geocoding gives for the position.</summary>
        public string Address { get; set; } = "Seattle, WA, United States";
    }

    /// <summary>The mobile broadband modem and its SIM; no account ids means no SIM.</summary>
    public sealed class ModemState
    {
        public string Imei { get; set; } = "356938035643809";
        public string Iccid { get; set; } = "8901260000000000000";
        public string Model { get; set; } = "Stand-in Phone";
        public string Operator { get; set; } = "Stand-in Mobile";
        public bool Roaming { get; set; }
        public List<string> AccountIds { get; set; } = new List<string> { "account-1" };
    }

    /// <summary>A network connection profile: by default a WLAN with internet access.</summary>
    public sealed class NetworkProfileState
    {
        public string ProfileName { get; set; } = "WLAN";
        /// <summary>Wlan, Wwan or another kind.</summary>
        public string Kind { get; set; } = "Wlan";
        public string Connectivity { get; set; } = "InternetAccess";
        public string AccessPointName { get; set; } = "";
        /// <summary>The profile's traffic; null means the machine's own network interfaces' counts.</summary>
        public ulong? BytesSent { get; set; }
        public ulong? BytesReceived { get; set; }
        /// <summary>The traffic each app made over the profile.</summary>
        public List<AppUsageState> Apps { get; set; } = new List<AppUsageState>();
    }

    public sealed class AppUsageState
    {
        public string AttributionId { get; set; }
        public string AttributionName { get; set; }
        public ulong BytesSent { get; set; }
        public ulong BytesReceived { get; set; }
    }
}
