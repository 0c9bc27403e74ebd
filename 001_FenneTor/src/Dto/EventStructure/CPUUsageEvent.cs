/*
 * Describes the app's CPU usage as an event. Name, version and package come from AppConstants;
 * data and timestamp are computed at each read.
 */
namespace FenneTor.Dto.EventStructure
{
    class CPUUsageEvent : Event.EventInterface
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
                // Each read builds a new AppCPUUsageManager and asks it for fresh JSON, so two
                // reads of one event can return different data.
                SharedWindowsRuntimeComponent.AppCPUUsageManager _appCPUUsageManager = new SharedWindowsRuntimeComponent.AppCPUUsageManager();
                return _appCPUUsageManager.GetJsonAppCpuUsage();
            }
        }

        public override string eventName
        {
            get
            {
                return Util.AppConstants.APP_CPU_USAGE_EVENT;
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

                // The timestamp is taken when the property is read, not when the event is
                // constructed.
                return Util.Commons.getCurrentEpochTime().ToString();
            }
        }
    }
}
