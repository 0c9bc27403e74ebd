/*
 * Runs as a Windows background task that, on each trigger, fetches a backed-up log file through
 * Background24HrsTask2 and then reopens a push notification channel, holding a deferral until both
 * awaits end. It also offers a crash-report path, AppCrashOccurence, that runs separately from Run
 * and reads a log folder under the Pictures library. Crash .ini file names there are split into
 * parts, turned into a crash kind and message, and sent as events with their file path. Each .cab
 * file is sent as a full-dump event, other .ini files are deleted, and the extracted-cab folder is
 * emptied last. The crash-report methods run on the thread pool through Task.Run, are exposed as
 * WinRT async actions and operations, and leave errors to be logged by AppCrashOccurence.
 */
using FenneTor.Dto.EventStructure;
using FenneTor.Util;
using Logger;
using Logger.DAKnownFolderUtil;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Windows.ApplicationModel.Background;
using Windows.Storage;
using System.Threading.Tasks;
using Windows.Foundation;



namespace FenneTor
{
    /// <summary>
    /// Implements IBackgroundTask, so the system calls Run on each trigger; the crash-report
    /// members use none of the fields below.
    /// </summary>
    public sealed class Background60MinsTask2 : IBackgroundTask, IBackground60MinsTaskClass
    {
        /// <summary>
        /// Written by OnCanceled; nothing in Run reads it, so a cancel does not cut the awaited
        /// steps short.
        /// </summary>
        private BackgroundTaskCancellationReason _cancelReason;
        /// <summary>
        /// Keeps the task alive past Run's first await; the finally block in Run completes it once.
        /// </summary>
        private BackgroundTaskDeferral _deferral;
        private IBackgroundTaskInstance _taskInstance;

        /// <summary>
        /// IBackgroundTask.Run returns void, so the method cannot hand back a Task; the deferral is
        /// what tells the system that work is still going.
        /// </summary>
        public async void Run(IBackgroundTaskInstance taskInstance)
        {
            try
            {
                // The toast and the log come before GetDeferral, so an exception from them leaves
                // _deferral null and the finally block completes nothing.
                Commons.ShowToastNotification(BuildQuality.High, string.Concat(taskInstance.Task.Name, " Running"));
                Logs.WriteLine(Convert.ToInt32(PriorityEnum.Medium), "Background60MinsTask Start........");
                // Must be taken before the first await; without it Run returns to the system at
                // that await and the task may end while the backup is still running.
                _deferral = taskInstance.GetDeferral();
                _taskInstance = taskInstance;
                // The Canceled handler only logs and records the reason; the Completed handler
                // only logs.
                taskInstance.Canceled += this.OnCanceled;
                taskInstance.Task.Completed += Task_Completed;
                // The two steps run in order: the channel opens only after the backup finishes,
                // and an exception in the backup skips the channel.
                await new Background24HrsTask2().GetRecordBackUpLogFile();
               await new PushNotificationController().OpenChannel(false);
            }
            catch (TaskCanceledException taskEx)
            {
               Logs.WriteLine(Convert.ToInt32(PriorityEnum.High), "[Task cancelled exception in Background60MinsTask]" + "\n" + taskEx.Message);
            }
            catch (Exception e)
            {
                Logs.WriteLine(Convert.ToInt32(PriorityEnum.High), "[exception in background task of Background60MinsTask]" + "\n" + e.Message);
            }
            finally
            {
                // Reached on success, on a logged exception and after a cancel alike, so the
                // system can end the task; null means GetDeferral was never reached.
                if (_deferral is not null)
                {
                    Logs.WriteLine(Convert.ToInt32(PriorityEnum.Completed), "Background60MinsTask Deferral Complete......");
                    _deferral.Complete();
                }
            }
        }
        /// <summary>
        /// Raised on the registration when the task instance finishes; it only logs the
        /// registration object.
        /// </summary>
        void Task_Completed(BackgroundTaskRegistration sender, BackgroundTaskCompletedEventArgs args)
        {
            Logs.WriteLine(Convert.ToInt32(PriorityEnum.Critical), "[Background60MinsTask Task Completed : ] \n" + sender);
        }
        /// <summary>
        /// Sends the crash reports first and clears extracted cab files only afterward; because an
        /// exception from SendIniAndCabFile is caught here, a failure while sending skips the
        /// cleanup for this call.
        /// </summary>
        public IAsyncAction AppCrashOccurence() => Task.Run(async () =>
        {
            try
            {
                // A null Pictures library or a missing log subfolder ends the call with only a log
                // entry.
                var _daLogFolder = DAKnownFolders.PicturesLibrary;
                if (_daLogFolder is not null)
                {
                    var subFolder = await StorageFolderUtil2.GetStorageFolderAsync(_daLogFolder, LogFileConstant.DA_LOG_FOLDER_NAME);
                    if (subFolder is not null)
                    {
                        await SendIniAndCabFile(subFolder);

                        await DeleteExtractedCABFile(subFolder);
                    }
                    else
                    {
                        Logs.WriteLine(Convert.ToInt32(PriorityEnum.High), LogFileConstant.DA_LOG_FOLDER_NAME + " Folder not found in Background60MinsTask.AppCrashOccurence: ");
                    }
                }
                else
                {
                    Logs.WriteLine(Convert.ToInt32(PriorityEnum.High), "PicturesLibrary Folder not found in Background60MinsTask.AppCrashOccurence: ");
                }
            }
            catch (System.IO.FileNotFoundException ex)
            {
                Logs.WriteLine(Convert.ToInt32(PriorityEnum.High), "FileNotFoundException in DABackgroundTask.AppCrashOccurence: " + ex.Message);
            }
            catch (Exception ex)
            {
                Logs.WriteLine(Convert.ToInt32(PriorityEnum.High), "Exception in DABackgroundTask.AppCrashOccurence: " + ex.Message);
            }
        }).AsAsyncAction();

