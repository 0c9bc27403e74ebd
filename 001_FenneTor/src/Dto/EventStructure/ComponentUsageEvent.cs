/*
 * Screen-on usage event. Its eventData reports the accumulated screen-on time stored in local
 * settings and then zeroes it, so each read hands over the time gathered since the previous read.
 * The other members are fixed values: packageName is "Screen-On", and the timestamp is taken at
 * read time.
 */
using System.Linq;


using Logger;
using Windows.Storage;
using FenneTor.Util;


namespace FenneTor.Dto.EventStructure
{
    class ComponentUsageEvent : Event.EventInterface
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
                double[] ScreenTime = { };
                string _eventData = "0";

                // TryGetValue leaves the value null when the key is missing, and casting null to
                // double[] gives null, so "0" is returned.
                ApplicationData.Current.LocalSettings.Values.TryGetValue(AppConstants.SCREEN_ON_OFF_EVENT, out object screenOnEventData);
                ScreenTime = (double[])screenOnEventData;



                // Only index 1, the accumulated time, is consumed and reset, while index 0 is
                // kept. Example: a stored {1000, 300} returns "300" and stores {1000, 0}, and a
                // second read right after returns "0".
                if (ScreenTime != null && ScreenTime[1] > 0)
                {
                    Logs.WriteLine(PriorityEnum.Low.GetHashCode(), "UploadData found from storage   ScreenONTime  " + ScreenTime[0] + "  ScreenTime  " + ScreenTime[1]);
                    _eventData = (ScreenTime[1]).ToString();
                    ScreenTime[1] = 0;

                    ApplicationData.Current.LocalSettings.Values[AppConstants.SCREEN_ON_OFF_EVENT] = ScreenTime;
                }
                else
                {
                    Logs.WriteLine(PriorityEnum.Low.GetHashCode(), "Screen On time is zero");
                }
                return _eventData;
            }
        }

        public override string eventName
        {
            get
            {
                return AppConstants.COMPONENT_USAGE_EVENT;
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
                return "Screen-On";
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
