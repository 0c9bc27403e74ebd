/*
 * Runs a periodic background job that, when syncing is turned on in app settings, starts three
 * jobs on the thread pool and blocks until they all finish: collecting network usage, an
 * OEM-native step, and a device sync. The OEM-native step alternates between runs through the
 * local setting "OemNativeForCabAndIniCall": one run pulls INI and CAB crash logs through
 * OEMServiceClient, the next reads third-party driver data. Extraction uses the stored
 * "LastCopyCrashLogTime" as its starting point and writes the current epoch seconds back
 * afterwards. If the task is cancelled before that write is reached, OnCanceled writes the time
 * instead, and _isExtractinPrgress tells the two paths apart.
 */
namespace FenneTor
{
    using FenneTor.Util;
    using OEMNativeServiceClientRuntime;
    using System;
    using Windows.ApplicationModel.Background;
    using Logger;
    using Windows.Storage;
    using System.Threading.Tasks;
    using Windows.Foundation;

    /// <summary>
    /// Registered as a background task; the system calls Run on each trigger, and OnCanceled and
    /// Task_Completed are wired up inside Run.
    /// </summary>
    public sealed class Background30MinsTask2 : IBackgroundTask, IBackground30MinsTaskClass
    {
        /// <summary>
        /// Written by OnCanceled with the reason the system gave.
        /// </summary>
        private BackgroundTaskCancellationReason _cancelReason;
        /// <summary>
        /// Taken first in Run and completed in its finally block, so it is completed on both the
        /// success and the exception paths.
        /// </summary>
        BackgroundTaskDeferral _deferral;
        IBackgroundTaskInstance _taskInstance;

        AppSettingsManager _settingManager = new AppSettingsManager();

        ApplicationDataContainer _localSettings = ApplicationData.Current.LocalSettings;

        /// <summary>
        /// Negative result codes from the OEM service extraction calls, shared by the INI and CAB
        /// switches. Because they are negative they never clash with the FDIERROR values 0 to 11,
        /// so both sets can sit in one switch.
        /// </summary>
        const int CrashLogFileErrorCode1 = -1;
        const int CrashLogFileErrorCode2 = -2;
        const int CrashLogFileErrorCode3 = -3;
        const int CrashLogFileErrorCode4 = -4;

        /// <summary>
        /// Set to true only after both extraction calls have returned, right before
        /// LastCopyCrashLogTime is written. OnCanceled reads it to decide whether to write the time
        /// itself. Nothing in the shown code sets it back to false.
        /// </summary>
        private Boolean _isExtractinPrgress = false;

        public void Run(IBackgroundTaskInstance taskInstance)
        {
            try
            {
                // The deferral is taken before any other work, so the task stays alive through the
                // blocking wait below.
                this._deferral = taskInstance.GetDeferral();
                this._taskInstance = taskInstance;
                // The handlers are attached before any work starts, so a cancellation that arrives
                // during the wait is seen.
                taskInstance.Canceled += new BackgroundTaskCanceledEventHandler(this.OnCanceled);
                taskInstance.Task.Completed += new BackgroundTaskCompletedEventHandler(this.Task_Completed);
                Logs.WriteLine(PriorityEnum.HighPriority.GetHashCode(), "Background30MinsTask Start........");
                Commons.ShowToastNotification(BuildQuality.High, this._taskInstance.Task.Name + " Running");

                // When sync is off, none of the three jobs run; the task only shows its toasts,
                // logs, and completes the deferral.
                if (_settingManager.GetSyncStatus())
                {
                    var networkUsageTask = Task.Run(async delegate
                    {
                        await NetworkUsageManager.GetAppNetworkInformation();
                    });


                    var oemNativeTask = Task.Run(async delegate
                    {
                        await OemNativeServiceCall();
                    });

                    var syncTask = Task.Run(async delegate
                    {
                        await GetDeviceSync();
                    });

                    // Blocks Run until all three jobs end. Exceptions from the jobs arrive here
                    // wrapped in an AggregateException, so they reach the general catch below and
                    // only its message is logged.
                    Task.WaitAll(networkUsageTask, oemNativeTask, syncTask);
                }
            }
            catch (System.Threading.Tasks.TaskCanceledException ex)
            {
                Logger.Logs.WriteLine(Logger.PriorityEnum.Exception.GetHashCode(), "[Task cancelled exception in Background30MinsTask]\n" + ex.Message);

            }
            catch (Exception ex)
            {
                Logs.WriteLine(PriorityEnum.Exception.GetHashCode(), "[exception in background task of Background30MinsTask]\n" + ex.Message);

            }
            finally
            {
                // Runs on every path, so the deferral is always completed, even after an
                // exception.
                Commons.ShowToastNotification(BuildQuality.Low, taskInstance.Task.Name + " Running..." + DateTime.Now);
                Logs.WriteLine(PriorityEnum.MediumPriority.GetHashCode(), "Background30MinsTask Deferral Complete......");
                this._deferral.Complete();
            }
        }

