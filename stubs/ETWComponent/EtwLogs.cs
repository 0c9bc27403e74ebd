// Stand-in for the device's ETW tracing component (ETWComponentRT): a session starts when its logs
// are generated and, when tracing stops, leaves a trace file in the app's local folder whose name it
// returns. There is no ETW here; the file records the session and its times.
using System;
using System.IO;
using Windows.Storage;

namespace ETWComponentRT
{
    public abstract class EtwSession
    {
        private DateTimeOffset? started;

        protected abstract string Provider { get; }

        public void GenerateLogs() => started = DateTimeOffset.Now;

        /// <summary>The trace file's name in the local folder, or empty when no session ran.</summary>
        public string StopETWtracing()
        {
            if (started == null)
                return string.Empty;
            string name = $"{Provider}_{DateTimeOffset.Now.ToUnixTimeMilliseconds()}.etl";
            File.WriteAllText(Path.Combine(ApplicationData.Current.LocalFolder.Path, name),
                $"ETW session {Provider}{Environment.NewLine}started {started:o}{Environment.NewLine}stopped {DateTimeOffset.Now:o}{Environment.NewLine}");
            started = null;
            return name;
        }
    }

    public sealed class PowerManagementEWTLogs : EtwSession
    {
        protected override string Provider => "PowerManagement";
    }

    public sealed class CellulerEWTLogs : EtwSession
    {
        protected override string Provider => "Cellular";
    }

    public sealed class AppPerformanceETWLogs : EtwSession
    {
        protected override string Provider => "AppPerformance";
    }
}
