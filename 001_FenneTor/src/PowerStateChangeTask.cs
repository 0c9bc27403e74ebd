/*
 * Tracks how long the battery lasts and turns that into an estimate of full-charge battery life,
 * keeping all state in the app's local settings. Run is the background-task entry: on a changed
 * power status it stores a time and charge snapshot when discharging starts. When charging starts
 * it adds the elapsed time and charge drop since that snapshot to running totals, then sends a
 * battery lifetime event. GetBatteryLifeTime turns those totals, or failing them a live reading
 * from CalculateBatteryLifeTime, into an estimate and then zeroes the totals. GetDeviceOffTime and
 * GetDeviceLiveDuration work out the time the device was off, which is taken away from these
 * figures.
 */
using FenneTor.Dto;
using FenneTor.Dto.EventStructure;
using FenneTor.Util;
using Logger;
using System;
using Windows.ApplicationModel.Background;
using Windows.Storage;
using Windows.System.Power;

namespace FenneTor
{
    /// <summary>
    /// Started by the background task infrastructure through Run; the static methods share no
    /// fields with it and pass state only through local settings keys.
    /// </summary>
    public sealed class PowerStateChangeTask : IBackgroundTask
    {
        /// <summary>
        /// Compared against the status enum's name as a string, so it must match the
        /// BatteryStatus.Charging member name exactly.
        /// </summary>
        private const string _charging = "Charging";


