// The plug-in's logging and hosting helpers, its hosted-service contract and its context wrapper are
// the same as 009's, whose files this project compiles too.
global using Brarovo.Front.Api.DeliveryNotificationPlugin.Extension;
global using Brarovo.Front.Api.DeliveryNotificationPlugin.Interfaces;
using Brarovo.Front.Api.Data.Device.Settings;

namespace Brarovo.Front.Api.EagleScalePlugin.Extension
{
}

namespace Brarovo.Front.Api.EagleScalePlugin.Service.Project.Utils
{
}

namespace Brarovo.Front.Api.EagleScalePlugin.Interfaces
{
    /// <summary>
    /// The scale settings shared by the factory and its scales: the device settings last given, and
    /// the two settings a scale reads from them by name.
    /// </summary>
    internal interface IScaleSettings
    {
        DeviceSettings DeviceSettings { get; }

        DeviceStringSetting ComPortSetting { get; }

        DeviceStringSetting ModeSetting { get; }

        void Update(DeviceSettings settings);
    }
}
