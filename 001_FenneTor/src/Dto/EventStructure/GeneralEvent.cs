/*
 * Event whose nine values, name and timestamp included, are all supplied by the caller and
 * returned unchanged.
 */
using System;

namespace FenneTor.Dto.EventStructure
{
    class GeneralEvent : Event.EventInterface
    {
        /// <summary>
        /// Private auto-properties set only in the constructor. Nothing validates them, so null or
        /// empty arguments come back as given.
        /// </summary>
        private String _eventName { get; set; }
        private String _eventData { get; set; }
        private String _timeStamp { get; set; }
        private String _packageName { get; set; }
        private String _pid { get; set; }
        private String _eventType { get; set; }
        private String _logUrl { get; set; }
        private String _message { get; set; }
        private String _appVersion { get; set; }

        /// <summary>
        /// The parameter order is name, data, timestamp, package, pid, type, log, message, version.
        /// All are strings, so a swapped pair compiles and goes unnoticed.
        /// </summary>
        public GeneralEvent(String name, String data, String timeStamp, String packageName, String pid, String type, String log, String mesg, String version)
        {
            _eventName = name;
            _eventData = data;
            _timeStamp = timeStamp;
            _packageName = packageName;
            _pid = pid;
            _eventType = type;
            _logUrl = log;
            _message = mesg;
            _appVersion = version;
        }

        public override string appVersion
        {
            get { return _appVersion; }
        }

        public override string eventData
        {
            get { return _eventData; }
        }

        public override string eventName
        {
            get { return _eventName; }
        }

        public override string eventType
        {
            get { return _eventType; }
        }

        public override string logUrl
        {
            get { return _logUrl; }
        }

        public override string message
        {
            get { return _message; }
        }

        public override string packageName 
        {
            get { return _packageName; }
        }

        public override string pid
        {
            get { return _pid; }
        }

        public override string timeStamp 
        {
            // Unlike the fixed event types, the timestamp is whatever the caller passed, not the
            // time of reading.
            get { return _timeStamp; }
        }

    }
}
