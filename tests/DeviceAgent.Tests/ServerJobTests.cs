/*
 * Queues server jobs with AnalyticsServer.AddJobs, sends a raw push notification through the
 * push-notification task, and checks the job results the server received along with the settings,
 * files and Job.db rows each job changed. A push with text makes the task fetch the jobs, run
 * them, report each one and remove them from the job table; an empty push does nothing. The same
 * flow then re-registers the device before fetching. The remaining tests go through the entry
 * points DeviceHost.Program exposes for the app's page: bug reports with ETW traces, build rating,
 * sending the log with and without a reachable server, and reading Configure.xml.
 */
using System;
using System.IO;
using System.Linq;
using FenneTor.Database;
using Windows.Networking.PushNotifications;
using Windows.Storage;
using Xunit;

namespace DeviceAgent.Tests
{
    /// <summary>Jobs the server hands out when a push notification comes, and the bug report, build rating and log the app's page sends.</summary>
    public class ServerJobTests
    {
        /// <summary>
        /// Returns the last result the server holds for the job id, or null when the job was never
        /// reported.
        /// </summary>
        private static System.Text.Json.Nodes.JsonNode Result(int jobId) => AnalyticsServer.State()["jobResults"].AsArray().LastOrDefault(r => (int)r["jobId"] == jobId);

        /// <summary>
        /// Doubled braces in the interpolated string produce literal JSON braces. `more` goes
        /// inside the request object after commandSubType and so must start with a comma. For
        /// example, Job(101, "command", "disable-da") gives a request with only commandType and
        /// commandSubType.
        /// </summary>
        private static string Job(int id, string type, string subType, string more = "")
            => $"{{\"jobId\":{id},\"priority\":1,\"status\":\"new\",\"request\":{{\"commandType\":\"{type}\",\"commandSubType\":\"{subType}\"{more}}}}}";

        [Fact]
        public void APushWithTextRunsEachNewJobReportsItAndDeletesIt()
        {
            Device.RegisterTasks();
            AnalyticsServer.Use();
            // Must follow RegisterTasks, because the first registration leaves logging off, and
            // job 102 is meant to turn it off.
            Device.Set("Is_Create_LogFile", true);
            AnalyticsServer.AddJobs(Job(101, "command", "disable-da"), Job(102, "command", "disable-logging"),
                Job(103, "command", "survey-template", ",\"filePath\":\"https://{store}/files/RateBuild.json\",\"featureName\":\"Camera\""),
                Job(104, "command", "get-ipAddress"), Job(105, "command", "status-devicePortal"), Job(106, "command", "get-location"),
                Job(107, "notification", "Rate the new build"), Job(108, "command", "reregisteration"));

            Device.Run("PushNotificationTask", new RawNotification("<wns>jobs</wns>"));
            Assert.All(Enumerable.Range(101, 8), id => Assert.NotNull(Result(id)));
            // Jobs 104 and 106 are left out of this list; their data is checked below instead.
            Assert.All(new[] { 101, 102, 103, 105, 107, 108 }, id => Assert.Equal(("COMPLETED", "SUCCESS"), ((string)Result(id)["status"], (string)Result(id)["response"]["status"])));
            Assert.Equal(false, Device.Setting("IS_SYNC_ALLOWED"));
            Assert.Equal(false, Device.Setting("Is_Create_LogFile"));
            // Job 103's file is saved as RateBuildJson.txt with the same content as the server's
            // sample file.
            Assert.Equal(File.ReadAllText(Path.Combine(StandInData, "files", "RateBuild.json")), File.ReadAllText(Path.Combine(ApplicationData.Current.LocalFolder.Path, "RateBuildJson.txt")));
            Assert.Equal("Camera", Device.Setting("FeatureName"));
            Assert.NotEmpty((string)Result(104)["response"]["data"]["ipAddress"]);
            Assert.Equal("false", (string)Result(105)["response"]["data"]["devicePortalStatus"]); // nothing answers at https://127.0.0.1
            Assert.Equal("47.6062", (string)Result(106)["response"]["data"]["latitude"]);
            Assert.Contains("Rate the new build", File.ReadAllText(Path.Combine(Device.Root, "shell.log")));
            var db = new SQLite.SQLiteConnection(Path.Combine(ApplicationData.Current.LocalFolder.Path, "Job.db"));
            Assert.Contains(db.Table<Notifications>().ToList(), n => n.message == "Rate the new build" && n.isRead == "false");
            // No job in the new status is left once every job has been run.
            Assert.Empty(new DatabaseController().GetJobAsync(DatabaseController.JOB_STATUS_NEW).Result);
            // The reregisteration job clears this flag, and the next push with text acts on it.
            Assert.Equal(false, Device.Setting("IS_DEVICE_REGISTERED"));

            // an empty payload does nothing; the next push registers the device again before it fetches
            AnalyticsServer.AddJobs(Job(109, "command", "enable-da"), Job(110, "command", "enable-logging"));
            Device.Run("PushNotificationTask", new RawNotification("<wns></wns>"));
            // The empty push fetched nothing, so job 109 was neither run nor reported.
            Assert.Null(Result(109));
            // The old key is kept so the re-registration below can be shown to issue a different
            // one.
            string authKey = (string)Device.Setting("AUTH_ID");
            Device.Run("PushNotificationTask", new RawNotification("<wns>jobs</wns>"));
            Assert.Equal(true, Device.Setting("IS_SYNC_ALLOWED"));
            Assert.Equal(true, Device.Setting("Is_Create_LogFile"));
            Assert.True(new FenneTor.AppSettingsManager().GetLoggingStatus()); // as the app's page reads it
            Assert.Equal(true, Device.Setting("IS_DEVICE_REGISTERED"));
            Assert.NotEqual(authKey, Device.Setting("AUTH_ID"));
            Assert.Equal("SUCCESS", (string)Result(110)["response"]["status"]);
        }

