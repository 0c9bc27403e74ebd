using Brarovo.Front.Api.Data.Device;
using Brarovo.Front.Api.EagleScalePlugin.Extension;

namespace Brarovo.Front.Api.EagleScalePlugin.Service.EagleScales
{
    internal sealed partial class EagleScale
    {
        public void Stop()
        {
            PluginLog.StartMethod(_log);
            // The reader task is cancelled here; Start begins a new one.
            _source.Cancel();
            _state = State.Stopped;
            _sp?.Close();

            PluginLog.FinishMethod(_log, $"Eagle: '{DeviceName} ({DeviceId})' was stopped");
        }
    }
}
