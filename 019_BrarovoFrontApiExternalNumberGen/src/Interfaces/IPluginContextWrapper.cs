namespace Brarovo.Front.Api.ExternalNumberGeneratorPlugin.Interfaces
{
    /// <summary>
    /// Instance access to the static plugin context, so services receive it through dependency
    /// injection and it can be replaced.
    /// </summary>
    internal interface IPluginContextWrapper
    {
        /// <summary>
        /// Logger that the PluginLog extension methods write to.
        /// </summary>
        ILog Log { get; }
        /// <summary>
        /// Layer of plugin internal operations.
        /// </summary>
        IOperationService Operation { get; }

        /// <summary>
        /// Service of integration with external plugins via plugin events.
        /// </summary>
        IPluginIntegrationService Integration { get; }

        /// <summary>
        /// Service to manage notifications.
        /// </summary>
        INotificationService Notification { get; }
    }
}
