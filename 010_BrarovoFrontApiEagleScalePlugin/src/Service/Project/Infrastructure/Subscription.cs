/*
 * Connects the plugin to the host. Start registers the scale factory and subscribes to culture
 * changes, keeping both returned handles in one CompositeDisposable, and Stop disposes that
 * collection. On each culture change, the new culture and UI culture are applied as the process
 * defaults and to the thread that runs the callback.
 */
using System;
using System.Globalization;
using System.Reactive.Disposables;
using System.Threading;
using Brarovo.Front.Api.Devices;
using Brarovo.Front.Api.Data.Organization;
using Brarovo.Front.Api.EagleScalePlugin.Interfaces;

namespace Brarovo.Front.Api.EagleScalePlugin.Service.Project.Infrastructure
{
    internal sealed class Subscription : IHostedService
    {
        private readonly IScaleFactory _scaleFactory;
        private readonly CompositeDisposable _subscriptions;
        private readonly IPluginContextWrapper _pluginContext;
        public Subscription(IPluginContextWrapper pluginContext, IScaleFactory scaleFactory)
        {
            _scaleFactory = scaleFactory;
            _subscriptions = new CompositeDisposable();
            _pluginContext = pluginContext;
        }
        public void Start()
        {
            Subscribe();
        }

        public void Stop()
        {
            Unsubscribe();
        }
        private void Subscribe()
        {
            // The returned handle is kept so that Stop disposes it along with the rest.
            _subscriptions.Add(_pluginContext.Operation.RegisterScaleFactory(_scaleFactory));
            // Item1 is passed as the culture and Item2 as the UI culture.
            _subscriptions.Add(_pluginContext.Notification.CurrentCultureChanged.Subscribe(xc => InitLocalization(xc.Item1, xc.Item2)));
        }
        private void Unsubscribe()
        {
            _subscriptions.Dispose();
        }
        private void InitLocalization(CultureInfo? culture = null, CultureInfo? uiCulture = null)
        {
            // The code falls back to the host terminal's settings only when both values are null.
            // A single null value is applied as it is.
            if (culture == null && uiCulture == null)
            {
                IHostTerminalSettings hostTerminalSettings = _pluginContext.Operation.GetHostTerminalSettings();
                culture = hostTerminalSettings.Culture;
                uiCulture = hostTerminalSettings.UICulture;
            }
            // ParseWeight reads CultureInfo.CurrentCulture, so the culture set here can decide
            // which decimal separator the reader substitutes.
            CultureInfo.DefaultThreadCurrentUICulture = uiCulture;
            CultureInfo.DefaultThreadCurrentCulture = culture;
            Thread.CurrentThread.CurrentUICulture = uiCulture!;
            Thread.CurrentThread.CurrentCulture = culture!;
        }
    }
}
