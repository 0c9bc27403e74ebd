/*
 * Runs a device sync through AppServiceListner as a background task under a deferral, then waits
 * twenty seconds before completing it. A failure in the sync, or in starting the work, is logged
 * with its stack trace. It is then followed by an unawaited call to RegistrationOnAppStartUp,
 * which runs the same sync again.
 */
using System;



using System.Threading.Tasks;
using Windows.ApplicationModel.Background;
using Windows.Foundation;
using ETWComponentRT;

using Logger;




namespace FenneTor
{
    public sealed class Background30MinsTask : IBackgroundTask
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
                        await GetDeviceSync();
                        await Task.Delay(20000);
                        def.Complete();
                        Logs.WriteLine(PriorityEnum.High.GetHashCode(), "End of Background 30 mins task");
                    }
                    catch (Exception e)
                    {
                        // A failed sync is handled as a failed start is: logged, the device
                        // registered again, and the deferral completed.
                        Logs.WriteLine(PriorityEnum.High.GetHashCode(), e.StackTrace);
                        _ = new AppServiceListner().RegistrationOnAppStartUp();
                        def.Complete();
                    }
                });
            }
            catch (Exception e)
            {
                Logs.WriteLine(PriorityEnum.High.GetHashCode(), e.StackTrace);
                // No deferral is completed on this path, and the registration call starts without
                // being awaited.
                _ = new AppServiceListner().RegistrationOnAppStartUp();
            }
        }

        public IAsyncAction GetDeviceSync()
        {
            return new AppServiceListner().GetDeviceSync();
        }
    }

}
