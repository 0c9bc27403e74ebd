/*
 * Removing a device only logs. It leaves the serial port and the reader task untouched.
 */
using Brarovo.Front.Api.EagleScalePlugin.Extension;

namespace Brarovo.Front.Api.EagleScalePlugin.Service.EagleScales
{
    internal sealed partial class EagleScale
    {
        public void RemoveDevice()
        {
            PluginLog.StartMethod(_log);
            PluginLog.FinishMethod(_log, $"Eagle: '{DeviceName} ({DeviceId})' was set up");
        }
    }
}
