/*
 * Reads the filtering flag and the source keys from the application settings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Brarovo.Front.Api.DeliveryNotificationPlugin.Interfaces;
using Brarovo.Front.Api.DeliveryNotificationPlugin.Properties;

namespace Brarovo.Front.Api.DeliveryNotificationPlugin.Service.Project
{
    internal class SettingsService : ISettingsService
    {
        public bool UseFilteringMode => Settings.Default.UseFilteringMode;

        /// <summary>
        /// A missing key collection yields an empty sequence, and each element is cast to string.
        /// </summary>
        public IEnumerable<string> APIKey => Settings.Default.APIKey?.Cast<string>() ?? Array.Empty<string>();
    }
}
