/*
 * Reports battery charge level, charge status and uptime as JSON, built fresh on each read of
 * eventData. When the charge level contains AppConstants.CANT_FETCH, the status is left out of the
 * JSON and condition is cleared, so the base class neither uploads nor stores the event. Every
 * property except eventData, eventName and timeStamp returns an empty string.
 */
using System;
using FenneTor.Dto.Event;
using FenneTor.Util;
using Newtonsoft.Json;

namespace FenneTor.Dto.EventStructure
{
    internal class BatteryConsumptionEvent : EventInterface
    {
        public override string appVersion
        {
            get { return ""; }
        }

        public override string eventData
        {
            get
            {
                // New reader objects are made on each read, so every call samples the battery
                // again.
                BatteryDetails batteryDetails = new BatteryDetails();
                BatteryConsumptionDto status = new BatteryConsumptionDto();
                status.chargeLevel = batteryDetails.GetRemainingChargePercent();
                status.status = batteryDetails.GetChargeStatus();
                // Environment.TickCount64 is in milliseconds since startup, so 5,400,000 ms becomes
                // 90 minutes; integer division drops partial minutes.
                status.upTime = Environment.TickCount64 / 1000 / 60;
                BatteryConsumptionBaseDto baseDto = new BatteryConsumptionBaseDto();
                // Uses Contains rather than equality, so any charge text holding the marker counts
                // as unreadable; baseDto is still serialized then, with batteryStatus left unset.
                if (!status.chargeLevel.Contains(AppConstants.CANT_FETCH))
                {
                    baseDto.batteryStatus = status;
                }
                else
                {
                    condition = false;
                }
                return JsonConvert.SerializeObject(baseDto);
            }
        }

        public override string eventName
        {
            get { return AppConstants.BATTERY_CONSUMPTION_EVENT; }
        }

        public override string eventType
        {
            get { return ""; }
        }

        public override string logUrl
        {
            get { return ""; }
        }

        public override string message
        {
            get { return ""; }
        }

        public override string packageName
        {
            get { return ""; }
        }

        public override string pid
        {
            get { return ""; }
        }

        public override string timeStamp
        {
            get { return Commons.getCurrentEpochTime().ToString(); }
        }

        public string batteryLevel = string.Empty;
    }
}
