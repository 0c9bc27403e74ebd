/*
 * Records that the screen has come on and reports usage when this background task runs. Run takes
 * a deferral, then starts UpdateScreenOnTime and ExtractionCAB. UpdateScreenOnTime writes the
 * current epoch time into index 0 of the SCREEN_ON_OFF_EVENT array, where ScreenOffTimeTask later
 * folds it into the total at index 1. It then sends the usage and boot-time events and completes
 * the deferral. Near startup, ExtractionCAB also asks Background30MinsTask2 to fetch the native
 * cab and ini files.
 */
using System;
using Windows.ApplicationModel.Background;
using FenneTor.Util;
using Windows.Storage;
using Logger;
using System.Threading.Tasks;
using FenneTor.Dto.EventStructure;

namespace FenneTor
{
    public sealed class UserPresentTask : IBackgroundTask
    {
        private BackgroundTaskCancellationReason _cancelReason = BackgroundTaskCancellationReason.Abort;
        private BackgroundTaskDeferral _deferral = null;
        private IBackgroundTaskInstance _taskInstance = null;

        void IBackgroundTask.Run(IBackgroundTaskInstance taskInstance)
        {
            Logs.WriteLine(PriorityEnum.Log.GetHashCode(), "**Background " + taskInstance.Task.Name + " Starting**" + DateTime.Now);
            BackgroundTaskController.NormaliseScreenOntime();
            // Register for task cancellation event
            taskInstance.Canceled += new BackgroundTaskCanceledEventHandler(OnCanceled);

            // Taken before UpdateScreenOnTime starts, because that method completes it after its
            // awaits.
            _deferral = taskInstance.GetDeferral();
            // save the instanc
            _taskInstance = taskInstance;
            // This is async void, so it runs synchronously up to its first await, and the settings
            // write happens before ExtractionCAB starts. The event sends may overlap with the
            // extraction.
            UpdateScreenOnTime();
            ExtractionCAB();
        }

        internal void ExtractionCAB()
        {
            try
            {
                // Environment.TickCount64 is milliseconds since boot, so the extraction only runs
                // during the first few minutes after startup.
                if (Environment.TickCount64 <= AppConstants.FIVE_MINTUES)
                {
                    // Exceptions here are logged and swallowed, so they do not affect completion
                    // of the deferral.
                    new Background30MinsTask2().GetOemNativeCabAndIni();
                }
            }
            catch (Exception ex)
            {
                Logs.WriteLine(PriorityEnum.Error.GetHashCode(), "Exception in UserPresentTask.ExtractionCAB() ex : " + ex);
            }
        }

        private async void UpdateScreenOnTime()
        {
            try
            {
                ApplicationDataContainer localSettings = Windows.Storage.ApplicationData.Current.LocalSettings;

                //all screenEvents 
                double[] screenEvents = (double[])localSettings.Values[AppConstants.SCREEN_ON_OFF_EVENT];
                if (screenEvents == null)
                {
                    // Both entries start at zero, so the running total at index 1 begins empty.
                    screenEvents = new double[2];
                    Logs.WriteLine(PriorityEnum.Log.GetHashCode(), "[UserPresent] ScreenONTime variables not found. Initializing.");
                }
                else
                {
                    Logs.WriteLine(PriorityEnum.Log.GetHashCode(), "[UserPresent] ScreenONTime(localSettings): " + screenEvents[0] + "  ScreenTime " + screenEvents[1]);
                }
                // This overwrites any earlier stamp, so an interval that was never closed by
                // ScreenOffTimeTask is dropped rather than counted.
                screenEvents[0] = Math.Round(Commons.getCurrentEpochTime(), 1);
                Logs.WriteLine(PriorityEnum.Log.GetHashCode(), "[UserPresent] ScreenONTime: " + screenEvents[0] + "  ScreenTime " + screenEvents[1]);
                // Saved under the key that ScreenOffTimeTask reads.
                localSettings.Values[AppConstants.SCREEN_ON_OFF_EVENT] = screenEvents;

                //fire the device usage event (publish/subscribe) DEVICE_ON
                await new ComponentUsageEvent().SendEvent();

                //fire boot time event
                await new BootTimeEvent().SendEvent();
            }
            catch (Exception ex)
            {
                Logs.WriteLine(PriorityEnum.Error.GetHashCode(), "Exception in UpdateScreenOnTime() " + ex.Message);
            }
            // Runs after both events have been sent, or after a logged exception, which ends the
            // background task.
            _deferral.Complete();
        }

        private void OnCanceled(IBackgroundTaskInstance sender, BackgroundTaskCancellationReason reason)
        {
            _cancelReason = reason;
        }

    }
}
