/*
 * Network usage event whose data is the string given to its constructor. It is reported under
 * DEVICE_NETWORK_USAGE_EVENT with the agent build version and a timestamp read fresh on each
 * access; type, log URL, message, package and pid are empty.
 */
namespace FenneTor.Dto.EventStructure
{
    class DeviceNetworksageEvent : Event.EventInterface
    {
        /// <summary>
        /// Set once by the constructor; a null argument makes eventData return null.
        /// </summary>
        private string EventData = string.Empty;
        public DeviceNetworksageEvent(string _eventData)
        {
            EventData = _eventData;
        }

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
                return EventData;
            }
        }

        public override string eventName
        {
            get
            {
                return Util.AppConstants.DEVICE_NETWORK_USAGE_EVENT;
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
                return "";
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
                // The epoch time comes from the moment of reading, not from when the usage figure
                // was produced.
                return Util.Commons.getCurrentEpochTime().ToString();
            }
        }
    }
}