        public void Run(IBackgroundTaskInstance taskInstance)
        {
            try
            {
                
                // Read once, so every branch below works from the same status even if the power
                // state changes during the run.
                var status = PowerManager.BatteryStatus;
                Logs.WriteLine((int)Logger.PriorityEnum.ALWAYS, "Sample Notify for OOBE Testing");

                var localSettingsKeys = ApplicationData.Current.LocalSettings;
                // Only a change from the last stored status does any work; a repeated trigger with
                // the same status just stores it again below.
                if (Convert.ToString(localSettingsKeys.Values[AppConstants.POWERSTATUS]) != Convert.ToString(status))
                {
                    if (Convert.ToString(status) == _charging)
                    {
                        // Both snapshot keys are needed. Without them, as when charging starts
                        // with no recorded discharge, the totals are left unchanged but the event
                        // below is still sent.
                        if (localSettingsKeys.Values.ContainsKey(AppConstants.TIME_WHEN_UNLPUGGED) && localSettingsKeys.Values.ContainsKey(AppConstants.PERCENT_WHEN_UNPLUGGED))
                        {
                            var timeAtTheTimeOfDischarging = Convert.ToDouble(localSettingsKeys.Values[AppConstants.TIME_WHEN_UNLPUGGED]);
                            var percentAtTheTimeOfDischarging = Convert.ToDouble(localSettingsKeys.Values[AppConstants.PERCENT_WHEN_UNPLUGGED]);
                            var remainingChargingPercent = new BatteryDetails();
                            
                            // Elapsed time and charge drop since the snapshot. For example, a
                            // snapshot of 1000 at 80 percent and a reading of 4600 at 70 percent
                            // give 3600 and 10, both added to the stored totals below.
                            double time_on_battery = Commons.getCurrentEpochTime() - timeAtTheTimeOfDischarging;
                            double  percent_on_battery = Convert.ToDouble(percentAtTheTimeOfDischarging) - Convert.ToDouble(remainingChargingPercent.GetRemainingChargePercent());

                            double total_time_on_battery = 0;
                            double total_percent_on_battery = 0;
                            if (localSettingsKeys.Values.ContainsKey(AppConstants.TOTAL_TIME_ON_BATTERY))
                            {
                                total_time_on_battery = Convert.ToDouble(localSettingsKeys.Values[AppConstants.TOTAL_TIME_ON_BATTERY]);
                            }
                            // Totals build up across several discharge periods until
                            // GetBatteryLifeTime reads and zeroes them; a missing total starts
                            // from 0.
                            localSettingsKeys.Values[AppConstants.TOTAL_TIME_ON_BATTERY] = total_time_on_battery + time_on_battery;

                            if (localSettingsKeys.Values.ContainsKey(AppConstants.TOTAL_PERCENT_ON_BATTERY))
                            {
                                total_percent_on_battery = Convert.ToDouble(localSettingsKeys.Values[AppConstants.TOTAL_PERCENT_ON_BATTERY]);
                            }
                            localSettingsKeys.Values[AppConstants.TOTAL_PERCENT_ON_BATTERY] = total_percent_on_battery + percent_on_battery;
                            Logs.WriteLine((int)Logger.PriorityEnum.ALWAYS, "At the time of charging but not first time:" + "TOTAL_PERCENT_ON_BATTERY = " + total_percent_on_battery +
                                " "+ " total_time_on_battery ="+ total_time_on_battery+ "time_on_battery=  " + time_on_battery + "  percent_on_battery= " + percent_on_battery);
                            // The snapshot is used once; the next discharge takes a new one.
                            localSettingsKeys.Values.Remove(AppConstants.TIME_WHEN_UNLPUGGED);
                            localSettingsKeys.Values.Remove(AppConstants.PERCENT_WHEN_UNPLUGGED);
                        }
                        var sendBatteryLifetimeRemainingChargeCounterEvent = new BatteryLifetimeEvent();
                        // Blocks until the event is sent, since Run is synchronous and the task
                        // ends when it returns; a failure surfaces here and is logged by the catch
                        // below.
                        sendBatteryLifetimeRemainingChargeCounterEvent.SendEvent().AsAsyncAction().AsTask().Wait();
                    }
                    else if (status == BatteryStatus.Discharging)
                    {
                        // Logs the previous snapshot before it is overwritten below.
                        Logs.WriteLine((int)Logger.PriorityEnum.ALWAYS, "At the time of discharging Start: TIME_WHEN_UNLPUGGED ="+ localSettingsKeys.Values[AppConstants.TIME_WHEN_UNLPUGGED]+ "At the time of discharging: PERCENT_WHEN_UNPLUGGED ="+ localSettingsKeys.Values[AppConstants.PERCENT_WHEN_UNPLUGGED]);
                        var remainingChargingPercent = new BatteryDetails();
                        // Discharging takes a new snapshot, and the new one replaces the last;
                        // Idle, plugged in at full charge, takes none.
                        var timeAtTheTimeOfDischarging = Commons.getCurrentEpochTime();
                        var percentAtTheTimeOfDischarging = remainingChargingPercent.GetRemainingChargePercent();
                        localSettingsKeys.Values[AppConstants.TIME_WHEN_UNLPUGGED] = timeAtTheTimeOfDischarging;
                        localSettingsKeys.Values[AppConstants.PERCENT_WHEN_UNPLUGGED] = percentAtTheTimeOfDischarging;
                        Logs.WriteLine((int)Logger.PriorityEnum.ALWAYS, "At the time of discharging: TIME_WHEN_UNLPUGGED =" + timeAtTheTimeOfDischarging+ "At the time of discharging: PERCENT_WHEN_UNPLUGGED =" + percentAtTheTimeOfDischarging);
                    }
                }
                // Stored on every run, changed or not; if an exception occurs above, this is
                // skipped, so the same change is handled again on the next run.
                localSettingsKeys.Values[AppConstants.POWERSTATUS] = Convert.ToString(status);
            }
            catch (Exception exp)
            {
                // Errors are logged and swallowed, so Run returns normally.
                Logs.WriteLine((int)Logger.PriorityEnum.ERROR, "Exception in PowerStateChangeStatus Run Method ex: " + exp.Message);
            }
        }

