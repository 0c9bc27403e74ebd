/*
 * Builds and starts a generic host whose container holds the plugin's singleton services and its
 * Subscription hosted service.
 */
using System;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Brarovo.Front.Api.Devices;
using Brarovo.Front.Api.ExternalNumberGeneratorPlugin.Interfaces;
using Brarovo.Front.Api.ExternalNumberGeneratorPlugin.Service.ChequeTaskProcessor;

namespace Brarovo.Front.Api.ExternalNumberGeneratorPlugin.Service.Project.Infrastructure
{
    /// <summary>
    /// Your plugin IOC container.
    /// </summary>
    internal class DIContainer : IDisposable
    {
        internal IHost ServiceHost { get; private set; }

        internal DIContainer()
        {
            var builder = Host.CreateDefaultBuilder();
            builder.ConfigureServices(RegisterServices);
            ServiceHost = builder.Build();
            // Start runs each hosted service's StartAsync before it returns, so Subscription
            // attaches to host events while the plugin constructor is still running.
            ServiceHost.Start();
        }

        private static void RegisterServices(HostBuilderContext context, IServiceCollection services)
        {
            services.AddSingleton<IChequeTaskProcessor, PluginChequeTaskProcessor>();
            services.AddSingleton<IPluginContextWrapper, PluginContextWrapper>();
            services.AddSingleton<INotifications, Notifications>();
            services.AddHostedService<Subscription>();
        }

        public void Dispose()
        {
            try
            {
                // Any exception raised while the host is disposed is discarded, so plugin shutdown
                // continues.
                ServiceHost.Dispose();
            }
            catch (Exception)
            {
                //ignore
            }
        }
    }
}
