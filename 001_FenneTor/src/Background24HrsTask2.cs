/*
 * Runs as a Windows background task that fetches build ratings and then resets a stored rating
 * index to zero. It shows toast notifications when it starts and when it finishes. A deferral is
 * taken at the start and completed in the finally block, so the system keeps the task alive until
 * the awaited work ends. This holds whether that work succeeds, is cancelled or throws. The cancel
 * and completion handlers only log, and the cancel handler also keeps the cancel reason in a
 * field. Separate helpers wrap log-file work as WinRT async results: one makes a backup log
 * stamped with the current epoch time and records an event for it, the other copies the log and
 * sends an event for the copy.
 */
using FenneTor.Dto.EventStructure;
using FenneTor.Util;
using Logger;
using System;
using System.Runtime.InteropServices.WindowsRuntime;
using System.Threading.Tasks;
using Windows.ApplicationModel.Background;
using Windows.Foundation;
using Windows.Storage;


namespace FenneTor {
    public sealed class Background24HrsTask2 : IBackgroundTask
    {
       

        public async void Run(IBackgroundTaskInstance taskInstance)
        {
            
            PriorityEnum priority = PriorityEnum.P3;
            Logs.WriteLine(priority.GetHashCode(), "Background24HrsTask Start........");
            Commons.ShowToastNotification(BuildQuality.High, taskInstance.Task.Name + " Running");
               // Taken before the first await, because an async void Run hands control back to the
               // system at that await. Without an outstanding deferral the task could be treated
               // as finished while the ratings call is still running.
               _deferral = taskInstance.GetDeferral();        

               this._taskInstance = taskInstance;
               
                taskInstance.Canceled += new BackgroundTaskCanceledEventHandler(OnCanceled);
            
                 taskInstance.Task.Completed += Task_Completed;             
                

                try
                {
                    await BackgroundTaskController.GetBuildRatings();
                    ApplicationDataContainer localProps = Windows.Storage.ApplicationData.Current.LocalSettings;
                    // Reached only when GetBuildRatings completes without an exception, so after a
                    // failure or cancellation the stored index keeps its previous value.
                    localProps.Values[AppConstants.RATING_INDEX_KEY] = 0;
                }
                catch (TaskCanceledException tce)
                {
                    priority = PriorityEnum.P1;
                     Logs.WriteLine(priority.GetHashCode(), "[Task cancelled exception in Background24HrsTask]\n" + tce.Message);
                }
                catch (Exception ex)
                {
                    priority = PriorityEnum.P1;
                     Logs.WriteLine(priority.GetHashCode(), "[exception in background task of Background24HrsTask]\n" + ex.Message);
                }
                finally
                {
                Commons.ShowToastNotification(BuildQuality.Low, taskInstance.Task.Name + " Running..." + System.DateTime.Now);
                priority = PriorityEnum.P4;
                Logs.WriteLine(priority.GetHashCode(), "Background24HrsTask Deferral Complete......");
                // Sits in finally so the deferral is released on every path through the try.
                // Anything placed after this call may run after the system considers the task
                // done.
                _deferral.Complete();
                }

            
        }

      /// <summary>
      /// Records an event only when CreateBackUpLogFile returns a non-null, non-empty path;
      /// otherwise the action completes without logging anything.
      /// </summary>
      internal IAsyncAction GetRecordBackUpLogFile()
      {            
         return Task.Run(async () =>
         {
            string backUpfilepath = await CreateBackUpLogFile();
            if (!string.IsNullOrEmpty(backUpfilepath))
            {
               bool IsBackupFileRecorded = await RecordBackUpLogFile(backUpfilepath);
               Logs.WriteLine(PriorityEnum.P2.GetHashCode(), "IsBackup File Recorded sussessfully: " + IsBackupFileRecorded.ToString());
            }             
         }).AsAsyncAction();
      }

      /// <summary>
      /// Yields true only if both copying the log and sending its event finish without throwing.
      /// Any exception is swallowed and reported as false.
      /// </summary>
      public static IAsyncOperation<bool> GetCopiedLogFile()
      {
         return Task.Run(async () =>
         {
          bool result = false;
            try
            {
                // GET DA Copied Log File                   
                string LogCopyPath = await Logs.Instance().GetCopiedLogFile();

            // RECORD Event for Log Copy
            DALogEvent recordcopiedLogEvt = new DALogEvent(LogCopyPath, null, null);

            await recordcopiedLogEvt.SendEvent();

            return true;
            }
            catch
            {
                return result;
            }
            
         }).AsAsyncOperation();
      }

      /// <summary>
      /// Uses the same pattern as GetCopiedLogFile but calls RecordEvent instead of SendEvent, and
      /// reports false on any exception.
      /// </summary>
      private IAsyncOperation<bool> RecordBackUpLogFile(string _backUpFilePath)
      {
         return Task.Run(async () =>
         {
            bool result = false;
            try
            {
               // RECORD Event for BACKUP LOGS
               DALogEvent recordbackupEvt = new DALogEvent(_backUpFilePath, null, null);

               await recordbackupEvt.RecordEvent();        
               return true;
            }
            catch
            {
               return result;
            }
         }).AsAsyncOperation();
      }

      private IAsyncOperation<string> CreateBackUpLogFile()
      {
         return Task.Run(async () =>
         {
            // The current epoch time is passed to CreateBackupFile as the timestamp for the backup
            // file.
            var uploadFileRemoveTimeStamp = FenneTor.Util.Commons.getCurrentEpochTime();

            // GET BACKUP LOG FILE PATH

            return await Logs.Instance().CreateBackupFile(uploadFileRemoveTimeStamp);

         }).AsAsyncOperation();
      }

        private BackgroundTaskCancellationReason _cancelReason;
        private BackgroundTaskDeferral _deferral;
        private IBackgroundTaskInstance _taskInstance;

       
        private void Task_Completed(BackgroundTaskRegistration sender, BackgroundTaskCompletedEventArgs args)
        {
            Logs.WriteLine(PriorityEnum.P2.GetHashCode(), "[Background24Hrs Task Completed : ] \n" + sender.ToString());
            
        }

        private void OnCanceled(IBackgroundTaskInstance sender, BackgroundTaskCancellationReason reason)
        {
             Logs.WriteLine(PriorityEnum.P1.GetHashCode(), "Background24MinsTask [Task cancelled in Background24HrsTask: ] \n" + sender.ToString());
             Logs.WriteLine(PriorityEnum.P1.GetHashCode(), sender.ToString());
             Logs.WriteLine(PriorityEnum.P1.GetHashCode(), "Background24MinsTask [Reason] " + reason.ToString());
            // Kept after logging so the reason outlives this handler call.
            _cancelReason = reason;
            
        }
    }
}