        /// <summary>
        /// Alternates its work on each run. If the setting is missing, it is read as an empty
        /// string, so extraction runs and the setting is stored as false. On the next run it reads
        /// as "False", so driver data is read and true is stored. The run after that extracts
        /// again. A value that is not "True" or "False" makes Convert.ToBoolean throw, which fails
        /// this job.
        /// </summary>
        private IAsyncAction OemNativeServiceCall()
        {
            return Task.Run(async () =>
            {
                string oemNativeCall = Convert.ToString(_localSettings.Values["OemNativeForCabAndIniCall"]);
                if (String.IsNullOrEmpty(oemNativeCall) || Convert.ToBoolean(oemNativeCall))
                {
                    // This call is synchronous and catches its own exceptions, so the flag below
                    // still flips after it.
                    GetOemNativeCabAndIni();
                    _localSettings.Values["OemNativeForCabAndIniCall"] = false;
                }
                else
                {
                    // If this throws, the flag stays false and the driver-data read is tried again
                    // on the next run.
                    await DriverDataReader.ReadThirdPartyDriverData();
                    _localSettings.Values["OemNativeForCabAndIniCall"] = true;
                }
            }).AsAsyncAction();
        }

        /// <summary>
        /// Runs only when INI extraction is enabled. It passes the last copy time to
        /// Getcopycrashlog and logs only the four negative codes. Any other result, including 0, is
        /// not logged. Exceptions are logged and swallowed, so the CAB extraction after it still
        /// runs.
        /// </summary>
        private void GetIniExtractResponse(OEMServiceClient oemServiceClient, Double _lastFileTime)
        {
            try
            {
                if (_settingManager.GetIniExtractionStatus())
                {
                    //extract Ini file
                    uint OemExtractFilescount = 0;
                    // The service fills OemExtractFilescount with a file count, which goes into
                    // the failure messages.
                    int extractIniResult = oemServiceClient.Getcopycrashlog(_lastFileTime, out OemExtractFilescount);

                    switch (extractIniResult)
                    {
                        case CrashLogFileErrorCode1:
                            Logs.WriteLine(PriorityEnum.LowPriority.GetHashCode(),
                                           "Number of files :" + OemExtractFilescount + "_Reason :  Failed on FindFirstFile() function with INVALID_HANDLE_VALUE : =>  " +
                                           extractIniResult);
                            break;
                        case CrashLogFileErrorCode2:
                            Logs.WriteLine(PriorityEnum.LowPriority.GetHashCode(),
                                           "Number of files :" + OemExtractFilescount + "_Reason : Failed on _wfopen_s()  &  read UTF-16LE encoded metadata file at first time. --in if block : =>" +
                                           extractIniResult);
                            break;
                        case CrashLogFileErrorCode3:
                            Logs.WriteLine(PriorityEnum.LowPriority.GetHashCode(),
                                           "Number of files :" + OemExtractFilescount + "_Reason : Failed on _wfopen_s() & read UTF-16LE encoded metadata file at second time & so on. --- in else block : =>" +
                                           extractIniResult);
                            break;
                        case CrashLogFileErrorCode4:
                            Logs.WriteLine(PriorityEnum.LowPriority.GetHashCode(),
                                          "Number of files :" + OemExtractFilescount + "_Reason : Failed to connect to service. : =>" +
                                          extractIniResult);
                            break;
                    }

                }
            }
            catch (Exception ex)
            {

                Logs.WriteLine(PriorityEnum.Exception.GetHashCode(), "Exception in GetIniExtractResponse ex : " + ex);
            }
        }

