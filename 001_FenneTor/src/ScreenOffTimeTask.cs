/*
 * Closes the screen-on interval stored in local settings when this background task runs. Run takes
 * a deferral and calls UpdateScreenOFFTime, which reads the two-element double array under
 * AppConstants.SCREEN_ON_OFF_EVENT. Index 0 holds the epoch stamp that UserPresentTask writes, and
 * index 1 holds a running total. The method adds the time since the stamp to the total, clears the
 * stamp and saves the array. The deferral is completed afterwards, whether or not the update
 * threw.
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
    public sealed class ScreenOffTimeTask : IBackgroundTask
    {
        /// <summary>
        /// Only OnCanceled changes this; it keeps Abort unless a cancellation arrives.
        /// </summary>
        private BackgroundTaskCancellationReason _cancelReason = BackgroundTaskCancellationReason.Abort;
        private BackgroundTaskDeferral _deferral = null;
        private IBackgroundTaskInstance _taskInstance = null;

        void IBackgroundTask.Run(IBackgroundTaskInstance taskInstance)
        {
            Logs.WriteLine(PriorityEnum.Log.GetHashCode(), "**Background " + taskInstance.Task.Name + " Starting**" + DateTime.Now);
            BackgroundTaskController.NormaliseScreenOntime();
            // Register for task cancellation event
            taskInstance.Canceled += new BackgroundTaskCanceledEventHandler(OnCanceled);

            // This must come before UpdateScreenOFFTime, because that method completes the
            // deferral; in the other order _deferral.Complete() would run on null.
            _deferral=taskInstance.GetDeferral();
            // save instance
            _taskInstance = taskInstance;
            UpdateScreenOFFTime();
         
        }
        private void UpdateScreenOFFTime()
        {
            try
            {
                ApplicationDataContainer localSettings = Windows.Storage.ApplicationData.Current.LocalSettings;
                //all values(ScreenONTime, ScreenOFFTime) 
                double[] screenEvents = (double[])localSettings.Values[AppConstants.SCREEN_ON_OFF_EVENT];

                // A missing array, or one of any other length, is left as it is, and only the
                // deferral is completed.
                if (screenEvents != null && screenEvents.Length == 2)
                {
                    Logs.WriteLine(PriorityEnum.Log.GetHashCode(), "[UserAway] Current epoch time: " + Commons.getCurrentEpochTime() + "  ScreenONTime(localsettings)  " + screenEvents[0] + "  ScreenTime(localsettings)" + screenEvents[1]);
                    //if screenONTime has some valid value then calculate else initialize ScreenOFFTime with its previous value only.
                    double presentDayScreenOFFTime = ((screenEvents[0] > 0) ? (Commons.getCurrentEpochTime() - screenEvents[0]) : (0));
                    // Example: stamp 1000, now 1300.46 and total 50 give 350.46, rounded to 350.5.
                    // A zero stamp adds nothing, so a second run with no new stamp leaves the
                    // total unchanged.
                    screenEvents[1] = Math.Round(screenEvents[1] + presentDayScreenOFFTime, 1);
                    // Clearing the stamp marks the interval as closed until UserPresentTask writes
                    // a new one.
                    screenEvents[0] = 0;
                    Logs.WriteLine(PriorityEnum.Log.GetHashCode(), "[UserAway] ScreenONTime  " + screenEvents[0] + "  ScreenTime  " + screenEvents[1]);
                    // Saved under the same key that UserPresentTask reads and writes.
                    localSettings.Values[AppConstants.SCREEN_ON_OFF_EVENT] = screenEvents;
                }
            }
            catch (Exception ex)
            {
                Logs.WriteLine(PriorityEnum.Error.GetHashCode(), "UpdateScreenOFFTime() Exception: " + ex.Message);
            }
            // This is outside the try, so it runs after both success and a logged exception.
            _deferral.Complete();
        }

        private void OnCanceled(IBackgroundTaskInstance sender, BackgroundTaskCancellationReason reason)
        {
            _cancelReason = reason;
        }
    }
}
