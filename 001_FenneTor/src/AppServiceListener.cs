using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using Windows.ApplicationModel.AppService;
using Windows.ApplicationModel.Background;
using Windows.Foundation.Collections;
using FenneTor;
using FenneTor.Database;
using FenneTor.Dto;
using FenneTor.Dto.EventStructure;
using FenneTor.Util;
using Windows.Storage;

namespace FenneTor
{
    /// <summary>
    /// Background task that serves app service requests from other apps. Each request message is
    /// returned as its response, with a "result" of "success" or "fail".
    /// </summary>
    public sealed class AppServiceListener : IBackgroundTask, IAppServiceListnerClass
    {
        private BackgroundTaskDeferral serviceDeferral;     //!< This is a Deffered, so that the service is not stopped by OS
        private AppServiceConnection connection;           //!< We communicate with the UI with an App Service connection
        /**
         * This function is called when the background task is created by OS.
         * The objective of this function is to do the following:
         * (1) Set up a deferral object so the OS knows when background task is busy and cant be killed.
         * (2) Set up a listener to listen to the tasks cancel event, this will help to release the deferral in case its not done while cleaning up
         * (3) Get the AppServiceRequestTriggerDetails connection
         * (4) Set up a listener to OnRequestReceived function, which listens to the requests sent over the app service connection
         * @param taskInstance: This is a handle to the process instance of this background task, this represents the instance in the perspecive of the OS and not DA.
         */
        public void Run(IBackgroundTaskInstance taskInstance)
        {
            // Run returns at once. This deferral keeps the task and its connection alive until the
            // OS cancels the task.
            serviceDeferral = taskInstance.GetDeferral();
            taskInstance.Canceled += OnTaskCanceled;
            var appService = taskInstance.TriggerDetails as AppServiceTriggerDetails;
            connection = appService.AppServiceConnection; // We communicate with the UI with an App Service connection
            connection.RequestReceived += OnRequestReceived;
        }

        private void OnTaskCanceled(IBackgroundTaskInstance sender, BackgroundTaskCancellationReason reason)
        {
            // The null check makes cancellation complete the deferral only once.
            if (serviceDeferral != null)
            {
                serviceDeferral.Complete();
                serviceDeferral = null;
            }
        }

        private async void OnRequestReceived(AppServiceConnection sender, AppServiceRequestReceivedEventArgs args)
        {
            // The handler is async void, so this per-request deferral keeps the request open
            // across the awaits. The finally block completes it on every path.
            var deferral = args.GetDeferral();
            try
            {
                Commons.ShowToastNotification(BuildQuality.Low, "Data Received from third party app");
                var key = args.Request.Message;
                // Preset to "fail", so a Register value other than "alltask" is answered with
                // fail.
                key["result"] = "fail";
                // A request without Register is treated as an event. EventName and the other
                // fields read without a ContainsKey check must be present, or the indexer throws
                // and the catch answers "fail". An event named CRASH_OCCURENCE_EVENT, in any
                // letter case, matches neither branch and gets no SendResponseAsync call.
                if (key.Keys.Contains("Register"))
                {
                    if (Convert.ToString((key["Register"])) == "alltask")
                    {
                        Logger.PriorityEnum logData = Logger.PriorityEnum.string_data;
                        Logger.Logs.WriteLine(logData.GetHashCode(), "DA App recieved request to register task");
                        AppSettingsManager obj = new AppSettingsManager();
                        DatabaseController databaseControllerObj = new DatabaseController();
                        
                        // The database flag is set right after the database check, before tasks
                        // are registered and the device is registered and synced. Every later
                        // request skips this block and reports success, even if one of these steps
                        // failed earlier.
                        if (!obj.IsDBInitDone())
                        {
                            await databaseControllerObj.DoesDbExist("Job.db");
                            obj.SetDBInitStatus(true);
                            //Register the Background Tasks
                            Commons.RegisterAllTask();

                            obj.SetDefaultLoggingStatus();
                            obj.SetDefaultSyncStatus();
                            //Register the device.
                            await RegistrationOnAppStartUp();

                            //Sync the device.
                            await GetDeviceSync();
                        }

                        obj = null;
                        key["result"] = "success";
                    }
                    // Send the result back to the third party app about the registration.
                    await args.Request.SendResponseAsync(key);
                }
                else if (Convert.ToString((key["EventName"])).ToUpper() != "CRASH_OCCURENCE_EVENT")
                {
                    //The request here is an event other than CRASH_OCCURENCE_EVENT sent by the third party app, 
                    //hence the event structure is mapped to DrateTec GeneralEvent.

                    EventDataRequestClass objeEventData = new EventDataRequestClass
                    {
                        eventData =
                            key.ContainsKey("EventData") && key["EventData"] != null ? Convert.ToString((key["EventData"])) : null,
                        appVersion =
                            key.ContainsKey("AppVersion") && key["AppVersion"] != null ? Convert.ToString((key["AppVersion"])) : null,
                        eventName = Convert.ToString((key["EventName"])),
                        timeStamp = Convert.ToString((key["TimeStamp"])),
                        swBuildVersion = Convert.ToString((key["SwBuildVersion"])),
                        packageName = Convert.ToString((key["PackageName"])),
                        pid = Convert.ToString((key["ProcessId"])),
                        eventType = Convert.ToString((key["EventType"])),
                        logFile = Convert.ToString((key["LogUrl"])),
                        message = Convert.ToString((key["Message"]))
                    };


                    // Convert.ToString turns a null value into an empty string, so the ToString
                    // calls here never see null. EventData and AppVersion are the only fields that
                    // can stay null.
                    GeneralEvent objGeneralEvent = new GeneralEvent(objeEventData.eventName.ToString(), objeEventData.eventData, objeEventData.timeStamp.ToString(), objeEventData.packageName.ToString(), objeEventData.pid, objeEventData.eventType, objeEventData.logFile, objeEventData.message, objeEventData.appVersion);
                    // Awaited before "success" is set, so a failure in LiveReport reaches the
                    // catch and the caller gets "fail".
                    await objGeneralEvent.LiveReport();
                    key["result"] = "success";

                    // Send the result back to the third party app about the event. 
                    await args.Request.SendResponseAsync(key);
                }
            }
            catch (Exception exception)
            {
                Logger.PriorityEnum priorityLevel = Logger.PriorityEnum.exception;
                Logger.Logs.WriteLine(priorityLevel.GetHashCode(), " Exception on AppServiceListener in  OnRequestReceived() " + exception.Message);
                // The third party app learns of the failure.
                _ = args.Request.SendResponseAsync(new ValueSet { { "result", "fail" } });
            }
            finally
            {
                deferral.Complete();
            }
        }