        /// <summary>
        /// Same pattern as GetIniExtractResponse, gated by the CAB extraction setting, but it also
        /// logs the FDIERROR codes. For example, a result of 4 logs "Corrupt cabinet". A result
        /// outside -4 to 11, such as 12 or -5, logs nothing.
        /// </summary>
        private void GetCabExtractResponse(OEMServiceClient oemServiceClient, Double _lastFileTime)
        {
            try
            {
                if (_settingManager.GetCabExtractionStatus())
                {
                    //extract cab file
                    uint OemExtractFilescount = 0;
                    int extractCabResult = oemServiceClient.ExtractingCABFiles(_lastFileTime, out OemExtractFilescount);
                    switch (extractCabResult)
                    {
                        case CrashLogFileErrorCode1:
                            Logs.WriteLine(PriorityEnum.LowPriority.GetHashCode(),
                                           "Number of files :" + OemExtractFilescount + "_Reason :  Failed on FindFirstFile() function with INVALID_HANDLE_VALUE : =>  " +
                                           extractCabResult);
                            break;
                        case CrashLogFileErrorCode2:
                            Logs.WriteLine(PriorityEnum.LowPriority.GetHashCode(),
                                           "Number of files :" + OemExtractFilescount + "_Reason : Failed on _wfopen_s()  &  read UTF-16LE encoded metadata file at first time. --in if block : =>" +
                                           extractCabResult);
                            break;
                        case CrashLogFileErrorCode3:
                            Logs.WriteLine(PriorityEnum.LowPriority.GetHashCode(),
                                           "Number of files :" + OemExtractFilescount + "_Reason : Failed on _wfopen_s() & read UTF-16LE encoded metadata file at second time & so on. --- in else block : =>" +
                                           extractCabResult);
                            break;
                        case CrashLogFileErrorCode4:
                            Logs.WriteLine(PriorityEnum.LowPriority.GetHashCode(),
                                          "Number of files :" + OemExtractFilescount + "_Reason : Failed to connect to service. : =>" +
                                          extractCabResult);
                            break;
                        case FDIERROR_NONE:
                            Logs.WriteLine(PriorityEnum.LowPriority.GetHashCode(),
                                           "Reason :  No error : =>  " +
                                           extractCabResult);
                            break;
                        case FDIERROR_CABINET_NOT_FOUND:
                            Logs.WriteLine(PriorityEnum.LowPriority.GetHashCode(),
                                           "Reason :  Cabinet not found : =>  " +
                                           extractCabResult);
                            break;

                        case FDIERROR_NOT_A_CABINET:
                            Logs.WriteLine(PriorityEnum.LowPriority.GetHashCode(),
                                           "Reason : Not a cabinet : =>  " +
                                           extractCabResult);
                            break;

                        case FDIERROR_UNKNOWN_CABINET_VERSION:
                            Logs.WriteLine(PriorityEnum.LowPriority.GetHashCode(),
                                           "Reason :  Unknown cabinet version : =>  " +
                                           extractCabResult);
                            break;

                        case FDIERROR_CORRUPT_CABINET:
                            Logs.WriteLine(PriorityEnum.LowPriority.GetHashCode(),
                                           "Reason :  Corrupt cabinet: =>  " +
                                           extractCabResult);
                            break;

                        case FDIERROR_ALLOC_FAIL:
                            Logs.WriteLine(PriorityEnum.LowPriority.GetHashCode(),
                                           "Reason :  Memory allocation failed : =>  " +
                                           extractCabResult);
                            break;

                        case FDIERROR_BAD_COMPR_TYPE:
                            Logs.WriteLine(PriorityEnum.LowPriority.GetHashCode(),
                                           "Reason : Unknown compression type : =>  " +
                                           extractCabResult);
                            break;

                        case FDIERROR_MDI_FAIL:
                            Logs.WriteLine(PriorityEnum.LowPriority.GetHashCode(),
                                           "Reason :  Failure decompressing data : =>  " +
                                           extractCabResult);
                            break;

                        case FDIERROR_TARGET_FILE:
                            Logs.WriteLine(PriorityEnum.LowPriority.GetHashCode(),
                                           "Reason :  Failure writing to target file : =>  " +
                                           extractCabResult);
                            break;

                        case FDIERROR_RESERVE_MISMATCH:
                            Logs.WriteLine(PriorityEnum.LowPriority.GetHashCode(),
                                           "Reason : Cabinets in set have different RESERVE sizes : =>  " +
                                           extractCabResult);
                            break;

                        case FDIERROR_WRONG_CABINET:
                            Logs.WriteLine(PriorityEnum.LowPriority.GetHashCode(),
                                           "Reason :  Cabinet returned on fdintNEXT_CABINET is incorrect : =>  " +
                                           extractCabResult);
                            break;
                        case FDIERROR_USER_ABORT:
                            Logs.WriteLine(PriorityEnum.LowPriority.GetHashCode(),
                                          "Reason : Application aborted : =>  " +
                                          extractCabResult);
                            break;
                    }
                }
            }
            catch (Exception ex)
            {

                Logs.WriteLine(PriorityEnum.Exception.GetHashCode(), "Exception in GetCabExtractResponse ex : " + ex);
            }
        }

