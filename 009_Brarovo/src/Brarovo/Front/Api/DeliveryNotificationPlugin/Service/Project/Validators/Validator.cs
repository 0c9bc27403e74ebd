/*
 * Validates the plug-in settings by reflection. Every public property of ISettingsService is read
 * from the injected settings, and types in a skip list are ignored. Properties marked with an
 * attribute named NullableAttribute are only logged. Any other property whose value is not a
 * non-empty string adds a message to the error text, and IsValidConfig succeeds exactly when that
 * text is empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using Brarovo.Front.Api.DeliveryNotificationPlugin.Extension;
using Brarovo.Front.Api.DeliveryNotificationPlugin.Interfaces;
using Brarovo.Front.Api.DeliveryNotificationPlugin.Resources;

namespace Brarovo.Front.Api.DeliveryNotificationPlugin.Service.Project.Validators
{
    internal sealed class Validator : IValidator
    {
        /// <summary>
        /// Matched by type name only, so any attribute class with this name makes a property
        /// optional.
        /// </summary>
        private const string ConfigAttribute = "NullableAttribute";

        private const string _logNullMessage = "is null or empty";

        private readonly ISettingsService _settingsProvider;

        private readonly ILog _log;

        /// <summary>
        /// Compared by exact type. A property declared as IEnumerable&lt;string&gt; is skipped, but
        /// one declared as List&lt;string&gt; would be checked as a string.
        /// </summary>
        private readonly List<Type> _skipTypes;

        public Validator(IPluginContextWrapper pluginContext, ISettingsService settings)
        {
            _settingsProvider = settings;
            _log = pluginContext.Log;

            _skipTypes = new List<Type>
            {
                typeof(int),
                typeof(double),
                typeof(bool),
                typeof(IEnumerable<string>),
                typeof(TimeSpan),
                typeof(DateTime),
                typeof(System.Collections.Specialized.StringCollection),
            };
        }

        // проверка настроек плагина
        public bool IsValidConfig(out string error)
        {
            _log.StartMethod();
            error = CheckStringSetting();
            var result = true;

            _log.DebugInfo("_settingsProvider is :", _settingsProvider);
            if (!string.IsNullOrEmpty(error))
            {
                result = false;
            }

            _log.FinishMethod("result is", result);
            return result;
        }

        private string CheckStringSetting()
        {
            _log.StartMethod();
            var error = new StringBuilder();
            foreach (var property in typeof(ISettingsService).GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                string propertyName = property.Name;
                if (_skipTypes.Contains(property.PropertyType))
                {
                    continue;
                }

                if (property.CustomAttributes.Any(a => a.AttributeType.Name == ConfigAttribute))
                {
                    _log.DebugWarn(propertyName + $" {_logNullMessage}");
                    continue;
                }

                // A value that is not a string becomes null through "as", so such a property is
                // reported as empty.
                if (string.IsNullOrEmpty(property.GetValue(_settingsProvider) as string))
                {
                    _log.DebugError(propertyName + $" {_logNullMessage}");
                    // Messages go into the same builder, so several failures form one error
                    // string.
                    error.Append(propertyName + "  " + Language.IsNullOrEmpty);
                }
            }
            _log.FinishMethod();
            return error.ToString();
        }
    }
}
