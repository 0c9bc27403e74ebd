/*
 * App RAM usage event. eventData asks a new AppRAMUsageManager for its memory data on each read
 * and converts it to a string. Name, version and package come from AppConstants, and the timestamp
 * is read fresh.
 */
using System;




namespace FenneTor.Dto.EventStructure
{
    class RAMUsageEvent : Event.EventInterface
    {
        public override string appVersion
        {
            get
            {
                return Util.AppConstants.DA_BUILD_VERSION;
            }
        }

        public override string eventData
        {
            get
            {
                SharedWindowsRuntimeComponent.AppRAMUsageManager _appRamUsageManager = new SharedWindowsRuntimeComponent.AppRAMUsageManager();
                // Because the value is computed at read time, two reads of one event can report
                // different memory figures.
                return Convert.ToString(_appRamUsageManager.GetRamMemoryEventData());
            }
        }

        public override string eventName
        {
            get
            {
                return Util.AppConstants.APP_RAM_USAGE_EVENT;
            }
        }

        public override string eventType
        {
            get
            {
                return "";
            }
        }

        public override string logUrl
        {
            get
            {
                return "";
            }
        }

        public override string message
        {
            get
            {
                return "";
            }
        }

        public override string packageName
        {
            get
            {
                return Util.AppConstants.APPLICATION_NAME;
            }
        }

        public override string pid
        {
            get
            {
                return "";
            }
        }

        public override string timeStamp
        {
            get
            {
                return Util.Commons.getCurrentEpochTime().ToString();
            }
        }
    }

}