        /// <summary>
        /// Used only by the switch in GetCabExtractResponse; each has its own message there.
        /// </summary>
        private const int FDIERROR_NONE = 0;
        private const int FDIERROR_CABINET_NOT_FOUND = 1;
        private const int FDIERROR_NOT_A_CABINET = 2;
        private const int FDIERROR_UNKNOWN_CABINET_VERSION = 3;
        private const int FDIERROR_CORRUPT_CABINET = 4;
        private const int FDIERROR_ALLOC_FAIL = 5;
        private const int FDIERROR_BAD_COMPR_TYPE = 6;
        private const int FDIERROR_MDI_FAIL = 7;
        private const int FDIERROR_TARGET_FILE = 8;
        private const int FDIERROR_RESERVE_MISMATCH = 9;
        private const int FDIERROR_WRONG_CABINET = 10;
        private const int FDIERROR_USER_ABORT = 11;

        /// <summary>
        /// Awaits the device sync and logs the outcome. A result that is null, or whose statusCode
        /// is not OK, is logged at exception priority. When the result is null, the ?. makes the
        /// message just the "[GetDeviceSync] " prefix.
        /// </summary>
        public Windows.Foundation.IAsyncAction GetDeviceSync()
        {
            return Task.Run(async () =>
            {
                OperationStatus dataSync = await BackgroundTaskController.SyncDevice();
                if (dataSync != null && dataSync.statusCode == OperationStatus.OK)
                {
                    Logs.WriteLine(PriorityEnum.LowPriority.GetHashCode(), "Sync success");
                }
                else
                {
                    Logs.WriteLine(PriorityEnum.Exception.GetHashCode(), "[GetDeviceSync] " + dataSync?.message);
                }

            }).AsAsyncAction();
        }