        /// <summary>
        /// return remaining battery life
        /// </summary>
        /// <returns>time as double</returns>
        public static double GetBatteryLifeTime()
        {
            // Stays 0 when no estimate can be made; 0 is then returned and the saving step at the
            // end is skipped.
            double batteryLifeTimeValue = 0;
            double chargingPercent = 0;
            try
            {
                var localSettingsKeys = ApplicationData.Current.LocalSettings;
                if (localSettingsKeys.Values.ContainsKey(AppConstants.TOTAL_TIME_ON_BATTERY) && localSettingsKeys.Values.ContainsKey(AppConstants.TOTAL_PERCENT_ON_BATTERY))
                {
                    // Both totals at 0 means no discharge period has closed since the last call,
                    // so a live estimate from the current snapshot is used instead; if only one
                    // total is 0, the else branch runs.
                    if (Convert.ToDouble(localSettingsKeys.Values[AppConstants.TOTAL_TIME_ON_BATTERY]) == 0 &&
                   Convert.ToDouble(localSettingsKeys.Values[AppConstants.TOTAL_PERCENT_ON_BATTERY]) == 0)
                    {
                        chargingPercent = CalculateBatteryLifeTime();
                        if (chargingPercent > 0)
                        {
                            var deviceOffTime = GetDeviceOffTime();
                            // Off time is taken away only when it is smaller than the estimate, so
                            // this step never brings the result to zero or below.
                            if (chargingPercent > deviceOffTime)
                            {
                                batteryLifeTimeValue = chargingPercent - deviceOffTime;
                            }
                            else
                            {
                                batteryLifeTimeValue = chargingPercent;
                            }
                        }
                        Logs.WriteLine((int)Logger.PriorityEnum.DEBUG, "Battery Life Time value when TOTAL_TIME_ON_BATTERY & TOTAL_PERCENT_ON_BATTERY = 0 value is : " + batteryLifeTimeValue);
                    }
                    else
                    {
                            
                        double totalTimeOnBattery = Convert.ToDouble(localSettingsKeys.Values[AppConstants.TOTAL_TIME_ON_BATTERY]);
                        double totalPercentOnBattery = Convert.ToDouble(localSettingsKeys.Values[AppConstants.TOTAL_PERCENT_ON_BATTERY]);
                        
                        // A percent total of 0 or less would divide by zero or give a negative
                        // value, so the estimate stays 0.
                        if (totalPercentOnBattery > 0)
                        {
                            var deviceOffTime = GetDeviceOffTime();
                            if (totalTimeOnBattery > deviceOffTime)
                            {
                                totalTimeOnBattery = totalTimeOnBattery - deviceOffTime;
                            }
                            // Scales the time per percent up to a full 100 percent. For example,
                            // 7200 time units over a 20 percent drop, with no off time, give 7200
                            // * 100 / 20 = 36000.
                            batteryLifeTimeValue = (totalTimeOnBattery * 100.0) / totalPercentOnBattery;
                            Logs.WriteLine((int)Logger.PriorityEnum.DEBUG, "Battery Life Time value when TOTAL_PERCENT_ON_BATTERY > 0 value is : " + batteryLifeTimeValue);
                        }
                        Logs.WriteLine((int)Logger.PriorityEnum.ALWAYS, "At the time of charging but not first time:" +
                                "TOTAL_PERCENT_ON_BATTERY = " + totalPercentOnBattery + "  TOTAL_TIME_ON_BATTERY =" + totalTimeOnBattery);
                    }
                }
                else
                {
                    // Without the total keys, the live estimate is used the same way as in the
                    // branch above.
                    chargingPercent = CalculateBatteryLifeTime();
                    if (chargingPercent > 0)
                    {
                        var deviceOffTime = GetDeviceOffTime();
                        if (chargingPercent > deviceOffTime)
                        {
                            batteryLifeTimeValue = chargingPercent - deviceOffTime;
                        }
                        else
                        {
                            batteryLifeTimeValue = chargingPercent;
                        }
                    }
                    Logs.WriteLine((int)Logger.PriorityEnum.DEBUG, "Battery Life Time value when local setting doesnot contain key TOTAL_TIME_ON_BATTERY & TOTAL_PERCENT_ON_BATTERY value is : " + batteryLifeTimeValue);
                }
                // Totals are zeroed after each read that gets this far, so each estimate covers
                // only the discharge since the previous call, and a later call with no new periods
                // takes the live path.
                localSettingsKeys.Values[AppConstants.TOTAL_TIME_ON_BATTERY] = 0.0;
                localSettingsKeys.Values[AppConstants.TOTAL_PERCENT_ON_BATTERY] = 0.0;
            }
            catch (Exception exp)
            {
                Logs.WriteLine((int)Logger.PriorityEnum.ERROR, "Exception in PowerStateChangeStatus GetBatteryLifeTime()  ex: " + exp.Message);

            }
            // Only an estimate above 0 and below BATTERY_75_HOURS_TIME is recorded. The block
            // stores the report time, zeroes the duration counters under these literal key names
            // and saves the estimate through AppSettingsManager; it runs outside the try.
            if(batteryLifeTimeValue > 0 && batteryLifeTimeValue < AppConstants.BATTERY_75_HOURS_TIME)
            {
                var localSettings = ApplicationData.Current.LocalSettings;
                localSettings.Values["BatteryLifeTimeReportTime"] = Commons.getCurrentEpochTime();
                localSettings.Values["DeviceLiveDuration"] = 0;
                localSettings.Values["PreviousTickCount"] = 0;
                AppSettingsManager appSettingsManager = new AppSettingsManager();
                appSettingsManager.SetBatteryLifeTimeStatus(Convert.ToString(batteryLifeTimeValue));
                Logs.WriteLine((int)Logger.PriorityEnum.DEBUG, "End of Method to get Battery Life Time value: " + batteryLifeTimeValue+ " / "+Commons.convertToHHMMSS(batteryLifeTimeValue));
            }

            Logs.WriteLine((int)Logger.PriorityEnum.DEBUG, "End of Method to get Battery Life Time value: " + batteryLifeTimeValue);
            return batteryLifeTimeValue;
        }