        #region Send Ini and Cab File
        /// <summary>
        /// Walks the files of the log subfolder once: crash .ini files are parsed and sent but left
        /// in place, other .ini files are deleted, .cab files are sent, and any other type is
        /// ignored.
        /// </summary>
        IAsyncAction SendIniAndCabFile(StorageFolder _daLogFolder) => Task.Run(async () =>
        {
            var logFolder = await StorageFolderUtil2.GetStorageFolderAsync(_daLogFolder, LogFileConstant.LOG_FOLDER_NAME);

            if (logFolder is not null)
            {
                var files = await logFolder.GetFilesAsync();

                if (files is not null && files.Count > 0)
                {
                    foreach (var file in files)
                    {
                        // FileType includes the leading dot, and Contains also matches longer
                        // extensions that begin with ".ini".
                        if (file.FileType.Contains(".ini"))
                        {
                            if (file.DisplayName.Contains("WindowsPhone8MoAppCrash") || file.DisplayName.Contains("WindowsPhone8Crash") || file.DisplayName.Contains("WindowsPhoneCrash"))
                            {
                                var filePath = file.Path;
                                Tuple<string, Dictionary<string, string>> _tupleDetails = GetAppCrashFileInformation(file.DisplayName);

                                // Each send is awaited before the next file, so events go out one
                                // at a time; an exception here stops the loop and rises to
                                // AppCrashOccurence.
                                await SendEventDataRequest(_tupleDetails, filePath);
                            }
                            else
                            {
                                await file.DeleteAsync();
                            }
                        }
                        else if (file.FileType.Contains(".cab"))
                        {
                            var filePath = file.Path;
                            await SendCABEvent(filePath);
                        }
                    }
                }
                else
                {
                    Logs.WriteLine(Convert.ToInt32(PriorityEnum.High), "No ini files found");
                }
            }
            else
            {
                Logs.WriteLine(Convert.ToInt32(PriorityEnum.High), LogFileConstant.LOG_FOLDER_NAME + " Folder not found in Background60MinsTask.AppCrashOccurence: ");
            }
        }).AsAsyncAction();

        #endregion

        #region Delete Extracted CAB File

        /// <summary>
        /// Deletes the extracted-cab folder with its contents and creates it again empty, so the
        /// folder still exists afterward; an empty folder is left untouched.
        /// </summary>
        IAsyncAction DeleteExtractedCABFile(StorageFolder _daLogFolder) => Task.Run(async () =>
        {
            var folder = await StorageFolderUtil2.GetStorageFolderAsync(_daLogFolder, LogFileConstant.EXTRACTED_CAB_FOLDER_NAME);

            if (folder is not null)
            {
                var files = await folder.GetFilesAsync();

                if (files is not null && files.Count > 0)
                {
                    await folder.DeleteAsync();

                    await StorageFolderUtil2.CreateFolder(_daLogFolder, LogFileConstant.EXTRACTED_CAB_FOLDER_NAME);
                }
                else
                {
                    Logs.WriteLine(Convert.ToInt32(PriorityEnum.High), "No ini files found");
                }
            }
            else
            {
                Logs.WriteLine(Convert.ToInt32(PriorityEnum.High), LogFileConstant.LOG_FOLDER_NAME + " Folder not found in Background60MinsTask.DeleteExtractedCABFile: ");
            }
        }).AsAsyncAction();
        #endregion

