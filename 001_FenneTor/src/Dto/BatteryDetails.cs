/*
 * Reads the Windows aggregate battery report and power manager to produce charge, status and
 * remaining-time values, and packages them into event request objects. The string getters return
 * fixed fallback text instead of throwing when data is missing. GetBatteryConsumptionEventData
 * calls the percentage and status getters, adds uptime, and serializes the result as the event
 * payload. GetBatteryLifeTimeEventData takes its value from PowerStateChangeTask instead. Both
 * event builders stamp the software version and the current epoch time.
 */
using System;
using System.Runtime.InteropServices.WindowsRuntime;
using Windows.System;
using DB.Windows;
using ETWComponentNP;
using Windows.Devices.Enumeration.Pnp;
using Windows.System.Power;
using System.Net.NetworkInformation;
using Windows.Networking.Sockets;
using Logger;
using Windows.Networking;
using Windows.Storage;
using FenneTor.Util;
using Devices = Windows.Devices;
using Windows.Devices.Power;
using Newtonsoft.Json;

namespace FenneTor.Dto
{
    internal sealed class BatteryDetails : IBatteryDetailsClass
    {
        /// <summary>
        /// Get Remaining Discharge Time
        /// </summary>
        public string GetRemainingDischargeTime()
        {
            BatteryStatus batteryStatus = Devices.Power.Battery.AggregateBattery.GetReport().Status;
            // This text is kept as the result when the battery is charging or absent, or when the
            // estimate is 75 hours or more.
            string remainingTime = "Battery charging";
            if (batteryStatus != BatteryStatus.Charging && batteryStatus != BatteryStatus.NotPresent)
            {
                TimeSpan remainingDischargeTimeTs = PowerManager.RemainingDischargeTime;
                // Estimates of 75 hours or more are not formatted; for 1 day 2:03:04 the custom
                // format yields "1d 2h 3m 4s".
                if (75d > remainingDischargeTimeTs.TotalHours)
                {
                    remainingTime = remainingDischargeTimeTs.ToString("d'd 'h'h 'm'm 's's'");
                }
            }

            return remainingTime ;
        }

        /// <summary>
        /// Get Remaining Discharge Time in milliseconds
        /// </summary>
        public double GetRemainingDischargeTimeInMilliSeconds()
        {
            // -1 means no usable estimate. This method does not look at the charging status the
            // way GetRemainingDischargeTime does; an estimate of 2 hours gives 7200000.
            double milliSeconds = -1;
            var remainingDischargeTimeTs = PowerManager.RemainingDischargeTime;
            if (75d > remainingDischargeTimeTs.TotalHours)
            {
                milliSeconds = remainingDischargeTimeTs.TotalMilliseconds;
            }
            return milliSeconds;
        }

        /// <summary>
        /// Get Remaining Charge Percentage
        /// </summary>
        public string GetRemainingChargePercent()
        {
            Devices.Power.BatteryReport report = Devices.Power.Battery.AggregateBattery.GetReport();
            if (report == null || report.FullChargeCapacityInMilliwattHours == null)
            {
                return "Can't Fetch";
            }
            double? percentage = report.RemainingCapacityInMilliwattHours / (double)report.FullChargeCapacityInMilliwattHours * 100d;
            // If RemainingCapacityInMilliwattHours is null, the product is null and its ToString
            // is empty, so this returns the fallback; 45000 of 60000 mWh gives "75".
            if (percentage.ToString().Length == 0)
            {
                return "Can't Fetch";
            }
            double? percentageWhole = report.RemainingCapacityInMilliwattHours / (double)report.FullChargeCapacityInMilliwattHours * 100d;
            string percentStr = percentageWhole.ToString();
            return percentStr;
        }
        
        /// <summary>
        /// Get Charge Status
        /// </summary>
        public string GetChargeStatus()
        {
            Devices.Power.BatteryReport report = Devices.Power.Battery.AggregateBattery.GetReport();
            if (report == null)
            {
                // A missing report is reported as discharging rather than as an error; otherwise
                // the enum name, such as Charging or Idle, is returned.
                return "Discharging";
            }
            return report.Status.ToString();
        }

        public EventDataRequestClass GetBatteryLifeTimeEventData()
        {
            EventDataRequestClass batteryEventData = new EventDataRequestClass();
            batteryEventData.eventName = AppConstants.BATTERY_LIFETIME_EVENT;
            string batteryLifeTime = Commons.DecimalRoundOff(PowerStateChangeTask.GetBatteryLifeTime());
            batteryEventData.eventData = batteryLifeTime;
            batteryEventData.swBuildVersion = DeviceDetails.GetSoftwareVersion();
            batteryEventData.timeStamp = Commons.getCurrentEpochTime().ToString();
            return batteryEventData;
        }

        public EventDataRequestClass GetBatteryConsumptionEventData()
        {
            BatteryDetails batteryDetails = new BatteryDetails();
            BatteryConsumptionDto batteryConsumption = new BatteryConsumptionDto();
            batteryConsumption.chargeLevel = batteryDetails.GetRemainingChargePercent();
            batteryConsumption.status = batteryDetails.GetChargeStatus();
            // TickCount64 in milliseconds becomes whole minutes: 185000 ms gives 3.
            batteryConsumption.upTime = Environment.TickCount64 / 1000 / 60;
            BatteryConsumptionBaseDto batteryConsumptionBase = new BatteryConsumptionBaseDto();
            batteryConsumptionBase.batteryStatus = batteryConsumption;
            EventDataRequestClass eventData = new EventDataRequestClass();
            eventData.eventName = AppConstants.BATTERY_CONSUMPTION_EVENT;
            eventData.swBuildVersion = DeviceDetails.GetSoftwareVersion();
            eventData.timeStamp = Commons.getCurrentEpochTime().ToString();
            // The wrapper serializes as
            // {"batteryStatus":{"chargeLevel":...,"status":...,"upTime":...}}, and
            // NullValueHandling.Include writes null members as null instead of dropping them.
            eventData.eventData = JsonConvert.SerializeObject(batteryConsumptionBase);
            return eventData;
        }
    }
}
