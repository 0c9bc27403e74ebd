/*
 * Applies new device settings to the shared settings object and re-reads the mode from them. A
 * later Start that reopens the port then takes its port name from these settings.
 */
using Brarovo.Front.Api.Data.Device.Settings;
using Brarovo.Front.Api.EagleScalePlugin.Extension;

namespace Brarovo.Front.Api.EagleScalePlugin.Service.EagleScales
{
    internal sealed partial class EagleScale
    {
        public void Setup(DeviceSettings newSettings)
        {
            PluginLog.StartMethod(_log);

            _scaleSettings.Update(newSettings);
            _mode = _scaleSettings.ModeSetting.Value;

            PluginLog.FinishMethod(_log, $"Eagle: '{DeviceName} ({DeviceId})' was set up");
        }
    }
}
