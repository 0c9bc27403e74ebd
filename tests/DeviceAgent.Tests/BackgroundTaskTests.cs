/*
 * Runs the agent's background tasks by name through Device.Run, which registers them first when
 * needed, and reads the results from local settings, the event database and what AnalyticsServer
 * received. The heartbeat task works in turns: the test expects the run after IsSendEvent is set
 * to "True" to record events and send them, the next to report crashes from the log folder, and
 * the one after that to send again. Screen-on time and the unplug point live in settings and carry
 * from one task's run to the next. The hourly, half-hourly and daily tasks are checked for log
 * backup, push-channel renewal, network usage, driver files, the tile and build ratings. Tests run
 * one at a time but share settings and stored events, so counts are often taken before a run and
 * compared after it.
 */
using System;
using System.IO;
using System.Linq;
using FenneTor.Database;
using Windows;
using Xunit;

namespace DeviceAgent.Tests
{
    /// <summary>The background tasks, run as their triggers would against the stand-in analytics server.</summary>
    public class BackgroundTaskTests
    {
        /// <summary>
        /// Milliseconds since the Unix epoch, the unit the tasks store for screen-on start and
        /// unplug time, so ranges built around it compare directly.
        /// </summary>
        private static double Now => (DateTime.UtcNow - DateTime.UnixEpoch).TotalMilliseconds;

        /// <summary>
        /// Device.Real maps a device path to a real folder under the test root through
        /// DeviceRoot.Map.
        /// </summary>
        private static string Pictures => Device.Real(@"C:\Data\Users\Public\Pictures");

