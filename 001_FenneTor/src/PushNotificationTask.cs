/*
 * Runs as a background task when a raw push notification arrives, and starts the shared job
 * processing when the payload carries any text. Run takes a deferral first and completes it in
 * finally. This is needed because Run is async void and returns to the system at its first await;
 * without the deferral the task could end while ProcessJobs is still running. Errors are logged,
 * not rethrown.
 */
using Logger;
using System;
using System.Threading.Tasks;
using Windows.ApplicationModel.Background;
using Windows.Data.Xml.Dom;
using Windows.Networking.PushNotifications;

namespace FenneTor
{
    public sealed class PushNotificationTask : IBackgroundTask
    {
        private BackgroundTaskCancellationReason _cancelReason = BackgroundTaskCancellationReason.Abort;

        private IBackgroundTaskInstance backgroundTaskInstance;

        // Completion Method
        private void Task_Completed(BackgroundTaskRegistration sender, BackgroundTaskCompletedEventArgs args)
        {
            Logs.WriteLine(PriorityEnum.Info.GetHashCode(), "[PushNotificationTask Task Completed : ] \n" + sender.ToString());
        }

        /// <summary>
        /// This is triggered when OS shut down the resources for any reason. Logs the cancellation and keeps the reason.
        /// </summary>
        private void OnCanceled(IBackgroundTaskInstance sender, BackgroundTaskCancellationReason reason)
        {
            Logs.WriteLine(PriorityEnum.Error.GetHashCode(), "[Task cancelled in PushNotificationTask: ] \n" + sender.ToString());
            Logs.WriteLine(PriorityEnum.Error.GetHashCode(), sender.ToString());

            Logs.WriteLine(PriorityEnum.Error.GetHashCode(), "[Reason] " + reason.ToString());
            _cancelReason = reason;
        }

        private BackgroundTaskDeferral _deferral;

        public async void Run(IBackgroundTaskInstance taskInstance)
        {
            try
            {
                backgroundTaskInstance = taskInstance;
                _deferral = taskInstance.GetDeferral();
                // The cancel handler only logs and records the reason; it does not interrupt the
                // work in progress.
                taskInstance.Canceled += OnCanceled;

                // get Raw Notification message from Trigger details
                var details = (RawNotification)taskInstance.TriggerDetails;
                // The cast above expects push trigger details; any other type throws
                // InvalidCastException, which the general catch logs.
                var notificationContent = details.Content;

                // Load message into XML for processing
                var doc = new XmlDocument();
                // Content that is not well-formed XML makes LoadXml throw; the exception is logged
                // and no jobs run.
                doc.LoadXml(notificationContent);

                // Process each receied message
                if (!string.IsNullOrEmpty(doc.InnerText))
                {
                    // InnerText joins all text nodes, so "<m/>" is skipped while "<m>go</m>" runs
                    // the jobs. Attributes alone do not count.
                    await BackgroundTaskController.ProcessJobs();
                }
            }
            catch (TaskCanceledException ex)
            {
                Logs.WriteLine(PriorityEnum.Error.GetHashCode(), "[Task cancelled exception in PushNotificationTask.Run: ]\n" + ex.Message);
            }
            catch (Exception ex)
            {
                Logs.WriteLine(PriorityEnum.Error.GetHashCode(), "Exception in PushNotificationTask.Run ex: " + ex.Message);
            }
            finally
            {
                // Runs after success, failure or cancellation alike, telling the system the task
                // has finished.
                _deferral.Complete();
            }
        }
    }

}
