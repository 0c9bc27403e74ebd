using System;
using Windows.Storage;
using ETWComponentRT;
using System.IO;
using System.Threading.Tasks;
using FenneTor.Dto;
using FenneTor.Dto.EventStructure;
using FenneTor.Dto.Event;
using FenneTor.Util;

using Windows.Foundation;

using System.Runtime.InteropServices;

namespace FenneTor.Etw
{
    [global::Windows.Foundation.Metadata.Threading(global::Windows.Foundation.Metadata.ThreadingModel.Both)]
    [global::Windows.Foundation.Metadata.MarshalingBehavior(global::Windows.Foundation.Metadata.MarshalingType.Agile)]
    [global::Windows.Foundation.Metadata.Static(typeof(IBugReportManagerStatic), 16777216U)]
    [global::Windows.Foundation.Metadata.Activatable(16777216U)]
    [global::Windows.Foundation.Metadata.Version(16777216U)]
    internal sealed class BugReportManager : IBugReportManagerClass
    {
        private static PowerManagementEWTLogs sPowerManagementEWTLogs;
        private static AppPerformanceETWLogs sAppPerformanceETWLogs;
        private static CellulerEWTLogs sCellulerETWLogs;
        private static int flag;
        /// <summary>
        /// Try catch function to execute ETWLog component for performance logging data and storing .etl file in localstate folder.
        /// Enabling task component such as Power,Network and Applications.
        /// </summary>
        /// <param string="choice">
        /// This param contains data regarding which class object instance to be initialize.
        /// </param>
        public static void startTracing(string choice)
        {
            // The flag is reset on every call and set to 1 only when choice contains "0".
            // ReportTracing reads it to decide whether a zipped log is uploaded.
            flag = 0;
            if (!string.IsNullOrEmpty(choice))
            {
                // The choice digits are tested independently with Contains, so "123" starts all
                // three sessions. A "4" or "0" in the same string stops the running sessions and
                // clears the fields.
                if (choice.Contains("1"))
                {
                    sPowerManagementEWTLogs = new PowerManagementEWTLogs();
                    sPowerManagementEWTLogs.GenerateLogs();
                }
                if (choice.Contains("2"))
                {
                    sCellulerETWLogs = new CellulerEWTLogs();
                    sCellulerETWLogs.GenerateLogs();
                }
                if (choice.Contains("3"))
                {
                    sAppPerformanceETWLogs = new AppPerformanceETWLogs();
                    sAppPerformanceETWLogs.GenerateLogs();
                }
                if (choice.Contains("4"))
                {
                    sPowerManagementEWTLogs?.StopETWtracing();
                    sAppPerformanceETWLogs?.StopETWtracing();
                    sCellulerETWLogs?.StopETWtracing();
                    sPowerManagementEWTLogs = null;
                    sAppPerformanceETWLogs = null;
                    sCellulerETWLogs = null;
                }
                if (choice.Contains("0"))
                {
                    flag = 1;
                    sPowerManagementEWTLogs?.StopETWtracing();
                    sAppPerformanceETWLogs?.StopETWtracing();
                    sCellulerETWLogs?.StopETWtracing();
                    sPowerManagementEWTLogs = null;
                    sAppPerformanceETWLogs = null;
                    sCellulerETWLogs = null;
                }
            }
        }

