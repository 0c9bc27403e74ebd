/*
 * Runs as a Windows background task that records heartbeat events, but only while data sync is
 * turned on. Run seeds default values in local settings, hooks cancellation and takes a deferral.
 * It then starts the async HandleHeartbeatEvents without awaiting it. That method completes the
 * deferral on every path it takes. Across runs, the IsSendEvent value in local settings alternates
 * the work between sending recorded events and checking for app crashes. OnCanceled reads the same
 * value and can set a "flush" marker.
 */
using FenneTor.Util;
using Logger;
using System;
using System.Threading.Tasks;
using Windows.ApplicationModel.Background;
using Windows.Foundation;

namespace FenneTor
{
    public sealed class HeartbeatBackgroundTask : IBackgroundTask
    {
        /// <summary>
        /// Starts as Abort and is overwritten by OnCanceled with the reason the system gives.
        /// </summary>
        BackgroundTaskCancellationReason _cancelReason = BackgroundTaskCancellationReason.Abort;
        BackgroundTaskDeferral _deferral;
        IBackgroundTaskInstance _taskInstance;

        Windows.Storage.ApplicationDataContainer _localSettings = Windows.Storage.ApplicationData.Current.LocalSettings;

        void IBackgroundTask.Run(IBackgroundTaskInstance taskInstance)
        {
            Commons.ShowToastNotification(BuildQuality.High, $"{taskInstance.Task.Name} Running");
            // Convert.ToString turns a missing setting into an empty string, so "count" and
            // "FileCreateDate" are each seeded with 0 only on first use.
            string _DAcountValue = Convert.ToString(_localSettings.Values["count"]);
            string _DAFileCreateDate = Convert.ToString(_localSettings.Values["FileCreateDate"]);

            if (string.IsNullOrEmpty(_DAcountValue))
                _localSettings.Values["count"] = 0;

            if (string.IsNullOrEmpty(_DAFileCreateDate))
                _localSettings.Values["FileCreateDate"] = 0;

            Logs.WriteLine(PriorityEnum.Medium.GetHashCode(), " DABackgroundTask.Run()"
                + $"Background {taskInstance.Task.Name} Running..." + DateTime.Now);

            taskInstance.Canceled += new BackgroundTaskCanceledEventHandler(OnCanceled);

            try
            {
                // The deferral keeps the task alive after Run returns. It must be taken before the
                // async work starts, and HandleHeartbeatEvents is responsible for completing it.
                _deferral = taskInstance.GetDeferral();

                _taskInstance = taskInstance;
                // Exceptions thrown after the first await inside this call are caught and logged
                // there, and the deferral completed.
                HandleHeartbeatEvents();

            }
            catch (TaskCanceledException e)
            {
                Logs.WriteLine(PriorityEnum.High.GetHashCode(), "[Task cancelled exception]\n" + e);
            }
            catch (Exception e)
            {
                Logs.WriteLine(PriorityEnum.High.GetHashCode(), "[exception in background task]\n" + e);
            }
        }

        /// <summary>
        /// Because this is async void, Run cannot catch its exceptions after the first await, so it
        /// completes the deferral both on success and in its own catch. Trace with no IsSendEvent
        /// stored: events are sent and "False" is stored. The next run sees "False", checks crashes
        /// and stores "True". The run after that sends events again.
        /// </summary>
        private async void HandleHeartbeatEvents()
        {
            // Record the Heartbeat events only if data sync is enabled
            try
            {
                var _settingMngr = new AppSettingsManager();
                bool _toggle = _settingMngr.GetSyncStatus();
                if (_toggle)
                {
                    BackgroundTaskController.NormaliseScreenOntime();
                    string _IsSendEvent = Convert.ToString(_localSettings.Values["IsSendEvent"]);
                    if (!string.IsNullOrEmpty(_IsSendEvent))
                    {
                        if (Convert.ToBoolean(_IsSendEvent))
                        {
                            await SendDAEvents();
                            // Convert.ToString(false) stores "False". Convert.ToBoolean reads that
                            // back without regard to case.
                            _localSettings.Values["IsSendEvent"] = Convert.ToString(false);
                        }
                        else
                        { 
                              await new Background60MinsTask2().AppCrashOccurence();
                              _localSettings.Values["IsSendEvent"] = Convert.ToString(true);
                        }
                    }
                    else
                    {
                        await SendDAEvents();
                        _localSettings.Values["IsSendEvent"] = Convert.ToString(false);
                    } 
                }
                else
                {
                    Commons.ShowToastNotification(BuildQuality.Low, "DA Disabled");
                }

                _deferral.Complete();
            }
            catch (Exception e)
            {
                Logs.WriteLine(PriorityEnum.High.GetHashCode(), "[exception in background task]\n" + e);
                _deferral.Complete();
            }
        }

        #region SendEvents
        /// <summary>
        /// Moves RecordEvents onto the thread pool and exposes it as an IAsyncAction so it can be
        /// awaited above.
        /// </summary>
        private IAsyncAction SendDAEvents()
        {
            return Task.Run(async () =>
            {
                await BackgroundTaskController.RecordEvents();
            }).AsAsyncAction();
        }
        #endregion    

        private void OnCanceled(IBackgroundTaskInstance sender, BackgroundTaskCancellationReason reason)   
        {
            // The value is "True" only when the current or next run is a sending run. In that
            // case, cancellation leaves "flush" set to "true" in local settings.
            if (!string.IsNullOrEmpty(Convert.ToString(_localSettings.Values["IsSendEvent"])))
            {
                if (Convert.ToBoolean(_localSettings.Values["IsSendEvent"]))
                {
                    _localSettings.Values["flush"] = "true";
                }
            }
            Logs.WriteLine(PriorityEnum.High.GetHashCode(), "[Task cancelled] \n" + sender.ToString());
            Logs.WriteLine(PriorityEnum.High.GetHashCode(), sender.ToString());
            Logs.WriteLine(PriorityEnum.High.GetHashCode(), "[Reason] " + reason.ToString());
            _cancelReason = reason;
        }
    }
}
