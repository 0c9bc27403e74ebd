/*
 * Builds the plug-in's service provider. The constructor registers all services, builds the
 * provider and calls StartHost on it, and Dispose calls StopHost before disposing the provider.
 * Each disposal step has its own try, so a failure in StopHost still lets the provider be
 * disposed, and both failures are only logged.
 */
using Microsoft.Extensions.DependencyInjection;
using Brarovo.Front.Api.DeliveryNotificationPlugin.Extension;
using Brarovo.Front.Api.DeliveryNotificationPlugin.Interfaces;
using Brarovo.Front.Api.DeliveryNotificationPlugin.Service.Project.Validators;
using Brarovo.Front.Api.DeliveryNotificationPlugin.Service.Project.WPfWindows.Views;
using System;

namespace Brarovo.Front.Api.DeliveryNotificationPlugin.Service.Project.Infrastructure
{
    internal class DIContainer : IDisposable
    {
        /// <summary>
        /// Captured at construction, so Dispose can still log after the provider is gone.
        /// </summary>
        private readonly ILog _log = PluginContext.Log;
        
        internal readonly ServiceProvider Services;

        internal DIContainer()
        {
            var services = new ServiceCollection();
            RegisterServices(services);

            // The provider is built only after every registration, since later additions to the
            // collection would not reach it.
            Services = services.BuildServiceProvider();
            Services.StartHost();
        }

        /// <summary>
        /// Регистрация сервисов в DI 
        /// </summary>
        /// <remarks>
        /// Сервисы, относящиеся к UI, всегда AddTransient. Для остальных можно указывать AddSingleton
        /// </remarks>
        /// <param name="services"></param> 
        private void RegisterServices(IServiceCollection services)
        {
            services.AddTransient<IDeliveryInfoWindowService, DeliveryInfoWindowService>();
            
           
             // Singletons share one instance across the plug-in. DeliveryService in particular
             // keeps its set of known order ids only as long as that single instance lives.
             services.AddSingleton<IPluginContextWrapper, PluginContextWrapper>();
            services.AddSingleton<IOrderNotification, OrderNotification>();
            services.AddSingleton<IDeliveryService, DeliveryService>();
            services.AddSingleton<ISettingsService, SettingsService>();
            services.AddSingleton<IValidator, Validator>();
            //Windows и их view models
            services.AddTransient<DeliveryInfoWindow>();

            //herderService
            services.AddHostedService<Subscription>();
        }

        public void Dispose()
        {
            try
            {
                Services.StopHost();
            }
            catch (Exception e)
            {
                _log.DebugError(e);
            }

            try
            {
                Services.Dispose();
            }
            catch (Exception e)
            {
                _log.DebugError(e);
            }
        }
    }
}
