/*
 * Exercises the shared component as an app calls it: the CPU, RAM and network usage managers, the
 * recorder that fills an event's figures and passes it to the agent, and the tracker that keeps
 * session time in settings and later sends it as one event. The network test saves a device state
 * first and the managers read it back. Events are checked in the agent's store through the Device
 * helpers, waiting with Device.Eventually where delivery is asynchronous. Because that store
 * outlives a single test, tests count matching events beforehand or look for event names that only
 * they produce.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;
using SharedWindowsRuntimeComponent;
using Windows;
using Xunit;

namespace DeviceAgent.Tests
{
    /// <summary>The component as a third-party app uses it; its events reach the agent's app service and are kept in the agent's database.</summary>
    public class SharedComponentTests
    {
        [Fact]
        public void UsageManagersGiveTheProcessAndNetworkFigures()
        {
            var cpu = JObject.Parse(new AppCPUUsageManager().GetJsonAppCpuUsage());
            // The component reports this process's own user CPU time, so it cannot exceed what
            // Process reports a moment later; the +1 covers the fraction dropped when
            // TotalMilliseconds is cast to long.
            long user = (long)cpu["userTime"];
            Assert.InRange(user, 1, (long)System.Diagnostics.Process.GetCurrentProcess().UserProcessorTime.TotalMilliseconds + 1);
            Assert.True((long)cpu["kernelTime"] >= 0);
            Assert.True(new AppRAMUsageManager().GetRamMemoryEventData() > 1_000_000);

            // The saved profiles are replaced so both expected JSON strings follow from these
            // numbers alone: Home has no Kind and comes out as wifi, Wwan as sim with the access
            // point name as provider, and the Bluetooth-named Other profile as bluetooth.
            var device = DeviceState.Load();
            device.NetworkProfiles = new List<NetworkProfileState>
            {
                new NetworkProfileState { ProfileName = "Home", BytesSent = 100, BytesReceived = 200, Apps = { new AppUsageState { AttributionId = "x_" + Windows.ApplicationModel.Package.Current.Id.FamilyName, AttributionName = "Agent", BytesSent = 10, BytesReceived = 20 },
                    new AppUsageState { AttributionId = "y_" + Windows.ApplicationModel.Package.Current.Id.FamilyName, AttributionName = "Agent", BytesSent = 5, BytesReceived = 7 }, new AppUsageState { AttributionId = "other", BytesSent = 1 } } },
                new NetworkProfileState { ProfileName = "Cellular", Kind = "Wwan", AccessPointName = "internet.apn", BytesSent = 5, BytesReceived = 6 },
                new NetworkProfileState { ProfileName = "Bluetooth Network Connection", Kind = "Other", BytesSent = 7, BytesReceived = 8 },
            };
            // Saved before the manager is created, which reads the device state rather than live
            // counters.
            device.Save();
            try
            {
                var manager = new AppNetworkUsageManager();
                Assert.Equal("[{\"provider\":\"Home\",\"connectionType\":\"wifi\",\"sentBytes\":100,\"receivedBytes\":200},"
                    + "{\"provider\":\"internet.apn\",\"connectionType\":\"sim\",\"sentBytes\":5,\"receivedBytes\":6},"
                    + "{\"provider\":\"Bluetooth Network Connection\",\"connectionType\":\"bluetooth\",\"sentBytes\":7,\"receivedBytes\":8}]",
                    manager.GetDeviceNetworkJsonData("0:24:0:0").AsTask().Result);
                Assert.Equal("[{\"connectionType\":\"wifi\",\"receivedBytes\":27,\"sentBytes\":15}]", manager.GetAppNetworkJsonData("0:24:0:0").AsTask().Result);
            }
            finally
            {
                // An empty state is saved back even when an assertion fails, so these profiles do
                // not leak into later tests.
                new DeviceState().Save();
            }
        }

        [Fact]
        public void RecordSharedDataFillsTheFiguresAndSendsThemToTheAgent()
        {
            // The count from before the call lets the wait below succeed only on a new event, not
            // on one left by an earlier run.
            int before = Device.StoredEvents().Count(e => e.eventName == "APP_RAM_USAGE_EVENT");
            // EventData is empty on purpose; the check on the stored eventData shows that the
            // recorder filled in the RAM figure itself.
            SharedDataRecorder.RecordSharedData(new SharedDataModel { EventName = "APP_RAM_USAGE_EVENT", EventData = "", ProcessId = "42" });
            Device.Eventually(() => Device.StoredEvents().Count(e => e.eventName == "APP_RAM_USAGE_EVENT") > before);
            var stored = Device.StoredEvents().Last(e => e.eventName == "APP_RAM_USAGE_EVENT");
            Assert.True(long.Parse(stored.eventData) > 1_000_000);
            Assert.Equal(("FenneTor", "2.0.0.45"), (stored.packageName, stored.appVersion));

            // an event with no data is dropped before anything is sent
            SharedDataRecorder.RecordSharedDataAsync(new SharedDataModel { EventName = "CUSTOM_EVENT" }).AsTask().Wait();
            Assert.DoesNotContain(Device.StoredEvents(), e => e.eventName == "CUSTOM_EVENT");
        }

        [Fact]
        public void AppUsageTrackerRecordsTheLaunchAndSendsTheSessionTime()
        {
            AppUsageTracker.RegisterLaunchEvent();
            // Both conditions are awaited because the launch event and the saved start time may
            // arrive at different moments.
            Device.Eventually(() => Device.StoredEvents().Any(e => e.eventName == "APP_LAUNCH_EVENT") && Device.Setting("appStartTime") != null);

            // Moving the start back by 60000 ms makes the recorded session at least a minute; the
            // 70000 upper bound leaves room for the time the test itself takes.
            Device.Set("appStartTime", Convert.ToString(double.Parse((string)Device.Setting("appStartTime")) - 60000));
            AppUsageTracker.RecordAppSessionTime();
            Assert.InRange(double.Parse((string)Device.Setting("totalAppSessionTime")), 60000, 70000);

            // Sending resets the accumulated total to 0, and Single assumes no other usage event
            // is in the store.
            AppUsageTracker.SendAppUsage().AsTask().Wait();
            var usage = Device.StoredEvents().Single(e => e.eventName == "APP_USAGE_EVENT");
            Assert.InRange(double.Parse(usage.eventData), 60000, 70000);
            Assert.Equal(0, Device.Setting("totalAppSessionTime"));
        }
    }
}