        public static IAsyncOperation<double> GetFreeSpace()
        {
            return Task.Run<double>(async () =>
            {
                Dto.DeviceDetails _dataStorage = new Dto.DeviceDetails();
                ulong freeSpace = await _dataStorage.GetInternalStorageFree();
                // Integer division by 1048576 (2^20) turns bytes into whole mebibytes before the
                // widening to double, so any fractional part is lost; 5,500,000 bytes gives 5, not
                // 5.245.
                return freeSpace / 1048576;

            }).AsAsyncOperation<double>();
        }
        /// <summary>
        /// To disable all running ETW tracing sessions and copy their logs to a device folder.
        /// The folder path is stored in the local settings.
        /// </summary>
        public static IAsyncAction stopTracing(string message, string eventData)
        {
            return Task.Run(async () =>
            {
                try
                {
                    StorageFolder storageFolder = ApplicationData.Current.LocalFolder;
                    var data = ApplicationData.Current.LocalSettings;
                    StorageFolder DeviceFolder;
                    // Appending the epoch time gives a new folder per stop, unless two stops land
                    // in the same time unit, where OpenIfExists reuses the folder.
                    DeviceFolder = await storageFolder.CreateFolderAsync(AppConstants.ETW_LOG_FILE_FOLDER + "_" + Commons.getCurrentEpochTime(), CreationCollisionOption.OpenIfExists);

                    StorageFolder dumpTestFolder = DeviceFolder;

                    if (sAppPerformanceETWLogs != null)
                    {
                        // StopETWtracing returns a name resolved against LocalFolder, not an
                        // absolute path, because GetFileAsync is called on storageFolder.
                        string pathToFileInAppCache = (sAppPerformanceETWLogs.StopETWtracing());  // App performance ETW tracing

                        if (!string.IsNullOrEmpty(pathToFileInAppCache))
                        {
                            StorageFile sampleFile = await storageFolder.GetFileAsync(pathToFileInAppCache);
                            await sampleFile.CopyAsync(dumpTestFolder);		// Copy App performance .etl file to Device folder
                        }
                        // The field is nulled even if the copy was skipped, so a later stopTracing
                        // never stops the same session twice. An exception from the copy skips
                        // this line, the later sessions and the saved path.
                        sAppPerformanceETWLogs = null;
                    }
                    if (sPowerManagementEWTLogs != null)
                    {
                        string pathToFileInAppCache = (sPowerManagementEWTLogs.StopETWtracing());  // Power ETW tracing

                        if (!string.IsNullOrEmpty(pathToFileInAppCache))
                        {
                            StorageFile sampleFile = await storageFolder.GetFileAsync(pathToFileInAppCache);
                            await sampleFile.CopyAsync(dumpTestFolder);		// Copy Power .etl file to Device folder
                        }
                        sPowerManagementEWTLogs = null;
                    }
                    if (sCellulerETWLogs != null)
                    {
                        string pathToFileInAppCache = (sCellulerETWLogs.StopETWtracing());  // Network ETW tracing

                        if (!string.IsNullOrEmpty(pathToFileInAppCache))
                        {
                            StorageFile sampleFile = await storageFolder.GetFileAsync(pathToFileInAppCache);
                            await sampleFile.CopyAsync(dumpTestFolder);		// Copy Cellualer .etl file to Device folder
                        }
                        sCellulerETWLogs = null;
                    }

                    // The folder path is stored under "path" so that a later ReportTracing can
                    // find and zip it. It is overwritten on every successful stop.
                    data.Values["path"] = Convert.ToString(dumpTestFolder.Path);
                    data = null;
                    storageFolder = null;
                    dumpTestFolder = null;
                }
                catch (Exception err)
                {
                    Logger.Logs.WriteLine(Logger.PriorityEnum.Low.GetHashCode(), "Exception in stopTracing" + err);
                }
            }).AsAsyncAction();
        }

