/*
 * Holds the device settings from which a scale reads its port name and mode. Construction fills
 * them with defaults taken by reflection from this class's public static fields, and Update
 * replaces the whole object with one from the host. ComPortSetting and ModeSetting look up entries
 * by name in whichever object is current. They return null when that object lacks the name.
 */
using System.Collections.Generic;
using System.Linq;
using Brarovo.Front.Api.Data.Device.Settings;
using Brarovo.Front.Api.EagleScalePlugin.Extension;
using Brarovo.Front.Api.EagleScalePlugin.Interfaces;
using Brarovo.Front.Api.EagleScalePlugin.Service.Project;
using Brarovo.Front.Api.EagleScalePlugin.Service.Project.Utils;

namespace Brarovo.Front.Api.EagleScalePlugin.Service.ScaleFactories
{
    internal class ScaleSettings : IScaleSettings
    {
        private readonly IPluginContextWrapper _pluginContext;
        public ScaleSettings(IPluginContextWrapper pluginContext)
        {
            _pluginContext = pluginContext;
            DeviceSettings = InitDefaultDeviceSettings();
        }

        public DeviceSettings DeviceSettings { get; private set; }

        /// <summary>
        /// Name is set with nameof, so it equals the property name that GetSetting searches for.
        /// The mode setting below works the same way.
        /// </summary>
        public static readonly DeviceStringSetting DefaultComPortSetting = new DeviceStringSetting
        {
            Name = nameof(ComPortSetting),
            Label = "Enter com port",
            Value = "COM1",
            MaxLength = 255
        };
        public static readonly DeviceStringSetting DefaultModeSetting = new DeviceStringSetting
        {
            Name = nameof(ModeSetting),
            Label = "Choose mode",
            Value = "TR",
            MaxLength = 8
        };

        public void Update(DeviceSettings settings)
        {
            _pluginContext.Log.StartMethod("settings is", settings);
            // The old object is replaced, not merged, so any setting missing from the new object
            // can no longer be found.
            DeviceSettings = settings;
            _pluginContext.Log.FinishMethod();
        }

        public DeviceStringSetting ComPortSetting => GetSetting<DeviceStringSetting>(nameof(ComPortSetting));
        public DeviceStringSetting ModeSetting => GetSetting<DeviceStringSetting>(nameof(ModeSetting));

        /// <summary>
        /// FirstOrDefault gives null when no name matches, and the cast passes null through. A
        /// match of another setting type makes the cast throw.
        /// </summary>
        private T GetSetting<T>(string name) where T : DeviceSetting => (T)DeviceSettings.Settings.FirstOrDefault(setting => setting.Name == name);

        private static DeviceSettings InitDefaultDeviceSettings()
        {
            var settings = new DeviceSettings
            {
                FactoryCode = GlobalConst.ScaleName,
                Description = GlobalConst.ScaleName,
                FriendlyName = GlobalConst.ScaleName
            };

            var list = new List<DeviceSetting>();
            // GetFields with Public and Static picks up both default fields. Any further public
            // static field added to this class also joins the list and must be a DeviceSetting for
            // the cast to succeed.
            list.AddRange(typeof(ScaleSettings).GetFields(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static).Select(info => (DeviceSetting)info.GetValue(null)));
            settings.Settings = list;

            return settings;
        }
    }
}
