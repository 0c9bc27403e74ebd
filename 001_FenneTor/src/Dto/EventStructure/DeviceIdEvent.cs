/*
 * Reports the device identifier from DeviceDetails as its data under DEVICE_ID_EVENT. Every other
 * member returns an empty string, timeStamp included.
 */
using System;





using Logger;

namespace FenneTor.Dto.EventStructure
{
    class DeviceIdEvent : Event.EventInterface
    {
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
                // A new DeviceDetails is asked on every read. ToString on a string returns the
                // same text, and a null id throws here.
                DeviceDetails _deviceInfoManager = new DeviceDetails();
                string _devID = _deviceInfoManager.GetDeviceId();
                return _devID.ToString();
            }
        }

        public override string eventName
        {
            get
            {
                return Util.AppConstants.DEVICE_ID_EVENT;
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
                // Unlike the other event types here, no epoch time is supplied, so the timestamp
                // stays empty.
                return "";
            }
        }
    }
}