        [Fact]
        public void HeartbeatRecordsEventsSendsWhatIsStoredAndReportsCrashes()
        {
            // Called before each part that sends anything, so that the events, uploads and sync
            // counts read back from AnalyticsServer are the ones these runs produced.
            AnalyticsServer.Use();
            // The event below names this file by its device path. Writing it at the mapped real
            // path is what lets the agent find and upload it.
            File.WriteAllText(Path.Combine(Pictures, "component.log"), "component log line");
            Assert.Equal("success", DeviceHost.Program.Service(new Windows.Foundation.Collections.ValueSet(), new[] { "EventName=COMPONENT_LOG_REPORT", "EventData=log",
                "PackageName=App", "TimeStamp=1", "ProcessId=7", "SwBuildVersion=10", "EventType=log", @"LogUrl=C:\Data\Users\Public\Pictures\component.log", "Message=m", "AppVersion=1" }).Result.Message["result"]);

            // The setting holds the string "True", not a bool.
            Device.Set("IsSendEvent", "True");
            Device.Run("DABackgroundTask");
            var names = new[] { "BOOT_TIME_EVENT", "BATTERY_CONSUMPTION_EVENT", "APP_RAM_USAGE_EVENT", "APP_CPU_USAGE_EVENT" };
            // Subset allows other stored names as well; each of the four recorded events must be
            // among them.
            Assert.Subset(Device.StoredEvents().Select(e => e.eventName).ToHashSet(), names.ToHashSet());
            var logEvent = AnalyticsServer.Events("COMPONENT_LOG_REPORT").Single();
            Assert.EndsWith("/logs/356938035643809/component.log", (string)logEvent["logFile"]);
            Assert.Equal("component log line", (string)AnalyticsServer.State()["uploads"]["logs/356938035643809/component.log"]);

            // the next run reports app crashes from the log folder, then the one after sends the stored events
            Directory.CreateDirectory(Device.LogFolder);
            File.WriteAllText(Path.Combine(Device.LogFolder, "WindowsPhone8Crash_Phone.ini"), "crash metadata"); // two parts: no app name
            // The name segment between MoAppCrash_ and the date is what the crash event reports as
            // packageName, so the event for "Maps" is picked out below.
            File.WriteAllText(Path.Combine(Device.LogFolder, "WindowsPhone8MoAppCrash_Maps_20261213.ini"), "crash metadata");
            // The .cab is expected to be uploaded with its text intact, together with a single
            // CRASH_DEBUG_INFO_EVENT.
            File.WriteAllText(Path.Combine(Device.LogFolder, "dump.cab"), "crash dump");
            Device.Run("DABackgroundTask");
            var crash = AnalyticsServer.Events("CRASH_OCCURENCE_EVENT").Single(e => (string)e["packageName"] == "Maps");
            Assert.Equal("APPLICATION", (string)crash["eventData"]);
            Assert.Single(AnalyticsServer.Events("CRASH_DEBUG_INFO_EVENT"));
            Assert.Contains("crash dump", AnalyticsServer.State()["uploads"].AsObject().Select(u => (string)u.Value));

            // The third run sends the recorded events, so every name in the list now has at least
            // one event at the server.
            Device.Run("DABackgroundTask");
            Assert.All(names, n => Assert.NotEmpty(AnalyticsServer.Events(n)));
            Assert.Equal(4, Device.StoredEvents().Count);

            // with sync off nothing is sent or recorded
            Device.Set("IS_SYNC_ALLOWED", false);
            // The count of events the server holds is taken here so the sync-off run can be shown
            // to add none.
            int sent = AnalyticsServer.State()["events"].AsArray().Count;
            Device.Set("IsSendEvent", "True");
            Device.Run("DABackgroundTask");
            Assert.Equal(sent, AnalyticsServer.State()["events"].AsArray().Count);
            // The stored count staying at 4 shows that the sync-off run also recorded nothing.
            Assert.Equal(4, Device.StoredEvents().Count);
            // Turned back on because later tests share settings and expect sends to go through.
            Device.Set("IS_SYNC_ALLOWED", true);
        }
        [Fact]
        public void UserAwayAddsTheScreenOnTimeAndUserPresentStartsItAndSendsUsageAndBootTime()
        {
            // Captured once, so the ranges below are measured from before the runs.
            double now = Now;
            // The array holds [screen-on start in ms, accumulated ms]. Here the screen came on
            // 5000 ms ago and 1000 ms were already counted.
            Device.Set("SCREEN_ON_OFF_EVENT", new double[] { now - 5000, 1000 });
            Device.Run("UserAwayTask");
            var screen = (double[])Device.Setting("SCREEN_ON_OFF_EVENT");
            Assert.Equal(0, screen[0]);
            // UserAway adds the elapsed time to the total and zeroes the start: 1000 + about 5000
            // gives about 6000, and the upper bound of 16000 allows up to ten seconds of run time.
            Assert.InRange(screen[1], 6000, 16000);

            AnalyticsServer.Use();
            int boots = AnalyticsServer.Events("BOOT_TIME_EVENT").Length;
            Device.Run("UserPresentTask");
            screen = (double[])Device.Setting("SCREEN_ON_OFF_EVENT");
            // UserPresent sets the start to the current time, which must fall within a minute of
            // now.
            Assert.InRange(screen[0], now, now + 60000);
            Assert.Equal(0, screen[1]); // the total went into the usage event
            // The usage event carries the total as a string, so it is parsed and checked against
            // the same 6000–16000 range.
            Assert.InRange(double.Parse((string)AnalyticsServer.Events("COMPONENT_USAGE_EVENT").Last()["eventData"]), 6000, 16000);
            // Counted relative to before, because earlier tests also sent boot events; each
            // UserPresent run adds one.
            Assert.Equal(boots + 1, AnalyticsServer.Events("BOOT_TIME_EVENT").Length);
        }

