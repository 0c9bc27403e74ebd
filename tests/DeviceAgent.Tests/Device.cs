using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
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
            // the agent's process trusts the certificate the stand-in server makes at start; TLS reads
            // the native environment, which Environment.SetEnvironmentVariable leaves alone
            string certificate = Path.Combine(root, "analytics.pem");
            Environment.SetEnvironmentVariable("SSL_CERT_FILE", certificate);
            setenv("SSL_CERT_FILE", certificate, 1);
        }

        [DllImport("libc")]
        private static extern int setenv(string name, string value, int overwrite);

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

        /// <summary>Runs the app's registered task of that name as its trigger would, as DeviceHost does.</summary>
        public static void Run(string taskName, object triggerDetails = null)
        {
            RegisterTasks();
            var registration = Windows.ApplicationModel.Background.BackgroundTaskRegistration.AllTasks.Values
                .Cast<Windows.ApplicationModel.Background.BackgroundTaskRegistration>().Single(t => t.Name == taskName);
            Windows.ApplicationModel.Background.BackgroundTaskRunner.RunAsync(registration, triggerDetails).Wait();
        }

        /// <summary>Has the app register its tasks, as its first start does, unless it has.</summary>
        public static void RegisterTasks()
        {
            if (Windows.ApplicationModel.Background.BackgroundTaskRegistration.AllTasks.Count == 0)
                DeviceHost.Program.Service(new Windows.Foundation.Collections.ValueSet(), new[] { "Register=alltask" }).Wait();
            Eventually(() => Windows.ApplicationModel.Background.BackgroundTaskRegistration.AllTasks.Count == 8);
        }

        public static List<Events> StoredEvents() => new DatabaseController().GetAllEvents().GetAwaiter().GetResult();
    }
}
