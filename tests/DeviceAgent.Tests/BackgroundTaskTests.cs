using System;
using System.IO;
using System.Linq;
using Windows;
using Xunit;

namespace DeviceAgent.Tests
{
    /// <summary>The background tasks, run as their triggers would against the stand-in analytics server.</summary>
    public class BackgroundTaskTests
    {
        private static double Now => (DateTime.UtcNow - DateTime.UnixEpoch).TotalMilliseconds;

        private static string Pictures => Device.Real(@"C:\Data\Users\Public\Pictures");

        [Fact]
        public void HeartbeatRecordsEventsSendsWhatIsStoredAndReportsCrashes()
        {
            AnalyticsServer.Use();
            File.WriteAllText(Path.Combine(Pictures, "component.log"), "component log line");
            Assert.Equal("success", DeviceHost.Program.Service(new Windows.Foundation.Collections.ValueSet(), new[] { "EventName=COMPONENT_LOG_REPORT", "EventData=log",
                "PackageName=App", "TimeStamp=1", "ProcessId=7", "SwBuildVersion=10", "EventType=log", @"LogUrl=C:\Data\Users\Public\Pictures\component.log", "Message=m", "AppVersion=1" }).Result.Message["result"]);

            Device.Set("IsSendEvent", "True");
            Device.Run("DABackgroundTask");
            var names = new[] { "BOOT_TIME_EVENT", "BATTERY_CONSUMPTION_EVENT", "APP_RAM_USAGE_EVENT", "APP_CPU_USAGE_EVENT" };
            Assert.Subset(Device.StoredEvents().Select(e => e.eventName).ToHashSet(), names.ToHashSet());
            var logEvent = AnalyticsServer.Events("COMPONENT_LOG_REPORT").Single();
            Assert.EndsWith("/logs/356938035643809/component.log", (string)logEvent["logFile"]);
            Assert.Equal("component log line", (string)AnalyticsServer.State()["uploads"]["logs/356938035643809/component.log"]);

            // the next run reports app crashes from the log folder, then the one after sends the stored events
            Directory.CreateDirectory(Device.LogFolder);
            File.WriteAllText(Path.Combine(Device.LogFolder, "WindowsPhone8MoAppCrash_Maps_20261213.ini"), "crash metadata");
            File.WriteAllText(Path.Combine(Device.LogFolder, "dump.cab"), "crash dump");
            Device.Run("DABackgroundTask");
            var crash = AnalyticsServer.Events("CRASH_OCCURENCE_EVENT").Single();
            Assert.Equal(("Maps", "APPLICATION"), ((string)crash["packageName"], (string)crash["eventData"]));
            Assert.Single(AnalyticsServer.Events("CRASH_DEBUG_INFO_EVENT"));
            Assert.Contains("crash dump", AnalyticsServer.State()["uploads"].AsObject().Select(u => (string)u.Value));

            Device.Run("DABackgroundTask");
            Assert.All(names, n => Assert.NotEmpty(AnalyticsServer.Events(n)));
            Assert.Equal(4, Device.StoredEvents().Count);

            // with sync off nothing is sent or recorded
            Device.Set("IS_SYNC_ALLOWED", false);
            int sent = AnalyticsServer.State()["events"].AsArray().Count;
            Device.Set("IsSendEvent", "True");
            Device.Run("DABackgroundTask");
            Assert.Equal(sent, AnalyticsServer.State()["events"].AsArray().Count);
            Assert.Equal(4, Device.StoredEvents().Count);
            Device.Set("IS_SYNC_ALLOWED", true);
        }
        [Fact]
        public void UserAwayAddsTheScreenOnTimeAndUserPresentStartsItAndSendsUsageAndBootTime()
        {
            double now = Now;
            Device.Set("SCREEN_ON_OFF_EVENT", new double[] { now - 5000, 1000 });
            Device.Run("UserAwayTask");
            var screen = (double[])Device.Setting("SCREEN_ON_OFF_EVENT");
            Assert.Equal(0, screen[0]);
            Assert.InRange(screen[1], 6000, 16000);

            AnalyticsServer.Use();
            int boots = AnalyticsServer.Events("BOOT_TIME_EVENT").Length;
            Device.Run("UserPresentTask");
            screen = (double[])Device.Setting("SCREEN_ON_OFF_EVENT");
            Assert.InRange(screen[0], now, now + 60000);
            Assert.Equal(0, screen[1]); // the total went into the usage event
            Assert.InRange(double.Parse((string)AnalyticsServer.Events("COMPONENT_USAGE_EVENT").Last()["eventData"]), 6000, 16000);
            Assert.Equal(boots + 1, AnalyticsServer.Events("BOOT_TIME_EVENT").Length);
        }

        [Fact]
        public void PowerStateChangeKeepsTheUnplugTimeAndRecordsTheBatteryLifetimeOnCharging()
        {
            var device = DeviceState.Load();
            device.PluggedIn = false;
            device.BatteryPercent = 90;
            device.Save();
            Device.Run("PowerStateChangeStatus");
            Assert.Equal("Discharging", Device.Setting("PowerStatus"));
            Assert.Equal(90, Convert.ToInt32(Device.Setting("percent_when_unplugged")));
            Assert.InRange(Convert.ToDouble(Device.Setting("time_when_unlpugged")), Now - 60000, Now);

            AnalyticsServer.Use();
            int before = AnalyticsServer.Events("BATTERY_LIFETIME_EVENT").Length;
            device.PluggedIn = true;
            device.BatteryPercent = 70;
            device.Save();
            Device.Run("PowerStateChangeStatus");
            Assert.Equal("Charging", Device.Setting("PowerStatus"));
            Assert.Equal(before + 1, AnalyticsServer.Events("BATTERY_LIFETIME_EVENT").Length);
            new DeviceState().Save();
        }
    }
}