        /// <summary>
        /// Runs only when the OEM native setting is on. Both extractions share one client and the
        /// same start time. For example, a stored value of 5000 passes 5000 to both calls, and a
        /// missing key passes 0. After both calls return, the flag is set and the current epoch
        /// seconds are stored for the next run.
        /// </summary>
        internal void GetOemNativeCabAndIni()
        {
            if (_settingManager.GetOemNativeStatus())
            {
                try
                { //Create an instance of OEM Native Service
                    OEMServiceClient oemServiceClient = new OEMServiceClient();
                    Double _lastFileTime = 0;
                    if (!String.IsNullOrEmpty(Convert.ToString(_localSettings.Values["LastCopyCrashLogTime"])))
                    {
                        /* If LastCopyCrashLogTime key is found in Local Storage means task is triggered previously.
                         Extract the time difference between last task execution and present task trigger time. */
                        _lastFileTime = Convert.ToDouble(_localSettings.Values["LastCopyCrashLogTime"]);
                        // INI is extracted before CAB; each call swallows its own exceptions, so a
                        // failure in one does not stop the other.
                        GetIniExtractResponse(oemServiceClient, _lastFileTime);
                        GetCabExtractResponse(oemServiceClient, _lastFileTime);
                    }
                    else
                    {
                        /*if LastCopyCrashLogTime key not preasent means current task is first time triggered.
                        send 0 to both extraction calls. */
                        GetIniExtractResponse(oemServiceClient, 0);
                        // The literal 0 here is the same as the default of _lastFileTime above.
                        GetCabExtractResponse(oemServiceClient, 0);
                    }
                    //Changing the flag here beacuse if below flow not getting completed in 30 minutes then we are going to lost the time.
                    _isExtractinPrgress = true;
                    // Update the last extraction time in isoloate storage.
                    _localSettings.Values["LastCopyCrashLogTime"] = Commons.getCurrentEpochTotalSecond();
                }
                catch (Exception ex)
                {

                    // Only the message is logged. The flag and LastCopyCrashLogTime are left
                    // unchanged, so the next extraction starts again from the old time.
                    Logs.WriteLine(PriorityEnum.Exception.GetHashCode(), "Exception in  Background30MinsTask.OEMServiceClient ex: " + ex.Message);
                }
            }

        }


        /// <summary>
        /// Logs the registration's ToString when the system reports that the task has completed.
        /// </summary>
        private void Task_Completed(BackgroundTaskRegistration sender, BackgroundTaskCompletedEventArgs args)
        {
            Logs.WriteLine(PriorityEnum.LowPriority.GetHashCode(), "[Background30MinsTask Task Completed : ] \n" + sender.ToString());
        }

        /// <summary>
        /// Points to the same local settings store as _localSettings; only OnCanceled uses this
        /// field.
        /// </summary>
        private ApplicationDataContainer localSettings = Windows.Storage.ApplicationData.Current.LocalSettings;
        /// <summary>
        /// May be called while Run is still blocked in WaitAll. If the flag is still false, the
        /// current time is stored, so the next extraction starts from the moment of cancellation.
        /// The flag is also false on runs that read driver data or had sync turned off, so a
        /// cancellation in those runs moves the time forward too. The deferral is not completed
        /// here; Run's finally block does that.
        /// </summary>
        private void OnCanceled(IBackgroundTaskInstance sender, BackgroundTaskCancellationReason reason)
        {
            if (!_isExtractinPrgress)
            {
                // Uses the same epoch-seconds source as the normal update in
                // GetOemNativeCabAndIni, so both writes store the same kind of value.
                localSettings.Values["LastCopyCrashLogTime"] = Commons.getCurrentEpochTotalSecond();
                Logs.WriteLine(PriorityEnum.Exception.GetHashCode(), "UPDATED VALUE OF LastCopyCrashLogTime AFTER TASKCANCELLED: " + Convert.ToString(localSettings.Values["LastCopyCrashLogTime"]));
            }
            string str = "Background30MinsTask [Task cancelled in Background30MinsTask:] \n Sender : " + sender.ToString() + "\n Reason : " + reason.ToString();
            Logs.WriteLine(PriorityEnum.Exception.GetHashCode(), str);
            this._cancelReason = reason;
        }
    }
}
