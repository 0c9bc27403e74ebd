/*
 * Crash occurrence event. The constructor captures package, message, log file and crash dump kind,
 * the getters return them as given, and eventName is fixed to CRASH_OCCURENCE_EVENT. appVersion,
 * eventType and pid return empty strings, and the timestamp is read fresh each time.
 */
using FenneTor.Util;
using System;

namespace FenneTor.Dto.EventStructure
{
    class CrashOccurenceEvent : Event.EventInterface
    {
     /*
     event_data


    Value	            crash_event_name
        0	            SYSTEM
        1	            APPLICATION
        2	            KERNEL 
        3	            FULL_DUMP
        */
        private string _packageName = string.Empty;
        /// <summary>
        /// The constructor overwrites every default here, so null arguments make the matching
        /// getters return null.
        /// </summary>
        private string _message = string.Empty;
        private string _logFile = string.Empty;
        private string _eventData = string.Empty;

        public CrashOccurenceEvent(string packageName, string message, string logFile , CrashDumpKind eventData)
        {
            _packageName = packageName;
            _logFile = logFile;
            _message = message;
            // Convert.ToString gives the enum member's name, e.g. CrashDumpKind.FULL_DUMP becomes
            // "FULL_DUMP", not "3". An undefined value such as 9 becomes "9".
            _eventData = Convert.ToString(eventData);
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
                return AppConstants.CRASH_OCCURENCE_EVENT;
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
                return _logFile;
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
                return _packageName;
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
