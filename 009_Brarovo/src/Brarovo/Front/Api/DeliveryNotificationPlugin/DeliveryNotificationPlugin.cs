/*
 * Starts the delivery notification plug-in inside the host. The constructor installs a
 * synchronization context, builds the service container, checks the license and the settings, and
 * makes sure a WPF dispatcher exists for later dialogs. A failure in any of these steps is caught,
 * reported to the host and followed by PluginContext.Shutdown(). The container sits in a
 * disposable group, so Dispose tears it down before it stops a dispatcher that the plug-in started
 * itself.
 */
using System;
using System.Reactive.Disposables;
using System.Threading;
using Microsoft.Extensions.DependencyInjection;
using Brarovo.Front.Api.Attributes;
using Brarovo.Front.Api.DeliveryNotificationPlugin.Extension;
using Brarovo.Front.Api.DeliveryNotificationPlugin.Interfaces;
using Brarovo.Front.Api.DeliveryNotificationPlugin.Resources;
using Brarovo.Front.Api.DeliveryNotificationPlugin.Service.Project;
using Brarovo.Front.Api.DeliveryNotificationPlugin.Service.Project.Infrastructure;
using Brarovo.Front.Api.DeliveryNotificationPlugin.Service.Project.Validators;
using Brarovo.Front.Api.Exceptions;

namespace Brarovo.Front.Api.DeliveryNotificationPlugin
{
    [PluginLicenseModuleId(0)]
    public class DeliveryNotificationPlugin : IFrontPlugin, IDisposable
    {
        internal static readonly SynchronizationContext _mainSynchronizationContext = new SynchronizationContext();

        private readonly CompositeDisposable _subscriptions = new();

        private readonly IServiceProvider _serviceProvider;

        private readonly IValidator _validator;

        // Set when this plug-in started its own Application, not while it uses the host's.
        private static bool _ownDispatcher;

        public DeliveryNotificationPlugin()
        {
            PluginContext.Log.StartMethod();
            try
            {
                SynchronizationContext.SetSynchronizationContext(_mainSynchronizationContext);

                var di = new DIContainer();
                _serviceProvider = di.Services;
                _validator = _serviceProvider.GetRequiredService<IValidator>();
                // Added to the group so that disposing the group in Dispose also stops and
                // disposes the container.
                _subscriptions.Add(di);

                // Either failed check throws into the catch below, which treats it like any other
                // startup error. The validator's text becomes the message.
                if (!LicenseValidator.IsLicenseValid())
                {
                    throw new PluginSettingsException(Language.DeveloperLicenseIsNotSupported);
                }

                if (!_validator.IsValidConfig(out string error))
                {
                    throw new PluginSettingsException(error);
                }

                InitializeUiDispatcher();

                PluginContext.Operations.AddNotificationMessage($"{Language.PluginStartedSuccessfully} {GlobalConst.NamePlugin}", GlobalConst.NamePlugin);
                
                PluginContext.Log.DebugInfo($"Plugin {GlobalConst.NamePlugin} started successfully");
            }
            catch (Exception ex)
            {
                // Reports the failure to the operator and asks the host to shut the plug-in down,
                // instead of letting the exception leave the constructor.
                PluginContext.Operations.AddErrorMessage($"{Language.PluginFailedToStart} {GlobalConst.NamePlugin}", GlobalConst.NamePlugin);
                PluginContext.Log.DebugError("Plugin not started", ex);
                PluginContext.Shutdown();
            }
        }

        public void Dispose()
        {
            // Errors are only logged, so disposal never throws into the host.
            try
            {
                _subscriptions.Dispose();
                ShutdownUiDispatcher();
            }
            catch (Exception e)
            {
                PluginContext.Log.DebugError(e);
            }
        }

        private static void InitializeUiDispatcher()
        {
            // When the host already runs a WPF application, its dispatcher is reused and nothing
            // is started.
            if (System.Windows.Application.Current != null)
            {
                return;
            }

            using var uiThreadStartedSignal = new ManualResetEvent(false);

            var thread = new Thread(() =>
            {
                // OnExplicitShutdown keeps the application and its dispatcher alive after each
                // notification dialog closes. Only the explicit shutdown in ShutdownUiDispatcher
                // ends it.
                var app = new System.Windows.Application
                {
                    ShutdownMode = System.Windows.ShutdownMode.OnExplicitShutdown
                };
                _ownDispatcher = true;

                System.Windows.StartupEventHandler onStartup = null;
                // Startup is raised from inside Run, so the signal fires only once the application
                // is running. The handler then removes itself.
                onStartup = (s, e) =>
                {
                    uiThreadStartedSignal.Set();
                    app.Startup -= onStartup;
                };
                app.Startup += onStartup;

                app.Run();
            });

            // WPF requires a single-threaded apartment for its UI thread.
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();

            // Blocks the constructor until Application.Current is set, so OrderNotification can
            // use its dispatcher right away.
            uiThreadStartedSignal.WaitOne();
        }

        private static void ShutdownUiDispatcher()
        {
            // Asynchronous, so it does not wait for the dispatcher to stop. The host's own
            // dispatcher is left running.
            if (_ownDispatcher)
                System.Windows.Application.Current?.Dispatcher.BeginInvokeShutdown(System.Windows.Threading.DispatcherPriority.Normal);
        }
    }
}
