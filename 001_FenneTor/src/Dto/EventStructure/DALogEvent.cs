/*
 * Debug-report event carrying a log file name, message and data. Its name is
 * WIN_DA_DEBUG_REPORT_EVENT, the timestamp is read fresh, and package, pid, type and version are
 * empty.
 */
using FenneTor.Util;

namespace FenneTor.Dto.EventStructure
{
    class DALogEvent: Event.EventInterface
    {
        public override string eventName
        {
            get
            {
                return AppConstants.WIN_DA_DEBUG_REPORT_EVENT;
            }
        }

        public override string eventData
        {
            get
            {
                return _eventData;
            }
        }

        public override string timeStamp
        {
            get { return Commons.getCurrentEpochTime().ToString(); }
        }

        public override string packageName
        {
            get { return ""; }
        }

        public override string pid
        {
            get { return ""; }
        }

        public override string eventType
        {
            get { return ""; }
        }

        public override string logUrl
        {
            get { return _logFileName; }
        }

        public override string message
        {
            get { return _message; }
        }

        public override string appVersion
        {
            get { return ""; }
        }

        private string _logFileName = string.Empty;
        private string _message = string.Empty;
        private string _eventData = string.Empty;

        public DALogEvent(string log , string mesg , string data)
        {
            // All three values are stored only when a log name is given. A null or empty log also
            // leaves message and data empty, even when they were passed. Example: ("", "m", "d")
            // yields an empty log, message and data.
            if(!string.IsNullOrEmpty(log))
            { 
                _logFileName = log;
                _message = mesg;
                _eventData = data;            
            }          
        }
    }
}