        /// <summary>
        /// Projects full-drain battery life from the current snapshot as elapsed time times 100
        /// divided by the percent drop. For example, 1800 time units and a drop from 90 to 80
        /// percent give 1800 * 100 / 10 = 18000.
        /// </summary>
        public static double CalculateBatteryLifeTime()
        {
            var localSettingsKeys = ApplicationData.Current.LocalSettings;
            double TimeRemained = 0;
            double ChMinRemained = 0;
            var remainingChargingPercent = new BatteryDetails();
            var timeAtTheTimeOfDischarging = Convert.ToDouble(localSettingsKeys.Values[AppConstants.TIME_WHEN_UNLPUGGED]);
            var percentAtTheTimeOfDischarging = Convert.ToDouble(localSettingsKeys.Values[AppConstants.PERCENT_WHEN_UNPLUGGED]);
            var TimeUsed = Commons.getCurrentEpochTime() - timeAtTheTimeOfDischarging;
            var ChMinUsed = Convert.ToDouble(percentAtTheTimeOfDischarging) - Convert.ToDouble(remainingChargingPercent.GetRemainingChargePercent());
            TimeRemained = TimeUsed;
            ChMinRemained = ChMinUsed;

            double remaining = 0;
            // With no drop in charge, or a rise, the result is 0 and the snapshot is kept, so time
            // keeps adding up until the charge falls.
            if (ChMinUsed > 0)
            {
                remaining = (TimeRemained * 100.0) / ChMinRemained;
                var time = Commons.getCurrentEpochTime();
                var percentage = remainingChargingPercent.GetRemainingChargePercent();
                // After an estimate the snapshot moves to now, so the next call measures only from
                // this point.
                localSettingsKeys.Values[AppConstants.TIME_WHEN_UNLPUGGED] = time;
                localSettingsKeys.Values[AppConstants.PERCENT_WHEN_UNPLUGGED] = percentage;
            }
            return remaining;
        }


