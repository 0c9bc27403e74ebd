/*
 * Measures how long the app runs and reports that time as shared events. It keeps two
 * local-settings keys: "appStartTime" holds the epoch time of the last launch or checkpoint, and
 * "totalAppSessionTime" holds the unreported running total. RegisterLaunchEvent records a launch
 * event and starts the clock. RecordAppSessionTime adds the time since the clock started to the
 * total and restarts the clock. GetAppSessionTime takes the total and zeroes it. SendAppUsage runs
 * those last two steps in order and records the result as a usage event.
 */
using Logger;
using SharedWindowsRuntimeComponent;
using System;
using System.Threading.Tasks;
using Windows.ApplicationModel;
using Windows.Storage;
using Windows.System.Profile;
using Windows.Foundation;

namespace SharedWindowsRuntimeComponent
{    
    public sealed class AppUsageTracker : IAppUsageClass
    {
        /// <summary>
        /// The start time is stored only after the launch event has been recorded, so a failed
        /// recording leaves the clock unset.
        /// </summary>
        public static async void RegisterLaunchEvent()
        {
            SharedDataModel sharedDataModel = new SharedDataModel
            {
                PackageName = Package.Current.DisplayName,
                EventName = "APP_LAUNCH_EVENT",
                EventData = string.Empty
            };

            await SharedDataRecorder.RecordSharedDataAsync(sharedDataModel);

            SetAppStartTime();
        }
        public static void SetAppStartTime()
        {
            ApplicationData.Current.LocalSettings.Values["appStartTime"] = Convert.ToString(UtilitiesImpl.GetCurrentEpochTime());
        }
        public static void RecordAppSessionTime()
        {
            Windows.Storage.ApplicationDataContainer localSettings = Windows.Storage.ApplicationData.Current.LocalSettings;
            // Stays 0 when the key is missing, empty or unparsable, and the check below then skips
            // accumulation.
            double startTime = 0;
            string sstartTime = Convert.ToString(localSettings.Values["appStartTime"]);
            if (!string.IsNullOrEmpty(sstartTime))
            {
                try
                {
                    startTime = Convert.ToDouble(sstartTime);
                }
                catch (Exception e)
                {
                    Logs.WriteLine(PriorityEnum.CRITICAL.GetHashCode(), "Error in RecordAppUsage() " + e.Message);
                }
            }

            if (startTime > 0)
            {
                double endTime = UtilitiesImpl.GetCurrentEpochTime();
                // From here on, startTime holds the elapsed time. For example, a start of 1000 and
                // a current time of 1600 give 600; an existing total of 200 then becomes 800.
                startTime = endTime - startTime;
                string stotalAppSessionTimeValue = Convert.ToString(localSettings.Values["totalAppSessionTime"]);
                double totalAppSessionTimeValue = 0;
                if (!string.IsNullOrEmpty(stotalAppSessionTimeValue))
                {
                    // This parse has no try block, so a malformed total throws to the caller.
                    totalAppSessionTimeValue = Convert.ToDouble(stotalAppSessionTimeValue);
                }
                totalAppSessionTimeValue = (totalAppSessionTimeValue + startTime);
                localSettings.Values["totalAppSessionTime"] = Convert.ToString(totalAppSessionTimeValue);
                // Moves the start to now, so a later call counts only the time after this
                // checkpoint and nothing is added twice.
                localSettings.Values["appStartTime"] = Convert.ToString(endTime);
            }
        }

        public static double GetAppSessionTime()
        {
            Windows.Storage.ApplicationDataContainer localSettings = Windows.Storage.ApplicationData.Current.LocalSettings;
            double totalAppSessionTimeValue = 0;
            string stotalAppSessionTimeValue = Convert.ToString(localSettings.Values["totalAppSessionTime"]);
            // Zeroes the stored total before parsing, so each accumulated amount is returned only
            // once.
            localSettings.Values["totalAppSessionTime"] = 0;                  
            if (!string.IsNullOrEmpty(stotalAppSessionTimeValue))
            {
                try
                {
                    totalAppSessionTimeValue = Convert.ToDouble(stotalAppSessionTimeValue);
                }
                catch (Exception e)
                {
                    Logs.WriteLine(PriorityEnum.CRITICAL.GetHashCode(), "Error in GetAppSessionTime() " + e.Message);
                }
            }
            
            return totalAppSessionTimeValue;
        }

        /// <summary>
        /// Runs the work on a thread-pool task and exposes it as a Windows Runtime IAsyncAction.
        /// </summary>
        public static IAsyncAction SendAppUsage()
        {
            return Task.Run(
                async () =>
                {
                    try
                    {
                        // Folds the current session into the total first, so the value taken next
                        // includes time up to now.
                        RecordAppSessionTime();
                        double totalAppSessionTimeValue = GetAppSessionTime();
                        // A zero total records no event.
                        if (totalAppSessionTimeValue > 0)
                        {
                            SharedDataModel sharedDataModel = new SharedDataModel
                            {
                                PackageName = Package.Current.DisplayName,
                                EventName = "APP_USAGE_EVENT",
                                EventData = Convert.ToString(totalAppSessionTimeValue)
                            };
                            await SharedDataRecorder.RecordSharedDataAsync(sharedDataModel);
                            UtilitiesImpl.ResetProperty("totalAppSessionTime");
                        }                        
                    }
                    catch (Exception e)
                    {
                        // Errors are logged here, so the returned action completes without
                        // faulting.
                        Logs.WriteLine(PriorityEnum.CRITICAL.GetHashCode(), "Error in SendAppUsage() " + "APP_USAGE_EVENT" + e.Message);
                    }
                }
            ).AsAsyncAction();
        }
    }
}