        /**
         * This function syncs the device in the background and logs the outcome.
         */
        public Windows.Foundation.IAsyncAction GetDeviceSync()
        {
            // Exposed as IAsyncAction rather than Task, the form Windows Runtime members use.
            return Task.Run(async () =>
            {
                OperationStatus objError = await BackgroundTaskController.SyncDevice();
                if (objError != null && objError.statusCode == OperationStatus.OK)
                {
                    Logger.Logs.WriteLine(Logger.PriorityEnum.important.GetHashCode(), "Sync success");
                }
                else
                {
                    // A null status logs only the prefix, because the null-conditional read yields
                    // no message.
                    Logger.Logs.WriteLine(Logger.PriorityEnum.exception.GetHashCode(), "[GetDeviceSync] " + objError?.message);
                }
            }).AsAsyncAction();
        }

        public Windows.Foundation.IAsyncAction RegistrationOnAppStartUp()
        {
            return Task.Run(async () =>
 {
     var objError = await new BackgroundTaskController().RegisterDevice();
     if (objError != null && objError.statusCode == OperationStatus.OK)
     {
         Logger.Logs.WriteLine(Logger.PriorityEnum.important.GetHashCode(), "Registration success");
     }
     else
     {
         Logger.Logs.WriteLine(Logger.PriorityEnum.exception.GetHashCode(), "[RegistrationOnAppStartUp] " + objError?.message);
     }
 }).AsAsyncAction();
        }

        /**
         * 
         * This function locates the log file named in the event data so that it can be uploaded.
         *
         **/

        public Windows.Foundation.IAsyncAction UploadThirdPartyFile(EventDataRequestClass objEventData)
        {
            return Task.Run(async () =>
            {
                try
                {
                    var obj = Logger.Logs.Instance();
                    Commons.ShowToastNotification(BuildQuality.Low, "Uploading third party file");

                    if (!string.IsNullOrEmpty(objEventData.logFile))
                    {
                        var length = objEventData.logFile.Length;
                        // The path is split at its last backslash. For "C:\logs\app.txt" (length
                        // 15) pos is 7, the folder is "C:\logs" and the file is "app.txt" (15 - 7
                        // - 1 = 7 characters). With no backslash pos is -1, Substring throws, and
                        // the general catch logs it.
                        var pos = objEventData.logFile.LastIndexOf("\\");

                        String folderPath = objEventData.logFile.Substring(0, pos);
                        String fileName = objEventData.logFile.Substring(pos + 1, length - pos - 1);

                        // If the folder or file is missing, the FileNotFoundException catch below
                        // logs it apart from other errors.
                        StorageFolder srcFolder = await StorageFolder.GetFolderFromPathAsync(folderPath);

                        StorageFile fileToUpload = await srcFolder.GetFileAsync(fileName);

                        List<StorageFile> filesToUploadList = new List<StorageFile>();
                        filesToUploadList.Add(fileToUpload);

                        EventDataRequestClass body = new EventDataRequestClass();


                        fileName = null;
                    }
                    else
                    {
                        Logger.Logs.WriteLine(Logger.PriorityEnum.exception.GetHashCode(), "File of the current context is not present in AppServiceListner.UploadThirdPartyFile");

                    }
                }
                catch (FileNotFoundException exc)
                {
                    Logger.Logs.WriteLine(Logger.PriorityEnum.exception.GetHashCode(), "FileNotFoundException AppServiceListner.UploadThirdPartyFile ex: " + exc.Message);

                }
                catch (Exception e)
                {
                    Logger.Logs.WriteLine(Logger.PriorityEnum.exception.GetHashCode(), "Exception in AppServiceListner.UploadThirdPartyFile ex: " + e.Message);
                }
            }).AsAsyncAction();
        }
    }
}
