// Stand-in for the OEM's native crash-log service (OEMNativeServiceClientRuntime): it copies the
// crash metadata (.ini) and crash dumps (.cab) the system left in the stand-in device's crash folder
// (C:\Data\SharedData\OEM\Public\CrashDumps under the device root) since a time into the agent's log
// folder (Pictures\DALog\Logs), and reports its API version.
using System;
using System.IO;
using System.Linq;
using Windows.Storage;

namespace OEMNativeServiceClientRuntime
{
    public sealed class OEMServiceClient
    {
        private static readonly string CrashFolder = DeviceRoot.Map(@"C:\Data\SharedData\OEM\Public\CrashDumps");
        private static readonly string LogFolder = DeviceRoot.Map(@"C:\Data\Users\Public\Pictures\DALog\Logs");

        /// <summary>Copies the .ini files newer than the time (epoch seconds, as the agent stores it); returns how many.</summary>
        public int Getcopycrashlog(double since, out uint count) => (int)(count = Copy("*.ini", since));

        /// <summary>Copies the .cab files newer than the time (epoch seconds, as the agent stores it); 0 means no error.</summary>
        public int ExtractingCABFiles(double since, out uint count)
        {
            count = Copy("*.cab", since);
            return 0;
        }

        public void GetDaApiVersions(ref uint major, ref uint minor, ref uint build, ref uint revision)
        {
            major = 1;
            minor = 0;
            build = 0;
            revision = 0;
        }

        private static uint Copy(string pattern, double since)
        {
            if (!Directory.Exists(CrashFolder))
                return 0;
            Directory.CreateDirectory(LogFolder);
            var files = Directory.GetFiles(CrashFolder, pattern)
                .Where(f => new DateTimeOffset(File.GetLastWriteTimeUtc(f)).ToUnixTimeSeconds() > since).ToList();
            files.ForEach(f => File.Copy(f, Path.Combine(LogFolder, Path.GetFileName(f)), true));
            return (uint)files.Count;
        }
    }
}
