using System;
using System.Threading.Tasks;
using SharedWindowsRuntimeComponent;
using Windows;
using Windows.ApplicationModel;
using Windows.Storage;

namespace ThirdPartyApp
{
    /// <summary>
    /// A third-party app's part: records its launch, sends one event of its own to the device agent, counts its
    /// session time and sends its usage, all through the shared component. The device lies under WINRT_ROOT.
    /// </summary>
    public static class Program
    {
        public static async Task Main()
        {
            Console.WriteLine($"device root: {DeviceRoot.Path}; app: {Package.Current.DisplayName}");
            var settings = ApplicationData.Current.LocalSettings.Values;
            object started = settings["appStartTime"];
            AppUsageTracker.RegisterLaunchEvent();
            while (Equals(settings["appStartTime"], started)) // stamped once the agent has the launch
                await Task.Delay(100);
            Console.WriteLine("launch recorded: APP_LAUNCH_EVENT");
            SharedDataRecorder.RecordSharedData(new SharedDataModel { EventName = "FEATURE_USED_EVENT", EventData = "search", ProcessId = Environment.ProcessId.ToString() });
            Console.WriteLine("event sent: FEATURE_USED_EVENT search");

            await Task.Delay(2000); // the app in use
            AppUsageTracker.RecordAppSessionTime();
            Console.WriteLine($"session time: {settings["totalAppSessionTime"]} ms");
            await AppUsageTracker.SendAppUsage();
            Console.WriteLine("usage sent: APP_USAGE_EVENT");
        }
    }
}
