// Stand-in for Windows.ApplicationModel.Background: background tasks, their triggers, and their
// registrations, kept in a file in the app's folder under the device root so that a later run (and
// DeviceHost) finds them; BackgroundTaskRunner does the system's part of firing a trigger.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Threading.Tasks;
using Windows.Foundation;
using Windows.Storage;

namespace Windows.ApplicationModel.Background
{
    public interface IBackgroundTask
    {
        void Run(IBackgroundTaskInstance taskInstance);
    }

    public interface IBackgroundTrigger
    {
        /// <summary>How the registration file names the trigger, e.g. "TimeTrigger 15" or "SystemTrigger UserAway".</summary>
        string Description { get; }
    }

    public interface IBackgroundCondition
    {
    }

    public sealed class TimeTrigger : IBackgroundTrigger
    {
        public TimeTrigger(uint freshnessTime, bool oneShot) { FreshnessTime = freshnessTime; OneShot = oneShot; }

        public uint FreshnessTime { get; }
        public bool OneShot { get; }
        public string Description => "TimeTrigger " + FreshnessTime;
    }

    public enum SystemTriggerType { Invalid, SmsReceived, UserPresent, UserAway, NetworkStateChange, ControlChannelReset, InternetAvailable, SessionConnected, ServicingComplete, LockScreenApplicationAdded, LockScreenApplicationRemoved, TimeZoneChange, OnlineIdConnectedStateChange, BackgroundWorkCostChange, PowerStateChange, DefaultSignInAccountChange }

    public sealed class SystemTrigger : IBackgroundTrigger
    {
        public SystemTrigger(SystemTriggerType triggerType, bool oneShot) { TriggerType = triggerType; OneShot = oneShot; }

        public SystemTriggerType TriggerType { get; }
        public bool OneShot { get; }
        public string Description => "SystemTrigger " + TriggerType;
    }

    public sealed class PushNotificationTrigger : IBackgroundTrigger
    {
        public string Description => "PushNotificationTrigger";
    }

    public enum BackgroundAccessStatus { Unspecified, AllowedWithAlwaysOnRealTimeConnectivity, AllowedMayUseActiveRealTimeConnectivity, Denied, AlwaysAllowed, AllowedSubjectToSystemPolicy, DeniedBySystemPolicy, DeniedByUser }

    public static class BackgroundExecutionManager
    {
        /// <summary>
        /// The result is always AllowedSubjectToSystemPolicy in this stub. In Windows, the result
        /// depends on the user's and the system's settings and can be a denial.
        /// </summary>
        public static IAsyncOperation<BackgroundAccessStatus> RequestAccessAsync() => Task.FromResult(BackgroundAccessStatus.AllowedSubjectToSystemPolicy).AsAsyncOperation();
    }

    public enum BackgroundTaskCancellationReason { Abort, Terminating, LoggingOff, ServicingUpdate, IdleTask, Uninstall, ConditionLoss, SystemPolicy, QuietHoursEntered, ExecutionTimeExceeded, ResourceRevocation, EnergySaver }

    public delegate void BackgroundTaskCanceledEventHandler(IBackgroundTaskInstance sender, BackgroundTaskCancellationReason reason);

    public delegate void BackgroundTaskCompletedEventHandler(BackgroundTaskRegistration sender, BackgroundTaskCompletedEventArgs args);

    public sealed class BackgroundTaskCompletedEventArgs
    {
        internal BackgroundTaskCompletedEventArgs(Guid instanceId) { InstanceId = instanceId; }

        public Guid InstanceId { get; }
    }

    public interface IBackgroundTaskRegistration
    {
        Guid TaskId { get; }
        string Name { get; }
        void Unregister(bool cancelTask);
    }

    public sealed class BackgroundTaskRegistration : IBackgroundTaskRegistration
    {
        private static readonly Dictionary<Guid, BackgroundTaskRegistration> live = new Dictionary<Guid, BackgroundTaskRegistration>();

