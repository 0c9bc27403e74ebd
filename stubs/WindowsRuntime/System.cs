// Stand-in for Windows.System: the app's memory use and processor times are the running process's own;
// the device family and its version are the stand-in device's.
using System.Diagnostics;
using ProcessTimes = System.Diagnostics.Process;

namespace Windows.System
{
    public static class MemoryManager
    {
        public static ulong AppMemoryUsage => (ulong)ProcessTimes.GetCurrentProcess().WorkingSet64;
    }
}

namespace Windows.System.Profile
{
    public static class AnalyticsInfo
    {
        public static AnalyticsVersionInfo VersionInfo { get; } = new AnalyticsVersionInfo();
    }

    /// <summary>The device's family and system version (from the stand-in device state), the version packed in 16-bit fields.</summary>
    public sealed class AnalyticsVersionInfo
    {
        public string DeviceFamily => "Windows.Mobile";

        public string DeviceFamilyVersion
        {
            get
            {
                var version = global::System.Version.Parse(DeviceState.Load().OsVersion);
                return (((ulong)version.Major << 48) | ((ulong)version.Minor << 32) | ((ulong)version.Build << 16) | (ulong)version.Revision).ToString();
            }
        }
    }
}

namespace Windows.System.Diagnostics
{
    public sealed class ProcessDiagnosticInfo
    {
        public static ProcessDiagnosticInfo GetForCurrentProcess() => new ProcessDiagnosticInfo();

        public ProcessCpuUsage CpuUsage { get; } = new ProcessCpuUsage();
    }

    public sealed class ProcessCpuUsage
    {
        public ProcessCpuUsageReport GetReport()
        {
            var process = ProcessTimes.GetCurrentProcess();
            return new ProcessCpuUsageReport { UserTime = process.UserProcessorTime, KernelTime = process.PrivilegedProcessorTime };
        }
    }

    public sealed class ProcessCpuUsageReport
    {
        public global::System.TimeSpan UserTime { get; internal set; }
        public global::System.TimeSpan KernelTime { get; internal set; }
    }
}

namespace Windows.System.Power
{
    public enum BatteryStatus { NotPresent, Discharging, Idle, Charging }

    /// <summary>The stand-in device's power supply and battery.</summary>
    public static class PowerManager
    {
        public static BatteryStatus BatteryStatus => Windows.Devices.Power.Battery.AggregateBattery.GetReport().Status;

        public static global::System.TimeSpan RemainingDischargeTime => global::System.TimeSpan.FromMinutes(DeviceState.Load().RemainingDischargeMinutes);
    }
}

namespace Windows.System
{
    /// <summary>Launching another app (settings pages) does nothing here but say so.</summary>
    public static class Launcher
    {
        public static Windows.Foundation.IAsyncOperation<bool> LaunchUriAsync(global::System.Uri uri)
        {
            global::System.Console.Error.WriteLine("launch: " + uri);
            return global::System.WindowsRuntimeSystemExtensions.AsAsyncOperation(global::System.Threading.Tasks.Task.FromResult(true));
        }
    }
}

namespace Windows.System.Profile
{
    public static class HardwareIdentification
    {
        /// <summary>The app's hardware token: the stand-in device's hardware id.</summary>
        public static HardwareToken GetPackageSpecificToken(Windows.Storage.Streams.IBuffer nonce)
            => new HardwareToken(new Windows.Storage.Streams.Buffer(global::System.Convert.FromHexString(DeviceState.Load().HardwareId)));
    }

    public sealed class HardwareToken
    {
        internal HardwareToken(Windows.Storage.Streams.IBuffer id) { Id = id; }

        public Windows.Storage.Streams.IBuffer Id { get; }
    }
}
