/*
 * Hosted service that listens to host notifications. Changed delivery orders that pass the
 * delivery service's check are recorded by id and then passed to the order notifier. Culture
 * changes reset both the default and the current thread cultures. Start creates both subscriptions
 * in one composite, and Stop disposes it.
 */
using System;
using System.Globalization;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Threading;
using Brarovo.Front.Api.Data.Common;
using Brarovo.Front.Api.Data.Orders;
using Brarovo.Front.Api.DeliveryNotificationPlugin.Extension;
using Brarovo.Front.Api.DeliveryNotificationPlugin.Interfaces;

namespace Brarovo.Front.Api.DeliveryNotificationPlugin.Service.Project.Infrastructure
{
  internal sealed class Subscription : IHostedService
  {
    /// <summary>
    /// Holds both subscriptions so that Stop releases them together; once it is disposed, anything
    /// added later is disposed at once, so Start after Stop does not resubscribe.
    /// </summary>
    private readonly CompositeDisposable _subscriptions;
    private readonly IPluginContextWrapper _pluginContext;

    private IDeliveryService _deliveryService;
    private IOrderNotification _orderNotification;

    public Subscription(IPluginContextWrapper pluginContext,
                        IDeliveryService deliveryService,
                        IOrderNotification orderNotification)
    {
      _deliveryService = deliveryService;
      _orderNotification = orderNotification;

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
      // For each change, the pipeline takes the changed entity and keeps it only if
      // NeedNotification returns true. It then records the entity's id and calls Notification, so
      // the id is already recorded when the notification runs.
      _subscriptions.Add(_pluginContext.Notification
                                       .DeliveryOrderChanged
                                       .Select((EntityChangedEventArgs<IDeliveryOrder> e) => e.Entity)
                                       .Where(_deliveryService.NeedNotification)
                                       .Do(x => _deliveryService.AddToDeliveryOrdersCollection(x.Id))
                                       .Subscribe(_orderNotification.Notification));

      _subscriptions.Add(_pluginContext.Notification
                                       .CurrentCultureChanged
                                       .Subscribe(xc => InitLocalization(xc.Item1, xc.Item2)));
    }

    private void Unsubscribe()
    {
      _subscriptions.Dispose();
    }

    private void InitLocalization(CultureInfo culture = null, CultureInfo uiCulture = null)
    {
      // Host terminal settings are read only when both values are null; if just one is null, that
      // null is assigned as is.
      if (culture == null && uiCulture == null)
      {
        var settings = _pluginContext.Operation.GetHostTerminalSettings();
        culture = settings.Culture;
        uiCulture = settings.UICulture;
      }

      // The defaults apply to threads that have no culture set explicitly, while the last two
      // lines change the thread running this callback.
      CultureInfo.DefaultThreadCurrentUICulture = uiCulture;
      CultureInfo.DefaultThreadCurrentCulture = culture;
      Thread.CurrentThread.CurrentUICulture = uiCulture;
      Thread.CurrentThread.CurrentCulture = culture;
    }
  }
}
