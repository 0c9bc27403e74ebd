/*
 * Wraps network usage data given by the caller as an event, with fixed constants for name, version
 * and package and empty strings for the other fields. It never clears condition itself.
 */
using FenneTor.Dto.Event;
using FenneTor.Util;

namespace FenneTor.Dto.EventStructure
{
    internal class AppNetworksageEvent : EventInterface
    {
        /// <summary>
        /// The constructor stores its argument unchanged, so a null argument makes eventData null.
        /// </summary>
        private string EventData = string.Empty;

        public AppNetworksageEvent(string _eventData)
        {
            EventData = _eventData;
        }

        public override string appVersion
        {
            get { return AppConstants.DA_BUILD_VERSION; }
        }

        public override string eventData
        {
            get { return EventData; }
        }

        public override string eventName
        {
            get { return AppConstants.APP_NETWORK_USAGE_EVENT; }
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
            get { return AppConstants.APPLICATION_NAME; }
        }

        public override string pid
        {
            get { return ""; }
        }

        /// <summary>
        /// Computed on each read, so it reflects when SendEvent or RecordEvent runs, not when the
        /// event was built.
        /// </summary>
        public override string timeStamp
        {
            get { return Commons.getCurrentEpochTime().ToString(); }
        }
    }
}
