/*
 * A hosted service that connects the plugin to host events. On start it applies the terminal's
 * cultures, routes before-cheque notifications to INotifications, registers the cheque task
 * processor and follows culture changes. Every registration goes into one CompositeDisposable, and
 * StopAsync or DisposeAsync disposes it to detach them all.
 */
#nullable enable
using System;
using System.Globalization;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.Hosting;
using Brarovo.Front.Api.Data.Organization;
using Brarovo.Front.Api.Devices;
using Brarovo.Front.Api.ExternalNumberGeneratorPlugin.Interfaces;
using Brarovo.Front.Api.UI;
using IAsyncDisposable = System.IAsyncDisposable;

namespace Brarovo.Front.Api.ExternalNumberGeneratorPlugin.Service.Project.Infrastructure
{
    internal sealed class Subscription : IHostedService, IAsyncDisposable
    {
        private readonly System.Reactive.Disposables.CompositeDisposable _subscriptions;
        private readonly IChequeTaskProcessor _chequeTaskProcessor;
        private readonly IPluginContextWrapper _pluginContext;
        private readonly INotifications _notifications;

        public Subscription(
            IPluginContextWrapper pluginContext,
            IChequeTaskProcessor chequeTaskProcessor,
            INotifications notifications)
        {
            _chequeTaskProcessor = chequeTaskProcessor;
            _subscriptions = new System.Reactive.Disposables.CompositeDisposable();
            _pluginContext = pluginContext;
            _notifications = notifications;
        }
#pragma warning disable VSTHRD002
        /// <summary>
        /// Shares Unsubscribe with StopAsync; disposing a CompositeDisposable a second time does
        /// nothing, so both paths can run.
        /// </summary>
        public ValueTask DisposeAsync()
        {
            Unsubscribe();
            // default is an already completed ValueTask.
            return default;
        }
#pragma warning restore VSTHRD002

        public Task StartAsync(CancellationToken cancellationToken)
        {
            Subscribe();
            return Task.CompletedTask;
        }

        public Task StopAsync(CancellationToken cancellationToken)
        {
            Unsubscribe();
            return Task.CompletedTask;
        }

        private void Subscribe()
        {
            // Starts from the host terminal's cultures, then follows each change.
            InitLocalization();
            // Each returned subscription goes into the composite so that Unsubscribe removes it.
            _subscriptions.Add(_pluginContext.Notification.BeforeDoCheque
                .Subscribe(_notifications.BeforeDoCheque));
            _subscriptions.Add(_pluginContext.Operation
                .RegisterChequeTaskProcessor(_chequeTaskProcessor));
            _subscriptions.Add(_pluginContext.Notification.CurrentCultureChanged
                .Subscribe(xc => InitLocalization(xc.newValue, xc.uiCultureNewValue)));
        }

        private void Unsubscribe()
        {
            _subscriptions.Dispose();
        }

        private void InitLocalization(CultureInfo? culture = null, CultureInfo? uiCulture = null)
        {
            // Only a call with no cultures reads the host terminal settings; the change handler
            // passes the new values directly.
            if (culture == null && uiCulture == null)
            {
                IHostTerminalSettings settings = _pluginContext.Operation.GetHostTerminalSettings();
                culture = settings.Culture;
                uiCulture = settings.UICulture;
            }

            // Sets the process-wide defaults and also the calling thread's own cultures.
            CultureInfo.DefaultThreadCurrentUICulture = uiCulture;
            CultureInfo.DefaultThreadCurrentCulture = culture;
            Thread.CurrentThread.CurrentUICulture = uiCulture;
            Thread.CurrentThread.CurrentCulture = culture;
        }
    }
}
