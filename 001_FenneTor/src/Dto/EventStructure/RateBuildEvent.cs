/*
 * Build rating event. It stores the rating data, message and rate-build folder path given to its
 * constructor and returns the path as logUrl. It reports RATE_BUILD_EVENT as its name with a fresh
 * epoch timestamp, and version, type, package and pid are empty.
 */
using FenneTor.Util;

namespace FenneTor.Dto.EventStructure
{
    class RateBuildEvent : Event.EventInterface
    {
        private string _eventData = string.Empty;
        private string _message = string.Empty;
        private string _rateBuildFolderPath = string.Empty;

        public RateBuildEvent(string EventData, string Message, string _rateBuildFolderPath)
        {
            _eventData = EventData;
            _message = Message;
            // The parameter has the same name as the field, so this. is needed. Without it the
            // parameter would be assigned to itself and logUrl would stay empty.
            this._rateBuildFolderPath = _rateBuildFolderPath;
        }

        public override string appVersion
        {
            get
            {
                return "";
            }
        }

        public override string eventData
        {
            get
            {
                return _eventData;
            }
        }

        public override string eventName
        {
            get
            {
                return AppConstants.RATE_BUILD_EVENT;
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
                return _rateBuildFolderPath;
            }
        }

        public override string message
        {
            get
            {
                return _message;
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
                // The timestamp marks when the event is read, not when the rating was given.
                return Commons.getCurrentEpochTime().ToString();
            }
        }
    }
}