        /// <summary>
        /// To upload the buildreport to remote webserver on a user issue.
        /// </summary>
        /// <param string="message">
        /// Message to upload to remote server.
        /// </param>
        /// <param string="eventData">
        /// Event Json to upload to remote server.
        /// </param>
        public static IAsyncOperation<bool> ReportTracing(string message, string eventData, bool val, string tag)
        {
            return Task.Run(async () =>
            {
                bool flag = false;
                var datas = ApplicationData.Current.LocalSettings;
                // A missing "path" entry converts to an empty string, which falls through to the
                // final branch and returns false.
                string path = Convert.ToString(datas.Values["path"]);

                Dto.Event.EventInterface _BugEvent = null;



                // With val false and the no-logs tag, no branch for that tag matches, and the call
                // goes on to the zip branch if a path is stored.
                if (val && string.Equals(tag, AppConstants.ATTACH_NO_LOGS))
                {
                    _BugEvent = new Dto.EventStructure.GeneralEvent(AppConstants.BUG_REPORT_EVENT, eventData, Commons.getCurrentEpochTime().ToString(), null, null, null, null, message, null);
                    await _BugEvent.SendEvent();
                }
                else if(string.Equals(tag, AppConstants.ATTACH_DEFAULT)){
                    // The default tag sends a crash event that refers to the stored folder path
                    // without zipping or deleting it.
                    _BugEvent = new Dto.EventStructure.CrashOccurenceEvent(String.Empty, message, path, CrashDumpKind.APPLICATION);
                    await _BugEvent.SendEvent();
                    flag = true;
                }
                else if (!String.IsNullOrEmpty(path))
                {
                    try{

                        StorageFolder trace_log_folder = await StorageFolder.GetFolderFromPathAsync(path);
                        double _freespace = await GetFreeSpace();
                      
                        // The event is sent only when the free mebibytes exceed the UI minimum.
                        // Otherwise the user is asked to free space, and the folder is kept for a
                        // later report.
                        if (_freespace > UiConstants.UI_FREE_MINIMUM_SPACE_REQUIRED)
                        {
                            
                            string loggingZipFileURL = await Commons.CreateZipFolder(trace_log_folder, false);
                            _BugEvent = new Dto.EventStructure.ETWLogEvent(loggingZipFileURL, message, eventData );
                            // This reads the static field that startTracing sets, not the local
                            // flag declared in this lambda. A choice containing "0" suppresses the
                            // upload, yet the folder is still deleted and true is returned.
                            if(BugReportManager.flag == 0){
                            await _BugEvent.SendEvent();
                        }
                        }
                        else
                        {
                            Commons.FreeSomeSpace();
                            return false;
                        }

                        // The trace folder is deleted once its zip has been made.
                        await trace_log_folder.DeleteAsync();
                        flag = true;
                        trace_log_folder = null;
                    }
                    catch (Exception e){
                        flag = false;
                        Logger.Logs.WriteLine(Logger.PriorityEnum.Low.GetHashCode(), "Exception in ReportTracing" + e);
                    }

                }
                else
                {
                    flag = false;
                }
                return flag;
            }).AsAsyncOperation<bool>();

        }

        //Method to send the event to the Cloud.
        public static IAsyncOperation<bool> SendEventDataRequest(string _appName, string _appmessage, string logFileUrl, CrashDumpKind _crashEventType)
        {
            return Task.Run(async () =>
            {
                bool result = false;
                try
                {
                    Dto.Event.EventInterface _crashEvent = null;

                    switch (_crashEventType)
                    {
                        case CrashDumpKind.APPLICATION:
                            _crashEvent = new Dto.EventStructure.CrashOccurenceEvent(_appName, _appmessage, logFileUrl, CrashDumpKind.APPLICATION);
                            result=true;
                            break;
                        case CrashDumpKind.SYSTEM:
                            _crashEvent = new Dto.EventStructure.CrashOccurenceEvent(_appName, _appmessage, logFileUrl, CrashDumpKind.SYSTEM);
                            result = true;
                            break;
                        case CrashDumpKind.KERNEL:
                            _crashEvent = new Dto.EventStructure.CrashOccurenceEvent(_appName, _appmessage, logFileUrl, CrashDumpKind.KERNEL);
                            result = true;
                            break;
                    }
                    // For an enum value not in the switch, _crashEvent stays null and this call
                    // throws; the catch logs it and returns false.
                    await _crashEvent.SendEvent();
                }
                catch (Exception ex)
                {
                    result = false;
                    Logger.Logs.WriteLine(Logger.PriorityEnum.Low.GetHashCode(), "Exception in SendEventDataRequest" + ex);
                }
                return result;
            }).AsAsyncOperation<bool>();
        }
    }
}