        [Fact]
        public void PowerStateChangeKeepsTheUnplugTimeAndRecordsTheBatteryLifetimeOnCharging()
        {
            // The power task reads plugged state and battery percent from the saved DeviceState,
            // so every change is saved before the run.
            var device = DeviceState.Load();
            device.PluggedIn = false;
            device.BatteryPercent = 90;
            device.Save();
            Device.Run("PowerStateChangeStatus");
            Assert.Equal("Discharging", Device.Setting("PowerStatus"));
            Assert.Equal(90, Convert.ToInt32(Device.Setting("percent_when_unplugged")));
            // The unplug time is kept in epoch milliseconds and must fall within the last minute.
            Assert.InRange(Convert.ToDouble(Device.Setting("time_when_unlpugged")), Now - 60000, Now);

            AnalyticsServer.Use();
            int before = AnalyticsServer.Events("BATTERY_LIFETIME_EVENT").Length;
            device.PluggedIn = true;
            device.BatteryPercent = 70;
            device.Save();
            Device.Run("PowerStateChangeStatus");
            Assert.Equal("Charging", Device.Setting("PowerStatus"));
            // Unplugged at 90% and plugged in at 70% makes one lifetime event.
            Assert.Equal(before + 1, AnalyticsServer.Events("BATTERY_LIFETIME_EVENT").Length);

            // plugged in at full charge (Idle), then charging again: no time on battery in between
            device.BatteryPercent = 100;
            device.Save();
            Device.Run("PowerStateChangeStatus");
            // Plugged in at 100% is reported as Idle, not as Charging.
            Assert.Equal("Idle", Device.Setting("PowerStatus"));
            device.BatteryPercent = 95;
            device.Save();
            Device.Run("PowerStateChangeStatus");
            Assert.Equal(before + 1, AnalyticsServer.Events("BATTERY_LIFETIME_EVENT").Length);
            // A fresh DeviceState is saved so later tests do not start plugged in at 95%.
            new DeviceState().Save();
        }
        [Fact]
        public void SixtyMinuteTaskBacksTheLogUpRecordsItAndRenewsThePushChannelWhenDue()
        {
            // When no tasks exist yet, this sends Register=alltask, which leaves Is_Create_LogFile
            // false. It therefore has to come before the setting is turned on.
            Device.RegisterTasks();
            Device.Set("Is_Create_LogFile", true);
            Logger.Logs.WriteLine(1, "before the backup");
            // 512001 characters push the log past the size at which the hourly task backs it up;
            // LoggerTests shows a small log is not backed up.
            File.AppendAllText(Path.Combine(Device.LogFolder, "LogFile.txt"), new string('x', 512001));
            // An hour ago is within two days, so this run leaves the push URI alone.
            Device.Set("UpdateTime", DateTime.Now.AddHours(-1).ToString());
            Device.Set("PushNotificationUri", "https://127.0.0.1/wns/?token=old");

            Device.Run("Background60MinsTask");
            // The latest WIN_DA_DEBUG_REPORT_EVENT is the one this run recorded, and its logUrl
            // names the backup file.
            var report = new DatabaseController().GetLogEvents(5).GetAwaiter().GetResult().Last(e => e.eventName == "WIN_DA_DEBUG_REPORT_EVENT");
            Assert.Matches(@"LogFile_Backup_\d+\.txt$", report.logUrl);
            Assert.Contains("before the backup", File.ReadAllText(report.logUrl));
            Assert.Equal("https://127.0.0.1/wns/?token=old", Device.Setting("PushNotificationUri")); // renewed only after two days

            // Three days ago is past the two-day point, so this run requests a new channel URI and
            // resets UpdateTime to now.
            Device.Set("UpdateTime", DateTime.Now.AddDays(-3).ToString());
            Device.Run("Background60MinsTask");
            Assert.StartsWith("https://127.0.0.1/wns/?token=", (string)Device.Setting("PushNotificationUri"));
            Assert.NotEqual("https://127.0.0.1/wns/?token=old", Device.Setting("PushNotificationUri"));
            Assert.InRange(Convert.ToDateTime(Device.Setting("UpdateTime")), DateTime.Now.AddMinutes(-1), DateTime.Now);
        }
        [Fact]
        public void ThirtyMinuteTaskSendsNetworkUsageDailyReadsDriverDataInTurnsSyncsAndUpdatesTheTile()
        {
            Device.RegisterTasks();
            AnalyticsServer.Use();
            // the storage tile, as the app's settings would have chosen it
            var db = new SQLite.SQLiteConnection(Path.Combine(Windows.Storage.ApplicationData.Current.LocalFolder.Path, "Job.db"));
            db.CreateTable<LiveTileTable>();
            db.InsertOrReplace(new LiveTileTable { LiveTileID = (int)FenneTor.Enum.LiveTileEnum.STORAGE, LiveTileChecked = true });
            db.InsertOrReplace(new LiveTileTable { LiveTileID = (int)FenneTor.Enum.LiveTileEnum.APPCRASH, LiveTileChecked = true });
            // An empty last-upload time makes network usage due on the first run.
            Device.Set("NetworkUploadUpdateTime", "");
            // With this true, the first run asks the native service for crash logs instead of
            // reading driver files; the second run reads the files.
            Device.Set("OemNativeForCabAndIniCall", true);
            string oem = Device.Real(@"C:\Data\SharedData\OEM\Public\IXVEVO\DA");
            Directory.CreateDirectory(oem);
            File.WriteAllText(Path.Combine(oem, "driver.json"), "[{\"EventName\":\"DRIVER_EVENT\",\"EventData\":\"42\",\"Timestamp\":\"1\",\"PackageName\":\"Driver\",\"Message\":\"m\",\"AppVersion\":\"3\"}");
            // driver.json is made five minutes older than a-newer.json, which also sorts first by
            // name. The second run is still expected to read and delete it, not only the newest
            // file.
            File.SetLastWriteTimeUtc(Path.Combine(oem, "driver.json"), DateTime.UtcNow.AddMinutes(-5));
            File.WriteAllText(Path.Combine(oem, "a-newer.json"), "[{\"EventName\":\"NEWER_DRIVER_EVENT\",\"EventData\":\"7\",\"Timestamp\":\"2\",\"PackageName\":\"Driver\",\"Message\":\"m\",\"AppVersion\":\"3\"}]");
            // The sync count is taken first, so exactly one sync per run can be checked.
            int syncs = AnalyticsServer.Syncs();

            Device.Run("Background30MinsTask");
            var names = Device.StoredEvents().Select(e => e.eventName).ToList();
            Assert.Contains("DEVICE_NETWORK_USAGE_EVENT", names);
            Assert.Contains("APP_NETWORK_USAGE_EVENT", names);
            Assert.DoesNotContain("DRIVER_EVENT", names); // this run asked the native service for crash logs
            Assert.Equal(syncs + 1, AnalyticsServer.Syncs());
            Assert.Contains("Available Internal Storage: ", File.ReadAllText(Path.Combine(Device.Root, "shell.log")));
            Assert.Contains("App Crash Count: ", File.ReadAllText(Path.Combine(Device.Root, "shell.log")));

            Device.Run("Background30MinsTask");
            names = Device.StoredEvents().Select(e => e.eventName).ToList();
            Assert.Equal("42", Device.StoredEvents().Single(e => e.eventName == "DRIVER_EVENT").eventData);
            Assert.False(File.Exists(Path.Combine(oem, "driver.json"))); // read though a newer file came first
            Assert.Contains(Device.StoredEvents(), e => e.eventName == "NEWER_DRIVER_EVENT");
            // Single fails on a second occurrence, so a run within 24 hours must not record
            // network usage again.
            Assert.Single(names, "DEVICE_NETWORK_USAGE_EVENT"); // once in 24 hours
        }

