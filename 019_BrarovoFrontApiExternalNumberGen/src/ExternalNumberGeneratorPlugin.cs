using Brarovo.Front.Api.Attributes;
using Brarovo.Front.Api.Exceptions;
using Brarovo.Front.Api.ExternalNumberGeneratorPlugin.Extension;
using Brarovo.Front.Api.ExternalNumberGeneratorPlugin.Resources;
using Brarovo.Front.Api.ExternalNumberGeneratorPlugin.Service.Project;
using Brarovo.Front.Api.ExternalNumberGeneratorPlugin.Service.Project.Infrastructure;
using Brarovo.Front.Api.ExternalNumberGeneratorPlugin.Service.Project.Validators;
using System.Reactive.Disposables;
using System.Threading;

namespace Brarovo.Front.Api.ExternalNumberGeneratorPlugin
{
    /// <summary>
    /// Plugin entry point.
    /// </summary>
#if !DEBUG
    [PluginLicenseModuleId(21094301)]
#endif
    public class ExternalNumberGeneratorPlugin : IFrontPlugin
    {
        internal static readonly SynchronizationContext _mainSynchronizationContext = new SynchronizationContext();

        private readonly CompositeDisposable _subscriptions = new CompositeDisposable();

        public ExternalNumberGeneratorPlugin()
        {
            PluginContext.Log.StartMethod();
            try
            {
                SynchronizationContext.SetSynchronizationContext(_mainSynchronizationContext);
                var ioc = new DIContainer();
                _subscriptions.Add(ioc);

                if (!LicenseValidator.IsLicenseValid())
                {
                    throw new PluginSettingsException(Language.DeveloperLicenseIsNotSupported);
                }

                PluginContext.Operations.AddNotificationMessage(Language.PluginStartedSuccessfully + " " + GlobalConst.NamePlugin,
                    GlobalConst.NamePlugin);
                PluginContext.Log.DebugInfo($"Plugin {GlobalConst.NamePlugin} started successfully");
            }
            catch (System.Exception e)
            {
                PluginContext.Operations.AddErrorMessage(Language.PluginFailedToStart + " " + GlobalConst.NamePlugin,
                    GlobalConst.NamePlugin);
                PluginContext.Log.DebugError("Plugin not started", e);
                PluginContext.Shutdown();
            }
        }

        public void Dispose() => _subscriptions.Dispose();
    }
}