        [Fact]
        public void ABugReportZipsTheTracesUploadsThemAndSendsTheEvent()
        {
            AnalyticsServer.Use();
            // The counter may be missing or stored as another number type, so Convert is used.
            int bugs = Convert.ToInt32(Device.Setting("bug_report"));
            var (free, reported) = DeviceHost.Program.BugReport("12", "Attach ETW logs", "screen froze", "after a call").Result;
            Assert.True(reported);
            Assert.Equal(bugs + 1, Convert.ToInt32(Device.Setting("bug_report"))); // the tile's "Bugs Reported"

            Assert.True(free > 195);
            var report = AnalyticsServer.Events("BUG_REPORT_EVENT").Last();
            Assert.Equal(("screen froze", "after a call"), ((string)report["message"], (string)report["eventData"]));
            // The upload key is the part of logFile after "/logs/", and its last segment must be
            // an ETWLogFiles_<digits>.zip name.
            string zip = ((string)report["logFile"]).Split("/logs/").Last();
            Assert.Matches(@"/ETWLogFiles_\d+\.zip$", "/" + zip.Split('/').Last());
            string uploaded = (string)AnalyticsServer.State()["uploads"]["logs/" + zip];
            // For choice "12" the zip is expected to hold PowerManagement and Cellular traces but
            // no AppPerformance trace.
            Assert.Contains("PowerManagement_", uploaded);
            Assert.Contains("Cellular_", uploaded);
            Assert.DoesNotContain("AppPerformance_", uploaded);
            // The staging folders for the zip are removed afterwards.
            Assert.Empty(Directory.GetDirectories(ApplicationData.Current.LocalFolder.Path, "ETWLogFiles_*"));

            // with no logs attached the event goes alone
            Assert.False(DeviceHost.Program.BugReport("0", "Attach no logs", "no logs", "d").Result.Reported);
            Assert.True(string.IsNullOrEmpty((string)AnalyticsServer.Events("BUG_REPORT_EVENT").Last()["logFile"]));
            Assert.Equal(bugs + 1, Convert.ToInt32(Device.Setting("bug_report")));

            // a choice with a "4" stops the sessions it started before it drops them
            int traces = Directory.GetFiles(ApplicationData.Current.LocalFolder.Path, "PowerManagement_*.etl").Length;
            DeviceHost.Program.BugReport("14", "Attach no logs", "dropped", "d").Wait();
            Assert.Equal(traces + 1, Directory.GetFiles(ApplicationData.Current.LocalFolder.Path, "PowerManagement_*.etl").Length);
        }