        [Fact]
        public void TheNativeServiceCopiesACrashFileOnceSoItIsReportedOnce()
        {
            Device.RegisterTasks();
            AnalyticsServer.Use();
            string crashes = Device.Real(@"C:\Data\SharedData\OEM\Public\CrashDumps");
            Directory.CreateDirectory(crashes);
            string crash = Path.Combine(crashes, "WindowsPhone8MoAppCrash_Camera_20261213.ini");
            File.WriteAllText(crash, "crash metadata");
            // The crash file is dated an hour back, and an empty LastCopyCrashLogTime makes the
            // first copy include it.
            File.SetLastWriteTimeUtc(crash, DateTime.UtcNow.AddHours(-1));
            Device.Set("LastCopyCrashLogTime", ""); // no copy yet: the first asks for all
            // Two rounds, each copying crash files and then running the heartbeat's crash turn.
            // Only one Camera crash event may reach the server, so the second copy must skip a
            // file it already copied.
            for (int turn = 0; turn < 2; turn++)
            {
                // Set on each round because the previous half-hourly run moves it to the
                // driver-file turn.
                Device.Set("OemNativeForCabAndIniCall", true);
                Device.Run("Background30MinsTask");
                Device.Set("IsSendEvent", "False"); // the heartbeat's crash-report turn
                Device.Run("DABackgroundTask");
            }
            Assert.Single(AnalyticsServer.Events("CRASH_OCCURENCE_EVENT"), e => (string)e["packageName"] == "Camera");
        }

        [Fact]
        public void DailyTaskStoresTheBuildRatingsFromTheServer()
        {
            AnalyticsServer.Use();
            Device.Run("Background24HrsTask");
            var ratings = new DatabaseController().GetBuildRatingList().GetAwaiter().GetResult();
            Assert.Equal(new[] { ("Camera", 3.8), ("Overall Build Experience", 4.2) }, ratings.Select(r => (r.featureName, r.avgBuildRating)).OrderBy(r => r));
            // A RatingIndex past the end of the two stored ratings must still yield both; the
            // result is cast to ICollection only to count it.
            Device.Set("RatingIndex", 5); // past the end, as after the list shrank
            Assert.Equal(2, ((System.Collections.ICollection)FenneTor.BackgroundTaskController.GetBuildRatingsData().AsTask().Result).Count);
        }
    }
}
