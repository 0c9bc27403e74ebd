/*
 * Runs as a background task: under a deferral it asks ETWLog to collect app crash data from ETW,
 * waits twenty seconds and completes the deferral. Errors in that work are logged by stack trace
 * and the deferral is still completed. Errors in taking the deferral or starting the work are only
 * logged.
 */
using System;

using System.Runtime.InteropServices.WindowsRuntime;

using System.Threading.Tasks;

using Windows.ApplicationModel.Background;
using Windows.Foundation;
using FenneTor.Util;
using Logger;
using Windows.Storage;

namespace FenneTor
{
    public sealed class Background60MinsTask : IBackgroundTask
    {

        public void Run(IBackgroundTaskInstance taskInstance)
        {
            try
            {
                var def = taskInstance.GetDeferral();

                _ = Task.Run(async () =>
                {
                    try
                    {
                        await AppCrashOccurence();
                        // The deferral stays open twenty seconds after crash collection returns,
                        // and the end line is logged only after completion.
                        await Task.Delay(20000);
                        def.Complete();
                        Logs.WriteLine(PriorityEnum.High.GetHashCode(), "End of Background 60 mins task");
                    }
                    catch (Exception ex)
                    {
                        // A failure in the work is logged and the deferral completed.
                        Logs.WriteLine(PriorityEnum.High.GetHashCode(), ex.StackTrace);
                        def.Complete();
                    }
                });
            }
            catch (Exception ex)
            {
                Logs.WriteLine(PriorityEnum.High.GetHashCode(), ex.StackTrace);
            }

        }

        public IAsyncAction AppCrashOccurence()
        {
            return AsyncInfo.Run(async (token) =>
            {
                await new ETWLog().AppCrashDataFromETW(true);
            });
        }


    }

}