        #region Send Cab File Event
        /// <summary>
        /// Sends one .cab path as a FULL_DUMP CabOccurenceEvent; errors are logged here and not
        /// rethrown, so one failing cab does not stop the loop in SendIniAndCabFile.
        /// </summary>
        IAsyncOperation<bool> SendCABEvent(string _logFileUrl) => Task.Run(async () =>
        {
            bool isSuccess = false;
            try
            {
                if (string.IsNullOrEmpty(_logFileUrl) == false)
                {
                    await new CabOccurenceEvent("FULL_DUMP_CAB", "CAB-DEBUG-LOGS", _logFileUrl, CrashDumpKind.FULL_DUMP).SendEvent();
                }
                else
                {
                    Logs.WriteLine(Convert.ToInt32(PriorityEnum.High), "CRASH_DEBUG_INFO_EVENT with the particular LogFile ->" + _logFileUrl + " was not present");
                }
            }
            catch (Exception e)
            {
                Logs.WriteLine(Convert.ToInt32(PriorityEnum.High), "Exception in DABackgroundTask.SendCABEvent: " + e.Message);
            }
            return isSuccess;
        }).AsAsyncOperation<bool>();
        #endregion

        #region GetApp Crash File info

        /// <summary>
        /// Turns a crash file name into the crash kind (Item1) and a dictionary holding an "
        /// AppName: " entry and an "AppMessage" text. The name is split on underscores with empty
        /// parts dropped, so "A__B" yields two parts.
        /// </summary>
        private Tuple<string, Dictionary<string, string>> GetAppCrashFileInformation(string _fileName)
        {
            #region LocalVariableDeclaration
            string[] _fileArray = null;

            string[] myarray = _fileName.Split("_".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);

            var dicEventList = new Dictionary<string, string>();
            string appName = string.Empty;

            StringBuilder builder = new();
            #endregion

            // More than four parts are used as they are, kernel or system names keep their layout,
            // and other names pass through IncludeApplicationType, which adds "APPLICATION" only
            // to three or four parts.
            if (myarray is not null && myarray.Count() > 4)
            {
                _fileArray = myarray;
            }
            else if (_fileName.ToUpper().Contains(CrashDumpKind.KERNEL.ToString()) || _fileName.ToUpper().Contains(CrashDumpKind.SYSTEM.ToString()))
            {
                _fileArray = myarray;
            }
            else
            {
                _fileArray = IncludeApplicationType(myarray);
            }

            if (_fileArray.Count() > 0)
            {
                for (int i = 0; i < _fileArray.Length; i++)
                {
                    // Example "WindowsPhoneCrash_MyApp_1234": three parts become
                    // WindowsPhoneCrash, APPLICATION, MyApp, 1234; part 0 becomes the Event Type
                    // line, part 1 becomes Item1, part 2 the AppName entry and part 3 the Report
                    // Creation Time line.
                    switch (i)
                    {
                        case 0:
                            builder.Append($" Event Type: ");
                            builder.Append(_fileArray[i]);
                            builder.AppendLine();
                            break;
                        // Part 1 is not written into the message; it becomes Item1, which
                        // SendEventDataRequest reads as the crash kind.
                        case 1:
                            {
                                appName = _fileArray[i];
                            }
                            break;
                        case 2:
                            {
                                // With exactly five parts the layout shifts: part 2 is written as
                                // P8, part 3 is the app name and part 4 the creation time, so
                                // A_APPLICATION_X_MyApp_T gives P8 X, AppName MyApp, time T.
                                if (_fileArray.Length == 5)
                                {
                                    builder.Append($" P8: ");
                                    builder.Append(_fileArray[i]);
                                    builder.AppendLine();
                                    break;
                                }
                                // An AppName entry appears only when there are at least three
                                // parts. SendEventDataRequest looks this entry up with
                                // FirstOrDefault.
                                dicEventList.Add(" AppName: ", _fileArray[i]);
                            }
                            break;
                        case 3:
                            {
                                if (_fileArray.Length == 5)
                                {
                                    dicEventList.Add(" AppName: ", _fileArray[i]);
                                    break;
                                }
                                builder.Append($" Report Creation Time: ");
                                builder.Append(_fileArray[i]);
                                builder.AppendLine();
                            }
                            break;
                        case 4:
                            builder.Append($" Report Creation Time: ");
                            builder.Append(_fileArray[i]);
                            builder.AppendLine();
                            break;
                        // Parts past the fifth are left out of the message.
                        default:
                            break;
                    }
                }
            }
            // The device ID line is added whatever the parts, so the message is never empty.
            builder.Append($" DeviceID: ");
            builder.Append(new Dto.DeviceDetails().GetDeviceId());
            builder.AppendLine();

            // Each "~" in the whole text, the device ID included, is removed; every branch above
            // adds " AppName: " at most once and "AppMessage" is added once, so Add meets no
            // duplicate key.
            dicEventList.Add("AppMessage", Convert.ToString(builder).Replace("~", ""));

            return new Tuple<string, Dictionary<string, string>>(appName, dicEventList);
        }