        [Fact]
        public void ThePageRatesTheBuildAndSendsTheLogNow()
        {
            AnalyticsServer.Use();
            DeviceHost.Program.Main(new[] { "ratebuild", "", "no rating", "" }).Wait();
            // An empty rating sends no event.
            Assert.Empty(AnalyticsServer.Events("RATE_BUILD_EVENT"));
            DeviceHost.Program.Main(new[] { "ratebuild", "4", "Camera is fine", "" }).Wait();
            var rating = AnalyticsServer.Events("RATE_BUILD_EVENT").Single();
            Assert.Equal(("4", "Camera is fine"), ((string)rating["eventData"], (string)rating["message"]));

            // the log now, and a log event that waited in the database
            string backup = Path.Combine(Device.LogFolder, "LogFile_Backup_1.txt");
            File.WriteAllText(backup, "backed up");
            // A log event already waiting in the database has to be uploaded together with the
            // live log by the "sendlog" call.
            new DatabaseController().InsertEventsAsync(new() { new Events { eventName = "WIN_DA_DEBUG_REPORT_EVENT", eventData = "", logUrl = backup, timeStamp = "1" } }).Wait();
            Device.Set("Is_Create_LogFile", true);
            Logger.Logs.WriteLine(1, "sent now");
            DeviceHost.Program.Main(new[] { "sendlog" }).Wait();
            var uploads = AnalyticsServer.State()["uploads"].AsObject().Select(u => (string)u.Value).ToList();
            Assert.Contains(uploads, u => u.Contains("sent now"));
            Assert.Contains("backed up", uploads);

            // with no server the log event stays and the upload ends; it goes when the server is back
            string waiting = Path.Combine(Device.LogFolder, "LogFile_Backup_2.txt");
            File.WriteAllText(waiting, "waited");
            new DatabaseController().InsertEventsAsync(new() { new Events { eventName = "WIN_DA_DEBUG_REPORT_EVENT", eventData = "", logUrl = waiting, timeStamp = "2" } }).Wait();
            // Nothing is expected to answer on port 1, so every send fails.
            Device.Set("DA_SERVER_URL", "http://127.0.0.1:1");
            // Wait(60000) is true only if the call finishes within a minute, showing the upload
            // ends rather than hanging.
            Assert.True(FenneTor.BackgroundTaskController.PokeLogEvents().AsTask().Wait(60000));
            AnalyticsServer.Use();
            FenneTor.BackgroundTaskController.PokeLogEvents().AsTask().Wait();
            // Once the server is back, the event that stayed in the database is uploaded.
            Assert.Contains("waited", AnalyticsServer.State()["uploads"].AsObject().Select(u => (string)u.Value));
        }

        [Fact]
        public void TheConfigurationIsReadFromConfigureXmlWhenThereIsOne()
        {
            var loader = new FenneTor.ConfigurationLoader();
            string file = Path.Combine(Device.Real(@"C:\Data\Users\Public\Pictures"), "Configure.xml");
            File.Delete(file);
            // With no Configure.xml the loader returns null.
            Assert.Null(loader.IfXMLFileIsPresent().AsTask().Result);
            File.WriteAllText(file, "<Configuration><DA_Sync>false</DA_Sync><Upload_Over_Wifi>true</Upload_Over_Wifi><DA_Sync>true</DA_Sync></Configuration>");
            var settings = loader.GettingXMLStorageFile(loader.IfXMLFileIsPresent().AsTask().Result).AsTask().Result;
            // DA_Sync appears twice; only the first value, "false", is kept, so two pairs come
            // back.
            Assert.Equal(new[] { ("DA_Sync", "false"), ("Upload_Over_Wifi", "true") }, settings.Select(p => (p.Key, p.Value)).OrderBy(p => p));
        }

        /// <summary>
        /// The sample files live under AnalyticsServer.Root and are compared with what jobs
        /// download.
        /// </summary>
        private static string StandInData => Path.Combine(AnalyticsServer.Root, "stubs", "AnalyticsServer", "sample");
    }
}
