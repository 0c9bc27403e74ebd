/*
 * Bundles the log, operation, integration and notification services as one dependency.
 */
namespace Brarovo.Front.Api.DeliveryNotificationPlugin.Interfaces
{
  internal interface IPluginContextWrapper
  {
    ILog Log { get; }

    IOperationService Operation { get; }

    IPluginIntegrationService Integration { get; }

    INotificationService Notification { get; }
  }
}
