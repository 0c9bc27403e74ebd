using System;
using System.Threading.Tasks;
using Windows.ApplicationModel;
using Windows.Foundation;
using Windows.Storage;

namespace SharedWindowsRuntimeComponent
{
    /// <summary>
    /// Helpers of the shared component: the time stamp, the app's and the device's names and
    /// versions, local settings, durations and sizes.
    /// </summary>
    internal static class UtilitiesImpl
    {
        private static readonly string[] SizeSuffixes = { "bytes", "KB", "MB", "GB", "TB", "PB", "EB" };

        /// <summary>Milliseconds since 1970-01-01 UTC, whole.</summary>
        public static double GetCurrentEpochTime()
        {
            return Math.Floor((DateTime.Now.ToUniversalTime() - new DateTime(1970, 1, 1, 0, 0, 0, 0)).TotalMilliseconds);
        }

        /// <summary>Sets a local setting back to zero.</summary>
        public static void ResetProperty(string key)
        {
            ApplicationData.Current.LocalSettings.Values[key] = 0;
        }

        public static IAsyncOperation<string> GetApplicationName()
        {
            return Task.FromResult(Package.Current.DisplayName).AsAsyncOperation();
        }

        /// <summary>The OS version, such as 10.0.15254.603, unpacked from the device family version.</summary>
        public static string GetDeviceVersion()
        {
            ulong version = ulong.Parse(Windows.System.Profile.AnalyticsInfo.VersionInfo.DeviceFamilyVersion);
            return string.Format("{0}.{1}.{2}.{3}", version >> 48, (version >> 32) & 0xFFFF, (version >> 16) & 0xFFFF, version & 0xFFFF);
        }

        public static string GetAppVersion()
        {
            PackageVersion version = Package.Current.Id.Version;
            return string.Format("{0}.{1}.{2}.{3}", version.Major, version.Minor, version.Build, version.Revision);
        }

        /// <summary>"days:hours:minutes:seconds", for example "0:24:0:0" for 24 hours.</summary>
        public static TimeSpan ConvertStringToTimeSpan(string duration)
        {
            string[] parts = duration.Split(':');
            return new TimeSpan(int.Parse(parts[0]), int.Parse(parts[1]), int.Parse(parts[2]), int.Parse(parts[3]));
        }

        /// <summary>A byte count with one decimal and its unit, for example "1.5 KB" for 1536.</summary>
        public static string SizeSuffix(long value)
        {
            if (value < 0)
            {
                return "-" + SizeSuffix(-value);
            }
            int magnitude = value == 0 ? 0 : (int)Math.Log(value, 1024);
            decimal adjusted = (decimal)value / (1L << (magnitude * 10));
            return string.Format("{0:n1} {1}", adjusted, SizeSuffixes[magnitude]);
        }
    }

    public static class Utilities
    {
        public static string SizeSuffix(long value)
        {
            return UtilitiesImpl.SizeSuffix(value);
        }
    }

    /// <summary>The kinds of connection usage figures are reported for; the names are sent as text.</summary>
    public enum NetworkKind
    {
        wifi,
        sim,
        bluetooth
    }
}
