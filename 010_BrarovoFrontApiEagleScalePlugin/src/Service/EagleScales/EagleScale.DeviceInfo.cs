/*
 * Reports the scale's run state, both as a value and as its text, together with the settings
 * currently held by the shared settings object.
 */
using Brarovo.Front.Api.Data.Device.Results;
using Brarovo.Front.Api.EagleScalePlugin.Extension;

namespace Brarovo.Front.Api.EagleScalePlugin.Service.EagleScales
{
    internal sealed partial class EagleScale
    {
        public DeviceInfo GetDeviceInfo()
        {
            PluginLog.StartMethod(_log);

            var deviceInfo = new DeviceInfo
            {
                State = _state,
                Comment = _state.ToString(),
                Settings = _scaleSettings.DeviceSettings
            };

            PluginLog.FinishMethod(_log, "deviceInfo is", deviceInfo);
            return deviceInfo;
        }
    }
}
