/*
 * Exposes the host's static plugin context through an injectable interface. Each property reads
 * PluginContext on every access, and because the properties are virtual, a derived class can
 * supply other services.
 */
using Brarovo.Front.Api.EagleScalePlugin.Interfaces;

namespace Brarovo.Front.Api.EagleScalePlugin.Service.Project
{
    internal class PluginContextWrapper : IPluginContextWrapper
    {
        public virtual ILog Log => PluginContext.Log;
        public virtual IOperationService Operation => PluginContext.Operations;
        public virtual IPluginIntegrationService Integration => PluginContext.Integration;
        public virtual INotificationService Notification => PluginContext.Notifications;
    }
}
