/*
 * A console harness that picks one command from its first argument and calls the app's own code in
 * process: its app service, its registered background tasks, its bug report, rating, log and
 * configuration routines. Each handled command prints its result and returns 0. An unknown
 * command, or a known one with the wrong argument count, falls through to the usage text and exit
 * code 2. Exceptions from the called code are not caught, so they end the run. The device command
 * changes the stored device state by reflection, saves it, then prints it as JSON.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Windows;
using Windows.ApplicationModel.AppService;
using Windows.ApplicationModel.Background;
using Windows.Foundation.Collections;
using Windows.Networking.PushNotifications;
using Windows.Storage;

namespace DeviceHost
{
    /// <summary>
    /// Does Windows' part for the device agent: delivers an app service request to the app, runs its
    /// registered background tasks as their triggers would, and sets what the stand-in device reports.
    /// The device lies under WINRT_ROOT.
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// The argument counts described here must stay in step with the when guards in Main, since
        /// a guard that fails sends the call to usage.
        /// </summary>
        private const string Usage = @"usage: DeviceHost COMMAND
  service KEY=VALUE ...   sends an app service request with that message to the app, prints the answer
  tasks                   lists the app's registered background tasks
  run NAME                runs the registered task NAME as its time or system trigger would
  push PAYLOAD            a raw push notification with PAYLOAD, to the task of the push trigger
  device [KEY=VALUE ...]  sets what the device reports (BatteryPercent=55 PluggedIn=true ...), prints it
  shell                   what the device has shown (toasts, tiles)
  bugreport CHOICE TAG MESSAGE DATA
                          a bug report as the app's page makes it: traces CHOICE (1 power, 2 cellular,
                          3 app performance), stops, reports with the attachment TAG, counts the bug;
                          prints free space
  ratebuild RATING MESSAGE FILE
                          rates the build as the app's page does: RATING for the feature the survey job
                          saved, with MESSAGE and the attachment FILE ("" for none); an empty RATING sends nothing
  sendlog                 sends the agent's log now, as the app's page does, then the stored log events
  config                  the settings the app reads from Pictures\Configure.xml";

        public static async Task<int> Main(string[] args)
        {
            // The device root is printed before dispatch, so it appears on every run, including
            // usage errors.
            Console.WriteLine($"device root: {DeviceRoot.Path}");
            // With no arguments FirstOrDefault yields null, which matches no case and prints
            // usage.
            switch (args.FirstOrDefault())
            {
                case "service":
                    // Every argument after "service" becomes a KEY=VALUE entry of a fresh message.
                    var answer = await Service(new ValueSet(), args.Skip(1));
                    Console.WriteLine($"answer: {answer.Status}");
                    foreach (var pair in answer.Message)
                        Console.WriteLine($"  {pair.Key} = {pair.Value}");
                    return 0;
                case "tasks":
                    foreach (BackgroundTaskRegistration task in BackgroundTaskRegistration.AllTasks.Values)
                        Console.WriteLine($"{task.Name}: {task.TaskEntryPoint} on {task.Trigger}");
                    return 0;
                // Only "run NAME" with exactly one name matches; "run" alone or with extra words
                // prints usage.
                case "run" when args.Length == 2:
                    await BackgroundTaskRunner.RunAsync(Registration(t => t.Name == args[1]), null);
                    Console.WriteLine($"{args[1]} ran");
                    return 0;
                case "push" when args.Length >= 1:
                    // Payload words are joined with single spaces, so "push a b" delivers "a b".
                    // The task is found by comparing each registration's Trigger with the
                    // description of a new PushNotificationTrigger.
                    await BackgroundTaskRunner.RunAsync(Registration(t => t.Trigger == new PushNotificationTrigger().Description), new RawNotification(string.Join(" ", args.Skip(1))));
                    Console.WriteLine("push notification delivered");
                    return 0;
                case "device":
                    var device = DeviceState.Load();
                    // Split at the first '=' only, so values may contain '='; an argument with no
                    // '=' has one part, and pair[1] throws IndexOutOfRangeException.
                    foreach (var pair in args.Skip(1).Select(a => a.Split('=', 2)))
                    {
                        // GetProperty is case-sensitive, so "batterypercent" is rejected while
                        // "BatteryPercent" is accepted.
                        var property = typeof(DeviceState).GetProperty(pair[0]) ?? throw new ArgumentException("no device value " + pair[0]);
                        // "BatteryPercent=55" sets that property to "55" converted to its type
                        // with the invariant culture, so the conversion does not depend on the
                        // machine's locale.
                        property.SetValue(device, Convert.ChangeType(pair[1], property.PropertyType, System.Globalization.CultureInfo.InvariantCulture));
                    }
                    // Saved before printing, so the JSON shows what was stored; with no pairs the
                    // current state is saved again and printed unchanged.
                    device.Save();
                    Console.WriteLine(System.Text.Json.JsonSerializer.Serialize(device, new System.Text.Json.JsonSerializerOptions { WriteIndented = true }));
                    return 0;
                case "shell":
                    string log = System.IO.Path.Combine(DeviceRoot.Path, "shell.log");
                    // A missing shell.log prints nothing and still succeeds.
                    Console.Write(System.IO.File.Exists(log) ? System.IO.File.ReadAllText(log) : "");
                    return 0;
                case "bugreport" when args.Length == 5:
                    var (freeMegabytes, reported) = await BugReport(args[1], args[2], args[3], args[4]);
                    Console.WriteLine($"free space: {freeMegabytes} MB; reported: {reported}");
                    return 0;
                case "ratebuild" when args.Length == 4:
                    Console.WriteLine($"feature: {ApplicationData.Current.LocalSettings.Values["FeatureName"]}");
                    await FenneTor.BackgroundTaskController.RecordRateBuildEvent(args[1], args[2], args[3]);
                    Console.WriteLine("rating done");
                    return 0;
                case "sendlog":
                    // Runs first so that GetCopiedLogFile below finds a log folder; the stored
                    // events are poked only after the copy step.
                    await Logger.Logs.Instance().CreateDALogFolder(); // the log the app opened at its start
                    bool sent = await FenneTor.Background24HrsTask2.GetCopiedLogFile();
                    await FenneTor.BackgroundTaskController.PokeLogEvents();
                    Console.WriteLine($"log sent: {sent}");
                    return 0;
                case "config":
                    var configuration = new FenneTor.ConfigurationLoader();
                    // A null result means Configure.xml was not found; otherwise every setting
                    // read from it is printed.
                    var file = await configuration.IfXMLFileIsPresent();
                    if (file == null)
                        Console.WriteLine("no Configure.xml");
                    else
                        foreach (var pair in await configuration.GettingXMLStorageFile(file))
                            Console.WriteLine($"{pair.Key} = {pair.Value}");
                    return 0;
                default:
                    Console.Error.WriteLine(Usage);
                    return 2;
            }
        }

        /// <summary>Opens a connection to the app's service, as another app would, and sends the message.</summary>
        public static async Task<AppServiceResponse> Service(ValueSet message, System.Collections.Generic.IEnumerable<string> pairs)
        {
            // Later pairs overwrite earlier ones under the same key: "A=1 A=2" leaves A as "2".
            foreach (var pair in pairs.Select(a => a.Split('=', 2)))
                message[pair[0]] = pair[1];
            // The connection is disposed only after the awaited response arrives, because the
            // return awaits inside the using block.
            using (var connection = new AppServiceConnection { AppServiceName = "hp.da.analytics" })
            {
                var status = await connection.OpenAsync();
                // Any status other than Success throws, with the status name in the message.
                if (status != AppServiceConnectionStatus.Success)
                    throw new InvalidOperationException("app service: " + status);
                return await connection.SendMessageAsync(message);
            }
        }

        /// <summary>Traces, stops and reports, in one process as the app's bug report page does.</summary>
        public static async Task<(double FreeMegabytes, bool Reported)> BugReport(string choice, string tag, string message, string data)
        {
            // startTracing is called without await, and stopTracing must finish before space is
            // measured and the trace is reported.
            FenneTor.Etw.BugReportManager.startTracing(choice);
            await FenneTor.Etw.BugReportManager.stopTracing(message, data);
            double free = await FenneTor.Etw.BugReportManager.GetFreeSpace();
            bool reported = await FenneTor.Etw.BugReportManager.ReportTracing(message, data, true, tag);
            // The bug count rises only when ReportTracing returns true; a failed report leaves it
            // unchanged.
            if (reported)
                FenneTor.Util.Commons.AddBugCount();
            return (free, reported);
        }

        /// <summary>
        /// Cast throws InvalidCastException if a registration is not a BackgroundTaskRegistration.
        /// The first match wins, and no match throws with a hint on how to register the tasks.
        /// </summary>
        private static BackgroundTaskRegistration Registration(Func<BackgroundTaskRegistration, bool> match)
            => BackgroundTaskRegistration.AllTasks.Values.Cast<BackgroundTaskRegistration>().FirstOrDefault(match)
               ?? throw new InvalidOperationException("no such registered background task; register them with: service Register=alltask");
    }
}
