using System;
using System.Threading.Tasks;
using Windows.Storage;
using Logger;
using System.Runtime.InteropServices;
using FenneTor.Database;
using FenneTor.Dto.EventStructure;
using FenneTor.Http;
using FenneTor.Util;
using Task = System.Threading.Tasks.Task;

namespace FenneTor
{
    public sealed class BackgroundTaskController
    {
        /// <summary>
        /// Shared by every RecordEvents call in this process to stop overlapping record runs.
        /// </summary>
        private static bool isUploadOngoing = false;
        private static readonly object recordLock = new object();

        /// <summary>
        /// Check if there are jobs and send events to server.
        /// </summary>
        public static Windows.Foundation.IAsyncAction ProcessJobs()
        {
            // Each entry point wraps its work in Task.Run so Windows Runtime callers receive an
            // IAsyncAction or IAsyncOperation.
            return Task.Run(async () =>
            {
                var jobUtil = new JobUtil();
                await jobUtil.GetProcessJobs();
            }).AsAsyncAction();
        }

        /// <summary>
        /// Get build ratings
        /// </summary>
        public static Windows.Foundation.IAsyncAction GetBuildRatings()
        {
            return Task.Run(async () =>
            {
                var eventUploadManager = new EventUploadManager();
                await eventUploadManager.GetBuildRatings();
            }).AsAsyncAction();

        }

        /// <summary>
        /// Clean the database, poke the server and record the device events
        /// </summary>
        public static Windows.Foundation.IAsyncAction RecordEvents()
        {
            return Task.Run(async () =>
            {
                // The flag is checked and set under one lock, so of two calls that come together
                // one runs; a second call does not wait and simply returns.
                bool isFirst;
                lock (recordLock)
                {
                    isFirst = !isUploadOngoing;
                    isUploadOngoing = true;
                }
                if (isFirst)
                {
                    try
                    {
                        var eventUploadManager = new EventUploadManager();
                        // The order runs cleanup before the server poke and event recording.
                        await eventUploadManager.CleanDatabase();
                        await eventUploadManager.PokeAll();
                        await new BootTimeEvent().RecordEvent();
                        await new BatteryConsumptionEvent().RecordEvent();
                        await new RAMUsageEvent().RecordEvent();
                        await new CPUUsageEvent().RecordEvent();
                        eventUploadManager = null;
                    }
                    finally
                    {
                        // Reset also when a step throws, so later calls are not blocked.
                        isUploadOngoing = false;
                    }
                }
                else
                    Logs.WriteLine(PriorityEnum.Info.GetHashCode(), "Upload operation invoked multiple times. But current upload process in ongoing. Will block this call");
            }).AsAsyncAction();
        }

        /// <summary>
        /// Registering device
        /// </summary>
        public Windows.Foundation.IAsyncOperation<OperationStatus> RegisterDevice()
        {
            return Task.Run(async () =>
            {
                // A server address given in Pictures\DA_settings.txt takes effect before registering.
                await Commons.ChangeDAServerURL();
                var response = await new EventUploadManager().RegisterDeviceAsync();
                // A null response counts as failure and is still returned to the caller, so
                // callers must check for null.
                if (response != null && response.statusCode == OperationStatus.OK)
                    Logs.WriteLine(PriorityEnum.Info.GetHashCode(), "Registration success");
                else
                    Logs.WriteLine(PriorityEnum.Verbose.GetHashCode(), "[RegisterDevice] " + response?.message);
                return response;
            }).AsAsyncOperation();
        }

        /// <summary>
        /// Getting device sync
        /// </summary>
        public static Windows.Foundation.IAsyncOperation<OperationStatus> SyncDevice()
        {
            return Task.Run(async () =>
            {
                var response = await new EventUploadManager().SyncDeviceAsync();
                if (response != null && response.statusCode == OperationStatus.OK)
                    Logs.WriteLine(PriorityEnum.Info.GetHashCode(), "Sync success");
                else
                    Logs.WriteLine(PriorityEnum.Verbose.GetHashCode(), "[GetDeviceSync] " + response?.message);
                return response;
            }).AsAsyncOperation();
        }

        /// <summary>
        /// Server call to sync
        /// </summary>
        public static Windows.Foundation.IAsyncAction Poke()
        {
            return Task.Run(async () =>
            {
                await new EventUploadManager().PokeAll();
            }).AsAsyncAction();
        }

        /// <summary>
        /// Poke the server with log events
        /// </summary>
        public static Windows.Foundation.IAsyncAction PokeLogEvents()
        {
            return Task.Run(async () =>
            {
                await new EventUploadManager().Poke(2);
            }).AsAsyncAction();
        }


        /// <summary>
        /// Get a random build rating from the database
        /// </summary>
        public static Windows.Foundation.IAsyncOperation<object> GetBuildRatingsData()
        {
            return Task.Run<object>(async () =>
            {
                var ratingModel = await new DatabaseController().GetBuildRatingList();
                // The selection of the rating is left to Commons.GetRandomRating, including the
                // empty-list case.
                return (Commons.GetRandomRating(ratingModel));
            }).AsAsyncOperation();
        }

        /// <summary>
        /// Send a rate build event
        /// </summary>
        /// <param name="EventData"></param>
        /// <param name="message_RateBuild"></param>
        /// <param name="_rateBuildFolderPath"></param>
        public static Windows.Foundation.IAsyncAction RecordRateBuildEvent([In] object EventData, [In] string message_RateBuild, [In] string _rateBuildFolderPath)
        {
            return Task.Run(async () =>
            {
                // The direct cast throws if EventData is not a string; null and empty strings send
                // nothing.
                var eventDataString = (string)EventData;
                if (!string.IsNullOrEmpty(eventDataString))
                {
                    var _rateEvent = new RateBuildEvent(eventDataString, message_RateBuild, _rateBuildFolderPath);
                    await _rateEvent.SendEvent();
                }
            }).AsAsyncAction();
        }


        /// <summary>
        /// Reset the stored screen-on time when it is older than the system uptime
        /// </summary>
        public static void NormaliseScreenOntime()
        {
            // The return value is discarded; only its side effects matter here.
            PowerStateChangeTask.GetDeviceLiveDuration();
            var localSettings = ApplicationData.Current.LocalSettings;
            // The setting is stored as a double array; index 0 holds the screen-on epoch time, and
            // 0 means no pending screen-on.
            var screeonoffevent = (double[])localSettings.Values[AppConstants.SCREEN_ON_OFF_EVENT];
            // A screen-on time whose age exceeds Environment.TickCount64 (milliseconds since boot)
            // predates the current boot, so it is cleared. Example: now 1,000,000, stored 400,000,
            // uptime 500,000 gives 600,000 > 500,000, so the entry resets.
            if (screeonoffevent != null && screeonoffevent[0] > 0 && Commons.getCurrentEpochTime() - screeonoffevent[0] > Environment.TickCount64)
            {
                var message = "Screen on normalising, " + screeonoffevent[0];
                Commons.ShowToastNotification(BuildQuality.Low, message);
                screeonoffevent[0] = 0;
                // The modified array is written back because only assigning Values persists the
                // change.
                localSettings.Values[AppConstants.SCREEN_ON_OFF_EVENT] = screeonoffevent;
            }
        }
    }
}
