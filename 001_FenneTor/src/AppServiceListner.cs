/*
 * Runs a device sync as a background task and keeps the task alive while the sync runs. Run takes
 * a deferral and starts the work on the thread pool. It completes the deferral twenty seconds
 * after RegistrationOnAppStartUp returns. That method only logs and awaits GetDeviceSync, which
 * calls BGTaskController.SyncDevice; both return IAsyncAction so Windows Runtime callers can await
 * them.
 */
using FenneTor.Util;
using System;

using System.Runtime.InteropServices.WindowsRuntime;
using System.Threading.Tasks;
using Windows.ApplicationModel.Background;
using Windows.ApplicationModel.Core;
using Windows.Foundation;

namespace FenneTor
{
    public sealed class AppServiceListner : IBackgroundTask
    {

        public void Run(IBackgroundTaskInstance taskInstance)
        {
            var def = taskInstance.GetDeferral();

            _ = Task.Run(async () =>
            {
                await RegistrationOnAppStartUp();                 
                await Task.Delay(20000);
                def.Complete();
            });            
        }

        public IAsyncAction GetDeviceSync()
        {
            return AsyncInfo.Run(async (token) =>
            {
                var operationStatus = await BGTaskController.SyncDevice();

                // Any status other than Success is only logged; nothing is retried here.
                if (operationStatus != OperationStatus.Success)
                {
                    DebugLog.Debug("AppServiceListner GetDeviceSync called, registration status failure");
                }
            });
        }

        public IAsyncAction RegistrationOnAppStartUp()
        {
            return AsyncInfo.Run(async (token) =>
            {
                DebugLog.Debug("In RegistrationOnAppStartUp ");
                await GetDeviceSync();
            });
        }
    }
}
