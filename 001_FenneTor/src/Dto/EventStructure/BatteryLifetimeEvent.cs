/*
 * Reports battery lifetime from PowerStateChangeTask, rounded by Commons.DecimalRoundOff. When the
 * value is out of range it clears condition, so the base class skips both upload and storage.
 */
using FenneTor.Dto.Event;
using FenneTor.Util;

namespace FenneTor.Dto.EventStructure
{
    internal class BatteryLifetimeEvent : EventInterface
    {
        public override string appVersion
        {
            get { return ""; }
        }

        public override string eventData
        {
            get
            {
                double lifeTime = PowerStateChangeTask.GetBatteryLifeTime();
                // Accepted values are above zero and up to and including BATTERY_75_HOURS_TIME;
                // zero, any negative value or anything past the limit clears the flag, yet the
                // rounded value is still returned.
                if (lifeTime <= 0d || lifeTime > AppConstants.BATTERY_75_HOURS_TIME)
                {
                    condition = false;
                }
                return Commons.DecimalRoundOff(lifeTime);
            }
        }

        public override string eventName
        {
            get { return AppConstants.BATTERY_LIFETIME_EVENT; }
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
