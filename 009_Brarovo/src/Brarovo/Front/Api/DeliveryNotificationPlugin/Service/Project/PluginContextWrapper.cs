/*
 * Exposes the static PluginContext services as virtual instance properties, so services get them
 * through the container. Each read returns whatever PluginContext holds at that moment.
 */
using Brarovo.Front.Api.DeliveryNotificationPlugin.Interfaces;

namespace Brarovo.Front.Api.DeliveryNotificationPlugin.Service.Project
{
    internal class PluginContextWrapper : IPluginContextWrapper
    {
        public virtual ILog Log => PluginContext.Log;

        public virtual IOperationService Operation => PluginContext.Operations;

        public virtual IPluginIntegrationService Integration => PluginContext.Integration;

        public virtual INotificationService Notification => PluginContext.Notifications;
    }
}
