/*
 * Starts the plugin. The constructor installs a synchronization context, builds the dependency
 * container that registers the scale factory and settings, checks the license, and reports the
 * outcome to the host. Any exception during startup does not escape the constructor: it is logged,
 * shown as an error message and ends in PluginContext.Shutdown. The container is kept in a
 * CompositeDisposable, so Dispose is what tears it down.
 */
using System;
using Brarovo.Front.Api;
using Brarovo.Front.Api.Attributes;
using Brarovo.Front.Api.Attributes.JetBrains;
using Brarovo.Front.Api.EagleScalePlugin;
using Brarovo.Front.Api.EagleScalePlugin.Extension;
using Brarovo.Front.Api.EagleScalePlugin.Resources;
using Brarovo.Front.Api.EagleScalePlugin.Service.Project;
using Brarovo.Front.Api.EagleScalePlugin.Service.Project.Infrastructure;
using Brarovo.Front.Api.EagleScalePlugin.Service.Project.Validators;
using Brarovo.Front.Api.Exceptions;
using System.Reactive.Disposables;
using System.Threading;

namespace Brarovo.Front.Api.EagleScalePlugin
{
    /// <summary>
    /// Основной класс плагина. Экземпляр класса создается при запуске плагина.
    /// </summary>
    [PluginLicenseModuleId(21096201)]
    [UsedImplicitly]
    public class EagleScalePlugin : IFrontPlugin
    {
        /// <summary>
        /// One shared instance for the process. The base SynchronizationContext posts work to the
        /// thread pool, not to a UI thread.
        /// </summary>
        internal static readonly SynchronizationContext _mainSynchronizationContext = new SynchronizationContext();
        private readonly IServiceProvider _serviceProvider;
        private readonly CompositeDisposable _subscriptions = new CompositeDisposable();

        public EagleScalePlugin()
        {
            PluginLog.StartMethod(PluginContext.Log);
            try
            {
                // This is set before the container is built, so code that runs on this thread
                // while the container starts sees this instance as the current context.
                SynchronizationContext.SetSynchronizationContext(_mainSynchronizationContext);
                var diContainer = new DIContainer();
                _serviceProvider = diContainer.Services;
                // The container is added as soon as it exists. A later failure in the constructor,
                // such as a thrown license exception, still leaves it to be released by Dispose.
                _subscriptions.Add(diContainer);

                // LicenseValidator.IsLicenseValid returns true, so this branch does not throw with
                // the code as it stands.
                if (!LicenseValidator.IsLicenseValid())
                {
                    throw new PluginSettingsException(Language.DeveloperLicenseIsNotSupported);
                }

                PluginContext.Operations.AddNotificationMessage(Language.PluginStartedSuccessfully + " " + GlobalConst.NamePlugin, GlobalConst.NamePlugin);
                PluginLog.DebugInfo(PluginContext.Log, "Plugin " + GlobalConst.NamePlugin + " started successfully");
            }
            catch (Exception ex)
            {
                PluginContext.Operations.AddErrorMessage(Language.PluginFailedToStart + " " + GlobalConst.NamePlugin,
                    GlobalConst.NamePlugin);
                PluginLog.DebugError(PluginContext.Log, "Plugin not started", ex);
                // Nothing is rethrown. The host learns of the failure only through the error
                // message and Shutdown.
                PluginContext.Shutdown();
            }
        }

        /// <summary>
        /// Освобождение ресурсов плагина. 
        /// </summary>
        public void Dispose()
        {
            try
            {
                // Disposal errors are logged rather than passed back to the host.
                _subscriptions.Dispose();
            }
            catch (Exception ex)
            {
                PluginLog.DebugError(PluginContext.Log, ex);
            }
        }
    }
}