        ///<sumary>
        /// Include Application Type in Array
        ///</sumary>
        private string[] IncludeApplicationType(string[] _fileArray)
        {
            // For three or four parts the array grows by one, elements from position 1 move one
            // slot right and "APPLICATION" fills position 1, so ["X","App","T"] becomes
            // ["X","APPLICATION","App","T"]; other lengths and null come back unchanged.
            if (_fileArray is not null)
            {
                switch (_fileArray.Count())
                {
                    case 3:
                        {
                            // Array.Resize puts a new array in the local, so the caller sees the
                            // insert only through the return value.
                            Array.Resize(ref _fileArray, _fileArray.Length + 1);
                            _fileArray[3] = _fileArray[2];
                            _fileArray[2] = _fileArray[1];
                            _fileArray[1] = "APPLICATION";
                        }
                        break;
                    case 4:
                        Array.Resize(ref _fileArray, _fileArray.Length + 1);
                        _fileArray[4] = _fileArray[3];
                        _fileArray[3] = _fileArray[2];
                        _fileArray[2] = _fileArray[1];
                        _fileArray[1] = "APPLICATION";
                        break;
                }
            }
            return _fileArray;
        }
        #endregion

        #region Send Crash Event
        /// <summary>
        /// Picks the crash kind from Item1 and sends one CrashOccurenceEvent with the app name, the
        /// message and the file path.
        /// </summary>
        IAsyncOperation<bool> SendEventDataRequest(Tuple<string, Dictionary<string, string>> _tupleDetails, string logFileUrl) => Task.Run(async () =>
        {
            var eventType = _tupleDetails.Item1;
            var eventDetailDic = _tupleDetails.Item2;
            bool isSuccess = false;

            // GetAppCrashFileInformation always adds "AppMessage", so for its output this check
            // passes and First below finds an entry; keys are matched by lowercase substring, so "
            // AppName: " matches "appname".
            if (eventDetailDic is not null && eventDetailDic.Count > 0)
            {
                Dto.Event.EventInterface newEvent = null;

                // A name of one or two parts has no " AppName: " entry; its event goes with an
                // empty app name.
                var appName = eventDetailDic.Where(itemKey => itemKey.Key.ToLower().Contains("appname")).Select(itemValue => itemValue.Value).FirstOrDefault() ?? string.Empty;
                var appMessage = eventDetailDic.Where(itemKey => itemKey.Key.ToLower().Contains("appmessage")).Select(itemValue => itemValue.Value).First();

                // Substrings are tested in order APPLICATION, KERNEL, then anything else as
                // SYSTEM; an empty Item1, from a one-part name, lands in SYSTEM.
                if (eventType.ToUpper().Contains(Convert.ToString(CrashDumpKind.APPLICATION)))
                {
                    // Send Application Event
                    newEvent = new CrashOccurenceEvent(appName, appMessage, logFileUrl, CrashDumpKind.APPLICATION);

                }
                else if (eventType.ToUpper().Contains(Convert.ToString(CrashDumpKind.KERNEL)))
                {
                    // Send Kernel Event
                    newEvent = new CrashOccurenceEvent(appName, appMessage, logFileUrl, CrashDumpKind.KERNEL);

                }
                else
                {
                    // Send System Event
                    newEvent = new CrashOccurenceEvent(appName, appMessage, logFileUrl, CrashDumpKind.SYSTEM);
                }

                // Send Event
                await newEvent.SendEvent();
            }
            return isSuccess;
        }).AsAsyncOperation<bool>();

        #endregion

        #region CancelTask
        /// <summary>
        /// Called by the system when the task must stop; it logs and stores the reason but leaves
        /// completing the deferral to the finally block in Run.
        /// </summary>
        void OnCanceled(IBackgroundTaskInstance sender, BackgroundTaskCancellationReason reason)
        {
            Logs.WriteLine(Convert.ToInt32(PriorityEnum.High), "Background60MinsTask [Task cancelled] \n" + sender);
            Logs.WriteLine(Convert.ToInt32(PriorityEnum.High), sender.ToString());
            Logs.WriteLine(Convert.ToInt32(PriorityEnum.High), "Background60MinsTask [Reason] " + reason);
            _cancelReason = reason;
        }
        #endregion
    }

}
