/*
 * Creates scale instances for the host. Each Create first pushes the incoming settings into the
 * shared settings object and then builds an EagleScale from the same service provider. The new
 * scale therefore reads its mode, and with autorun its port, from those settings.
 */
using System;
using Brarovo.Front.Api.Data.Device.Settings;
using Brarovo.Front.Api.Devices;
using Brarovo.Front.Api.EagleScalePlugin.Interfaces;
using Brarovo.Front.Api.EagleScalePlugin.Service.EagleScales;
using Brarovo.Front.Api.EagleScalePlugin.Service.Project;

namespace Brarovo.Front.Api.EagleScalePlugin.Service.ScaleFactories
{
    internal sealed class ScaleFactory : IScaleFactory
    {
        private readonly IScaleSettings _settings;
        private readonly IServiceProvider _serviceProvider;

        public ScaleFactory(IScaleSettings scaleSettings, IServiceProvider serviceProvider)
        {
            _settings = scaleSettings;
            _serviceProvider = serviceProvider;
            // Captured once: this is the default object built by ScaleSettings. Later Update calls
            // replace the shared settings without changing this reference.
            DefaultDeviceSettings = _settings.DeviceSettings;
        }
        public string CodeName => GlobalConst.ScaleName;
        public DeviceSettings DefaultDeviceSettings { get; }
        public string FactoryCode => GlobalConst.ScaleName;
        public IScale Create(Guid deviceId, DeviceSettings settings)
        {
            _settings.Update(settings);
            var scale = new EagleScale(deviceId, settings, _serviceProvider);
            // Writes the id onto that captured default object, not onto the settings passed in.
            DefaultDeviceSettings.DeviceId = deviceId;
            return scale;
        }
        public string Description => GlobalConst.ScaleName;
    }
}
