/*
 * Builds the plugin's service provider and calls StartHost on it. The provider holds three
 * singletons, for the context wrapper, the scale settings and the scale factory, plus Subscription
 * as a hosted service. Dispose calls StopHost and then disposes the provider. Each step has its
 * own try, so a failure in the first still lets the second run, and errors are logged, not thrown.
 */
using System;
using Microsoft.Extensions.DependencyInjection;
using Brarovo.Front.Api.EagleScalePlugin.Extension;
using Brarovo.Front.Api.EagleScalePlugin.Interfaces;
using Brarovo.Front.Api.EagleScalePlugin.Service.ScaleFactories;
using Brarovo.Front.Api.Devices;

namespace Brarovo.Front.Api.EagleScalePlugin.Service.Project.Infrastructure
{
    internal class DIContainer : IDisposable
    {
        internal readonly ServiceProvider Services = null!;

        private readonly ILog _log = PluginContext.Log;

        internal DIContainer()
        {
            var services = new ServiceCollection();
            RegisterServices(services);
            Services = services.BuildServiceProvider();
            Services.StartHost();
        }

        private void RegisterServices(IServiceCollection services)
        {
            services.AddSingleton<IPluginContextWrapper, PluginContextWrapper>();
            // Registered as a singleton, so ScaleFactory and every EagleScale it creates see the
            // same settings object.
            services.AddSingleton<IScaleSettings, ScaleSettings>();
            services.AddSingleton<IScaleFactory, ScaleFactory>();
            services.AddHostedService<Subscription>();
        }

        public void Dispose()
        {
            try
            {
                Services.StopHost();
            }
            catch (Exception ex)
            {
                PluginLog.DebugError(_log, ex);
            }
            try
            {
                Services.Dispose();
            }
            catch (Exception ex)
            {
                PluginLog.DebugError(_log, ex);
            }
        }
    }
}
