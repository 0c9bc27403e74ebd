/*
 * Plugin entry point: registers the Yandex payment system with the front and closes the server
 * shift when the cafe session closes. Each registration handle goes on a stack that Dispose
 * unwinds in reverse order.
 */
using System;
using System.Collections.Generic;

using Brarovo.Front.Api.Attributes;
using Brarovo.Front.Api.Exceptions;
using Brarovo.Front.Api.Extensions;
using Brarovo.Front.Api.UI;

namespace Brarovo.Front.Api.YandexPlugin
{
    [PluginLicenseModuleId(21030408)]
    public class YandexPlugin : IFrontPlugin
    {
        private readonly Stack<IDisposable> subscriptions;

        public YandexPlugin()
        {
            subscriptions = new Stack<IDisposable>();

            PluginContext.Log.Info("YandexPlugin Payment Type Initialization started.");

            var paymentSystem = new YandexPaymentProcessor();
            try
            {
                // If registration throws a license or registration exception, the subscription
                // below is never made and the plugin shuts itself down.
                subscriptions.Push(PluginContext.Operations.RegisterPaymentSystem(paymentSystem, false));
                subscriptions.Push(PluginContext.Notifications.SubscribeOnCafeSessionClosing(Close));
            }
            catch (LicenseRestrictionException ex)
            {
                PluginContext.Log.Warn(ex.Message);
                PluginContext.Shutdown("YandexPlugin: Unable to initialize plugin");
            }
            catch (PaymentSystemRegistrationException ex)
            {
                PluginContext.Log.WarnFormat("Payment system '{0}': '{1}' wasn't registered. Reason: {2}",
                    paymentSystem.PaymentSystemKey, paymentSystem.PaymentSystemName, ex.Message);
                PluginContext.Shutdown("YandexPlugin: Unable to initialize plugin");
            }
        }

        public void Close(IReceiptPrinter rp, IViewManager vm)
        {
            // A failed or missing reply shows nothing to the user; Send has already logged it.
            if(Yandex.CloseSession()?.status == Status.OK)
            {
                PluginContext.Operations.AddNotificationMessage("Успешное закрытие смены", "Yandex");
            }
        }

        public void Dispose()
        {
            // Popping disposes the session subscription before the payment registration, the
            // reverse of their creation.
            while (subscriptions.Count > 0)
                subscriptions.Pop().Dispose();
        }
    }
}
