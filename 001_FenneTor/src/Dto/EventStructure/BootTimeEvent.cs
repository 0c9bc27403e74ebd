/*
 * Reports the time since system start as eventData, read at each access, with the current epoch
 * time as timestamp; it never clears condition.
 */
using System;
using FenneTor.Dto.Event;
using FenneTor.Util;

namespace FenneTor.Dto.EventStructure
{
    internal class BootTimeEvent : EventInterface
    {
        public override string appVersion
        {
            get { return ""; }
        }

        /// <summary>
        /// The count is sent as a plain integer string with no unit change, so 90 minutes after
        /// start gives "5400000".
        /// </summary>
        public override string eventData
        {
            // Milliseconds since startup.
            get { return Convert.ToString(Environment.TickCount64); }
        }

        public override string eventName
        {
            get { return AppConstants.BOOT_TIME_EVENT; }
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
            get { return ""; }
        }

        public override string pid
        {
            get { return ""; }
        }

        public override string timeStamp
        {
            get { return Commons.getCurrentEpochTime().ToString(); }
        }
    }
}
