/*
 * Sends requests to the agent's app service through DeviceHost.Program.Service as "Key=Value"
 * strings and checks the answer ValueSet together with what the request left behind in local
 * settings, the event database and the registered background tasks. A registration request should
 * create Job.db, register the eight tasks, switch sync on and log-file creation off, and send its
 * registration to whatever DA_SERVER_URL names. An event request should be stored and answered
 * "success". A crash event should get an empty answer, and an unknown request should get "fail".
 * Settings and stored events are shared across tests, so checks look for particular rows rather
 * than totals.
 */
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.IO;
using Windows.ApplicationModel.Background;
using Windows.Foundation.Collections;
using Xunit;

namespace DeviceAgent.Tests
{
    /// <summary>Requests to the agent's app service, delivered as DeviceHost delivers them.</summary>
    public class AppServiceTests
    {
        /// <summary>
        /// Fills a fresh ValueSet from the pairs, blocks on the task's Result and returns its
        /// Message. An answer with no keys at all is possible, as the crash-event test shows.
        /// </summary>
        private static ValueSet Answer(params string[] pairs) => DeviceHost.Program.Service(new ValueSet(), pairs).Result.Message;

        [Fact]
        public void RegisterAllTaskCreatesTheDatabaseRegistersTheTasksAndTriesTheServer()
        {
            // Port 0 lets the system pick a free port, which is read back from LocalEndpoint so
            // DA_SERVER_URL points at this listener.
            var server = new TcpListener(IPAddress.Loopback, 0);
            server.Start();
            Device.Set("DA_SERVER_URL", "http://127.0.0.1:" + ((IPEndPoint)server.LocalEndpoint).Port);
            Device.Set("IS_DEVICE_REGISTERED", false); // as on a device that has not run it yet
            // With INIT_DATABASE also false, the request takes the path that creates Job.db, which
            // is checked below.
            Device.Set("INIT_DATABASE", false);
            // Takes exactly one connection on a worker and returns only its first line, the HTTP
            // request line. The client is disposed without any response being written, so the
            // agent's registration gets no HTTP answer.
            var attempt = System.Threading.Tasks.Task.Run(() =>
            {
                using (var client = server.AcceptTcpClient())
                {
                    server.Stop(); // what comes after finds no server
                    return new StreamReader(client.GetStream()).ReadLine();
                }
            });

            Answer("Register=alltask");

            // attempt.Result blocks until the request line has been read. The space after the path
            // stops a longer path from matching.
            Assert.StartsWith("POST /api/device/v1/register ", attempt.Result);
            Assert.True(File.Exists(Path.Combine(Windows.Storage.ApplicationData.Current.LocalFolder.Path, "Job.db")));
            // The tasks are registered in the background, so the count is polled for up to 20
            // seconds before the entry points are compared in sorted order.
            Device.Eventually(() => BackgroundTaskRegistration.AllTasks.Count == 8);
            Assert.Equal(new[] { "FenneTor.Background24HrsTask2", "FenneTor.Background30MinsTask2", "FenneTor.Background60MinsTask2", "FenneTor.HeartbeatBackgroundTask",
                "FenneTor.PowerStateChangeTask", "FenneTor.PushNotificationTask", "FenneTor.ScreenOffTimeTask", "FenneTor.UserPresentTask" },
                BackgroundTaskRegistration.AllTasks.Values.Cast<BackgroundTaskRegistration>().Select(t => t.TaskEntryPoint).OrderBy(e => e));
            // Registration leaves sync allowed and log-file creation off, which other tests must
            // undo when they need a log.
            Assert.Equal(true, Device.Setting("IS_SYNC_ALLOWED"));
            Assert.Equal(false, Device.Setting("Is_Create_LogFile"));
        }

        [Fact]
        public void AnEventIsKeptAndAnsweredWithSuccess()
        {
            // Every field goes in as a string, including an empty LogUrl and a millisecond
            // timestamp, and the stored row is expected to keep each one unchanged.
            var answer = Answer("EventName=SCREEN_EVENT", "EventData=on", "PackageName=App", "TimeStamp=1700000000000", "ProcessId=7", "SwBuildVersion=10.0", "EventType=info", "LogUrl=", "Message=m", "AppVersion=1.2");
            Assert.Equal("success", answer["result"]);
            var stored = Device.StoredEvents().Single(e => e.eventName == "SCREEN_EVENT");
            Assert.Equal(("on", "App", "1700000000000", "m", "1.2"), (stored.eventData, stored.packageName, stored.timeStamp, stored.message, stored.appVersion));

            // EventData and AppVersion may be left out
            Assert.Equal("success", Answer("EventName=PLAIN_EVENT", "PackageName=App", "TimeStamp=1", "ProcessId=7", "SwBuildVersion=10.0", "EventType=info", "LogUrl=", "Message=m")["result"]);
            // Contains rather than Single, because the database still holds rows from earlier
            // tests.
            Assert.Contains(Device.StoredEvents(), e => e.eventName == "PLAIN_EVENT");
        }

        [Fact]
        public void TheMaskedWifiMacIsNoDeviceId()
        {
            // a device with no IMEI falls back to the Wi-Fi MAC, which the platform gives masked
            var details = typeof(FenneTor.AppSettingsManager).Assembly.GetType("FenneTor.Dto.DeviceDetails");
            // DeviceDetails is reached by reflection through the assembly that holds
            // AppSettingsManager, and it is created with its parameterless constructor.
            object device = System.Activator.CreateInstance(details);
            // Dashes are removed so the MAC reaches IsVlaidUniqueID as bare hex digits.
            string mac = ((string)details.GetMethod("GetWIFIMACId").Invoke(device, null)).Replace("-", "");
            Assert.False((bool)details.GetMethod("IsVlaidUniqueID").Invoke(device, new object[] { mac }));
            // A fifteen-digit numeric id is accepted, which shows that the rejection above comes
            // from the MAC's value and not from the method refusing everything.
            Assert.True((bool)details.GetMethod("IsVlaidUniqueID").Invoke(device, new object[] { "356938035643809" }));
        }

        [Fact]
        public void ACrashEventGetsNoAnswerAndAMessageWithNeitherKeyAFailure()
        {
            // An event named crash_occurence_event is answered with an empty ValueSet, not with
            // "fail".
            Assert.Empty(Answer("EventName=crash_occurence_event", "EventData=x"));
            // A request carrying neither EventName nor Register is answered with result "fail".
            Assert.Equal("fail", Answer("Something=else")["result"]);
            // ToUpper makes the check catch a stored crash event under any casing.
            Assert.DoesNotContain(Device.StoredEvents(), e => e.eventName.ToUpper() == "CRASH_OCCURENCE_EVENT");
        }
    }
}