        /// <summary>
        /// Estimates how long the device was off since the last report as elapsed wall-clock time
        /// minus the time it was running. For example, a report time of 1000, a current time of
        /// 5000 and a live duration of 3000 give 1000.
        /// </summary>
        public static double GetDeviceOffTime()
        {
            double BatteryLifeTimeReportTime = 0.0;
            double TimeSpentOnShutDown = 0.0;
            var localSettings = ApplicationData.Current.LocalSettings;
            if (!string.IsNullOrEmpty(Convert.ToString(localSettings.Values[AppConstants.BATTERY_LIFE_TIME_REPORTING_TIME])))
            {
                BatteryLifeTimeReportTime = Convert.ToDouble(localSettings.Values[AppConstants.BATTERY_LIFE_TIME_REPORTING_TIME]);
            }
                
            // Without a stored report time there is nothing to measure from, so off time is 0 and
            // GetDeviceLiveDuration is not called.
            if (BatteryLifeTimeReportTime > 0)
            {
                // GetDeviceLiveDuration also updates its stored counters, so a call here changes
                // stored state.
                TimeSpentOnShutDown = Commons.getCurrentEpochTime() - BatteryLifeTimeReportTime - PowerStateChangeTask.GetDeviceLiveDuration();
                // Clamped so that a live duration longer than the elapsed time gives 0 rather than
                // a negative value.
                TimeSpentOnShutDown = (TimeSpentOnShutDown > 0) ? TimeSpentOnShutDown : 0;
            }

            Logs.WriteLine((int)Logger.PriorityEnum.DEBUG,"Device Off Time: "+TimeSpentOnShutDown+ " / " + Commons.convertToHHMMSS(TimeSpentOnShutDown));
            return TimeSpentOnShutDown;
        }

        /// <summary>
        /// Builds up live time from Environment.TickCount64, which counts from system start. The
        /// running total is stored in local settings.
        /// </summary>
        internal static double GetDeviceLiveDuration()
        {
            Logs.WriteLine((int)Logger.PriorityEnum.DEBUG, "Call DeviceLiveDuration");
            double DeviceCallDuration = 0.0;
            var localSettings = ApplicationData.Current.LocalSettings;
            // The stored total is used only when present and above 0; otherwise the else branch
            // restarts it.
            if (!string.IsNullOrEmpty(Convert.ToString(localSettings.Values[AppConstants.DEVICE_LIVE_DURATION])) && Convert.ToInt64(localSettings.Values[AppConstants.DEVICE_LIVE_DURATION]) > 0)
            {
                // A tick count below the previous reading means the device started again; the
                // ticks of this start are added to the total.
                if (Environment.TickCount64 < Convert.ToInt64(localSettings.Values[AppConstants.PREVIOUS_TICK_COUNT]))
                {
                    localSettings.Values[AppConstants.DEVICE_LIVE_DURATION] = Convert.ToInt64(localSettings.Values[AppConstants.DEVICE_LIVE_DURATION]) + Environment.TickCount64;
                    localSettings.Values[AppConstants.PREVIOUS_TICK_COUNT] = Environment.TickCount64;
                }
                else
                {
                    // Same start as the last reading, so only the ticks since then are added. For
                    // example, a total of 5000, a previous reading of 2000 and a current count of
                    // 3500 give 6500.
                    localSettings.Values[AppConstants.DEVICE_LIVE_DURATION] = Convert.ToInt64(localSettings.Values[AppConstants.DEVICE_LIVE_DURATION]) - Convert.ToInt64(localSettings.Values[AppConstants.PREVIOUS_TICK_COUNT]) + Environment.TickCount64;
                    localSettings.Values[AppConstants.PREVIOUS_TICK_COUNT] = Environment.TickCount64;
                }
            }
            else
            {
                // A missing or zero total starts from the current tick count, the previous reading.
                localSettings.Values[AppConstants.DEVICE_LIVE_DURATION] = Environment.TickCount64;
                localSettings.Values[AppConstants.PREVIOUS_TICK_COUNT] = Environment.TickCount64;
            }
            // Environment.TickCount64 counts milliseconds, so the total returned is in
            // milliseconds.
            DeviceCallDuration = Convert.ToDouble(localSettings.Values[AppConstants.DEVICE_LIVE_DURATION]);
            Logs.WriteLine((int)Logger.PriorityEnum.DEBUG, "DeviceLiveDuration: " + DeviceCallDuration + " / " + Commons.convertToHHMMSS(DeviceCallDuration));

            return DeviceCallDuration;
        }
    }
}
