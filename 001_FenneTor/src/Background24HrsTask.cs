/*
 * Runs as a background task and either regenerates the PC test debug log or records device-off and
 * battery lifetime figures. Run holds a deferral and works on the thread pool. When
 * GetCopiedLogFile reports the 24-hour log as copied, it runs the PC test controller and writes
 * the current debug output to a temp file. If that write succeeds, it marks the log copied and
 * ends early. Otherwise it stores an "offTime-lifetime" string, waits twenty seconds and completes
 * the deferral.
 */
using System;

using System.Runtime.InteropServices.WindowsRuntime;

using System.Threading.Tasks;

using DB.Database_Operation_Layer;
using DB.DAL.Events;
using IXVEVO.DeviceAgent.Win10.UserInterface.Data_Operation_Layer;
using FenneTor.Communication_Operation_Layer;
using FenneTor.Device_Operation_Layer;
using FenneTor.Error_Handling;
using FenneTor.Util;
using ETWComponentRT;

using Newtonsoft.Json;

using SharedStorageUtility;

using Windows.ApplicationModel.Background;
using Windows.Foundation;
using Windows.Storage;
using FenneTor.Dto.EventStructure;
using DeviceAgent.Win10.HardwareInfoRetrival;
using Logger;

namespace FenneTor
{
    public sealed class Background24HrsTask : IBackgroundTask
    {
        public static IAsyncOperation<bool> GetCopiedLogFile()
        {
            return AsyncInfo.Run(async (token) =>
            {
                return await new PCTestControllerDataAccessLayer().GetCopiedLogFile("24_hour_copied_log.txt");
            });
        }

        public void Run(IBackgroundTaskInstance taskInstance)
        {
            try
            {
                var def = taskInstance.GetDeferral();

                _ = Task.Run(async () =>
                {
                    try
                    {
                        bool isRCAlreadyExecuted = await GetCopiedLogFile();
                        if (isRCAlreadyExecuted == true)
                        {
                            bool didtrytick = await new PCTestControllerDataAccessLayer().PCTestController();
                            Logs.WriteLine(PriorityEnum.High.GetHashCode(), "Recreate 24hr log because PC test controller was successful");
                            string fileContent = Debugger.LogFileOuput();
                            // If the temp file write fails, control falls through to the off-time
                            // branch below.
                            if (await FilePathHelper.createTempFiles(AppConstants.PC_TEST_DEBUG_LOG, fileContent))
                            {
                                await new HPSharedDataOperationLayer().SetCopiedLogFile("24_hour_copied_log.txt");
                                def.Complete();
                                return;  // skip the below stuff because we just overwrote it
                            }
                        }
                        await GetDeviceOffTimeStatus();
                        await Task.Delay(20000);
                        def.Complete();
                        Logs.WriteLine(PriorityEnum.High.GetHashCode(), "End of Background 24 hrs task");
                    }
                    catch (Exception e)
                    {
                        // A failure in the work is logged and the deferral completed.
                        DA_Exception.Log(e, "Background24HrsTask Run");
                        def.Complete();
                    }
                });
            }
            catch (Exception e)
            {
                // This catch sees only failures in GetDeferral or Task.Run itself. Exceptions in
                // the work are handled by the inner catch, which also completes the deferral.
                DA_Exception.Log(e, "Background24HrsTask Run");
            }
        }

        /// <summary>
        /// Joins off time and battery lifetime with a hyphen, e.g. 3600 and 12.5 give "3600-12.5",
        /// using the current culture's number format. The method awaits nothing.
        /// </summary>
        private async Task GetDeviceOffTimeStatus()
        {
            double offTime = PowerStateChangeStatus.GetDeviceOffTime();
            double lifetime = PowerStateChangeStatus.GetBatteryLifeTime();
            string BatteryValue = string.Format("{0}-{1}", offTime, lifetime);
            SettingManager _objectSettingManager = new SettingManager();
            _objectSettingManager.SetBatteryLifeTimeStatus(Convert.ToString(BatteryValue));
        }


    }
}
