/*
 * Bug report event built from an ETW log. It keeps the log file, message and data given to its
 * constructor and reports BUG_REPORT_EVENT as its name with a fresh epoch timestamp. Version,
 * type, package and pid are empty.
 */
using FenneTor.Util;

namespace FenneTor.Dto.EventStructure
{
    class ETWLogEvent : Event.EventInterface
    {
        /// <summary>
        /// The constructor arguments replace these defaults as given, null included.
        /// </summary>
        private string _logfile = string.Empty;
        private string _message = string.Empty;
        private string _eventData = string.Empty;

        public ETWLogEvent(string logfile, string message, string eventData)
        {
            // The arguments are stored in the order logfile, message, data. All three are strings,
            // so a call site that swaps them still compiles but fills the wrong fields.
            _logfile = logfile;
            _message = message;
            _eventData = eventData;            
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
                return AppConstants.BUG_REPORT_EVENT;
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
                return _logfile;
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
                return Commons.getCurrentEpochTime().ToString();
            }
        }
    }
}
