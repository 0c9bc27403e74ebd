using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using FenneTor.Database;
using Windows.Storage;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DeviceAgent.Tests
{
    /// <summary>The stand-in device these tests run on: a fresh device root for the test run.</summary>
    public static class Device
    {
        [ModuleInitializer]
        internal static void Create()
        {
            string root = Path.Combine(Path.GetTempPath(), "device-agent-tests-" + Guid.NewGuid().ToString("N"));
            Environment.SetEnvironmentVariable("WINRT_ROOT", root);
        }

        public static string Root => DeviceRoot.Path;

        public static string Real(string devicePath) => DeviceRoot.Map(devicePath);

        public static string LogFolder => Real(@"C:\Data\Users\Public\Pictures\DALog\Logs");

        public static object Setting(string key) => ApplicationData.Current.LocalSettings.Values[key];

        public static void Set(string key, object value) => ApplicationData.Current.LocalSettings.Values[key] = value;

        /// <summary>Waits until the condition holds, for work the app does in the background.</summary>
        public static void Eventually(Func<bool> condition, int seconds = 20)
        {
            for (int i = 0; i < seconds * 10 && !condition(); i++)
                Thread.Sleep(100);
            Assert.True(condition());
        }

        public static List<Events> StoredEvents() => new DatabaseController().GetAllEvents().GetAwaiter().GetResult();
    }
}