        private static string StoreFile => DeviceRoot.Map(@"C:\Data\Users\DefApps\AppData\Local\Packages\" + Package.Current.Id.FamilyName + @"\Settings\BackgroundTasks.json");

        public Guid TaskId { get; set; }
        public string Name { get; set; }
        public string TaskEntryPoint { get; set; }
        public string Trigger { get; set; }

        public event BackgroundTaskCompletedEventHandler Completed;

        /// <summary>The app's registered tasks, by id, as the registration file holds them.</summary>
        public static IReadOnlyDictionary<Guid, IBackgroundTaskRegistration> AllTasks
        {
            get
            {
                lock (live)
                    return Load().ToDictionary(r => r.TaskId, r => (IBackgroundTaskRegistration)(live.TryGetValue(r.TaskId, out var same) ? same : r));
            }
        }

        private static List<BackgroundTaskRegistration> Load()
            => File.Exists(StoreFile) ? JsonSerializer.Deserialize<List<BackgroundTaskRegistration>>(File.ReadAllText(StoreFile)) : new List<BackgroundTaskRegistration>();

        private static void Save(List<BackgroundTaskRegistration> registrations)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(StoreFile));
            File.WriteAllText(StoreFile, JsonSerializer.Serialize(registrations, new JsonSerializerOptions { WriteIndented = true }));
        }

        internal static BackgroundTaskRegistration Add(string name, string entryPoint, IBackgroundTrigger trigger)
        {
            var registration = new BackgroundTaskRegistration { TaskId = Guid.NewGuid(), Name = name, TaskEntryPoint = entryPoint, Trigger = trigger.Description };
            lock (live)
            {
                var all = Load();
                all.Add(registration);
                Save(all);
                live[registration.TaskId] = registration;
            }
            return registration;
        }

        /// <summary>
        /// cancelTask is ignored in this stub; only the stored registration is removed. In Windows,
        /// true also cancels any instance of the task that is running.
        /// </summary>
        public void Unregister(bool cancelTask)
        {
            lock (live)
            {
                Save(Load().Where(r => r.TaskId != TaskId).ToList());
                live.Remove(TaskId);
            }
        }

        internal void OnCompleted(Guid instanceId) => Completed?.Invoke(this, new BackgroundTaskCompletedEventArgs(instanceId));
    }

    public sealed class BackgroundTaskBuilder
    {
        private IBackgroundTrigger trigger;

        public string Name { get; set; }
        public string TaskEntryPoint { get; set; }
        public bool CancelOnConditionLoss { get; set; }

        public void SetTrigger(IBackgroundTrigger trigger) => this.trigger = trigger;
        /// <summary>
        /// Conditions are dropped in this stub, so they never hold a task back. In Windows, a task
        /// runs only while all of its conditions are met.
        /// </summary>
        public void AddCondition(IBackgroundCondition condition) { }

        public BackgroundTaskRegistration Register() => BackgroundTaskRegistration.Add(Name, TaskEntryPoint, trigger ?? throw new InvalidOperationException("no trigger set"));
    }

    public interface IBackgroundTaskInstance
    {
        object TriggerDetails { get; }
        BackgroundTaskRegistration Task { get; }
        event BackgroundTaskCanceledEventHandler Canceled;
        BackgroundTaskDeferral GetDeferral();
    }

    public sealed class BackgroundTaskDeferral
    {
        private readonly Action complete;

        internal BackgroundTaskDeferral(Action complete) { this.complete = complete; }

        public void Complete() => complete();
    }

    /// <summary>The instance a task runs with; it is done when Run returns without a deferral, or when the deferral completes.</summary>
    public sealed class BackgroundTaskInstance : IBackgroundTaskInstance
    {
        private readonly TaskCompletionSource<bool> deferral = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);

        public BackgroundTaskInstance(object triggerDetails, BackgroundTaskRegistration registration = null) { TriggerDetails = triggerDetails; Task = registration; }

        public object TriggerDetails { get; }
        public BackgroundTaskRegistration Task { get; }
        public event BackgroundTaskCanceledEventHandler Canceled;
        internal bool Deferred { get; private set; }
        internal Task Deferral => deferral.Task;

        public BackgroundTaskDeferral GetDeferral()
        {
            Deferred = true;
            return new BackgroundTaskDeferral(() => deferral.TrySetResult(true));
        }

        public void Cancel(BackgroundTaskCancellationReason reason) => Canceled?.Invoke(this, reason);
    }

    /// <summary>The system's part when a registered task's trigger fires: the task is created from its entry point and run to its end.</summary>
    public static class BackgroundTaskRunner
    {
        public static async Task RunAsync(BackgroundTaskRegistration registration, object triggerDetails)
        {
            var task = Package.CreateTask(registration.TaskEntryPoint) ?? throw new InvalidOperationException("no class " + registration.TaskEntryPoint);
            var instance = new BackgroundTaskInstance(triggerDetails, registration);
            task.Run(instance);
            if (instance.Deferred)
                await instance.Deferral;
            registration.OnCompleted(Guid.NewGuid());
        }
    }
}
