/*
 * Crash debug info event: it stores the package, message, log file and crash dump kind given to
 * its constructor and returns them unchanged. Its name is always CRASH_DEBUG_INFO_EVENT, and
 * version, type and pid are empty.
 */
using FenneTor.Util;
using System;

namespace FenneTor.Dto.EventStructure
{
    class CabOccurenceEvent : Event.EventInterface
    {
        
           /// <summary>
           /// The constructor overwrites these empty-string defaults, so null arguments make the
           /// getters return null.
           /// </summary>
           private string _packageName = string.Empty;
        private string _message = string.Empty;
        private string _logFile = string.Empty;
        private string _eventData = string.Empty;

        public CabOccurenceEvent(string packageName, string message, string logFile, CrashDumpKind eventData)
        {
            _packageName = packageName;
            _logFile = logFile;
            _message = message;
            // Convert.ToString on the enum yields the member name, so CrashDumpKind.KERNEL is
            // stored as "KERNEL" rather than "2". A value outside the enum becomes its number,
            // e.g. 7 gives "7".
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
                return AppConstants.CRASH_DEBUG_INFO_EVENT;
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
                // The epoch time is taken at each read.
                return Commons.getCurrentEpochTime().ToString();
            }
        }

    }
}
