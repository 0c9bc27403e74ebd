using Brarovo.Front.Api.Data.Device;
using Brarovo.Front.Api.EagleScalePlugin.Extension;

namespace Brarovo.Front.Api.EagleScalePlugin.Service.EagleScales
{
    internal sealed partial class EagleScale
    {
        public void Stop()
        {
            PluginLog.StartMethod(_log);
            // The reader task is not cancelled here. Its reads fail and are logged on each poll
            // until the port is reopened.
            _state = State.Stopped;
            _sp?.Close();

            PluginLog.FinishMethod(_log, $"Eagle: '{DeviceName} ({DeviceId})' was stopped");
        }
    }
}
