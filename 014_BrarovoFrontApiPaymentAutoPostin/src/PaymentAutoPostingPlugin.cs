/*
 * Posts payments for delivery orders automatically. On the main terminal only, the constructor
 * subscribes to delivery order change notifications, and each change runs PostingPaymentToDelivery
 * on the changed order. That method checks that the order snapshot is current, has a NotPaid
 * payment and is Ready. It then either processes the unpaid payments as prepayments or pays the
 * whole order, retrying on failures. Dispose releases the subscriptions kept in the shared stack.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Threading;
using Brarovo.Front.Api.Attributes;
using Brarovo.Front.Api.Data.Brd;
using Brarovo.Front.Api.Data.Orders;
using Brarovo.Front.Api.Data.Payments;
using Brarovo.Front.Api.Exceptions;
using Brarovo.Front.Api.PaymentAutoPostingPlugin.Resources;
using Brarovo.Front.Api.Data.Security;


namespace Brarovo.Front.Api.PaymentAutoPostingPlugin
{
    [PluginLicenseModuleId(21073618)]
    public class PaymentAutoPostingPlugin : IFrontPlugin
    {
        /// <summary>
        /// Holds each subscription the constructor makes; Dispose pops them, so the last one added
        /// is released first.
        /// </summary>
        private readonly Stack<IDisposable> subscriptions = new Stack<IDisposable>();

        /// <summary>
        /// The loop runs while the retry counter is at most this value, so a call makes up to four
        /// attempts.
        /// </summary>
        private const int DefaultRetryCount = 3;

        public PaymentAutoPostingPlugin()
        {
            PluginContext.Log.Info("Initializing PaymentAutoPostingPlugin");

            try
            {
                // On any other terminal the plugin warns the user, asks the host to shut it down
                // and subscribes to nothing.
                if (!PluginContext.Operations.GetHostTerminalSettings().IsMainTerminal)
                {
                    PluginContext.Log.Info("PaymentAutoPostingPlugin.ctor :: The plugin could be started only on the main terminal");
                    PluginContext.Operations.AddWarningMessage(Resource.ResourceManager.GetString("OnlyMainTerminal", CultureInfo.CurrentCulture), Resource.PaymentAutoPostingPlugin, null);
                    // Shutdown is requested and no subscription is made.
                    PluginContext.Shutdown(null);
                    return;
                }

                // The handler receives the order entity from the notification; the returned
                // subscription is kept so Dispose can end it.
                subscriptions.Push(PluginContext.Notifications.DeliveryOrderChanged.Subscribe(x => PostingPaymentToDelivery(x.Entity)));

            }
            catch (Exception ex)
            {
                // A failure here is only logged, so the constructor still completes, possibly with
                // no subscription made.
                PluginContext.Log.Error("PaymentAutoPostingPlugin did not start. Exception: " + ex.Message);
            }

            PluginContext.Log.Info("PaymentAutoPostingPlugin started");
        }

        public void PostingPaymentToDelivery(IDeliveryOrder entity)
        {
            // Ensures the in-use warning is shown to the user at most once per call, however many
            // retries follow.
            bool isShowMessage = false;
            bool isSuccess = false;
            int currentRetry = 0;

            // Each failed attempt raises currentRetry; attempts run with values 0, 1, 2 and 3, so
            // the fourth failure ends the loop after its 3-second pause.
            while (!isSuccess && currentRetry <= DefaultRetryCount)
            {
                try
                {
                    // Проверка на изменние документа в процессе обработки.
                    var changes = PluginContext.Operations.GetChangedDeliveryOrders(entity.Revision);
                    // A newer revision on the host means this snapshot is stale, so the method
                    // stops without retrying or posting anything.
                    if (entity.Revision != changes.RevisionTo)
                        break;

                    // Проверка на отсутствие платежей
                    if (entity.Payments == null || entity.Payments.Count() == 0) {
                        var logMessage = $"PaymentAutoPostingPlugin.PostingPaymentToDelivery :: There was no payments for order {entity.Id}";
                        PluginContext.Log.Info(logMessage);
                        break;
                    }

                    // Есть ли среди платежей неоплаченные
                    if (!entity.Payments.Any(x => x.Status == PaymentStatus.NotPaid))
                        break;

                    // Если заказ не готов, заканчиваем работу.
                    if (entity.DeliveryStatus != DeliveryStatus.Ready)
                        break;

                    // Reached only when the order has payments, at least one of them is NotPaid
                    // and the order is Ready. NotConfirmed payments count toward the sum too: 300
                    // NotPaid plus 200 NotConfirmed gives 500.
                    decimal sumPayment = 0M;

                    foreach (var payment in entity.Payments.Where(x => x.Status == PaymentStatus.NotPaid || x.Status == PaymentStatus.NotConfirmed))
                    {
                        sumPayment += payment.Sum;
                    }

                    PluginContext.Operations.CreateEditSession();
                    // A failed pin authentication throws here and is caught by the general handler
                    // below, so it is retried like any other error.
                    var credentials = PluginContext.Operations.GetCredentials();
                    // With ResultSum 600 against 500, only the NotPaid payments are processed as
                    // prepayments and PayOrder is not called; with ResultSum 500 or less, the
                    // whole order is paid through PayOrder.
                    if (entity.ResultSum > sumPayment)
                    {
                        foreach (var payment in entity.Payments.Where(x => x.Status == PaymentStatus.NotPaid))
                        {
                            // Если платеж не оплачен, проведем его как предварительный
                            PluginContext.Operations.ProcessPrepay(entity, payment, credentials);
                            var infoMsg = string.Format(
                                "PaymentAutoPostingPlugin.PostingPaymentToDelivery :: Order {0}: Payment for {1} was successfully processed",
                                entity.Id, payment.Sum);
                            PluginContext.Log.Info(infoMsg);
                        }
                        isSuccess = true;
                    }
                    else
                    {
                        //если полная сумма заказа уже получена, то закрываем заказ
                        PluginContext.Operations.PayOrder(entity, true, credentials);
                        var infoMsg = string.Format("PaymentAutoPostingPlugin.PostingPaymentToDelivery :: Order {0} was successfully paid",
                            entity.Id);
                        PluginContext.Log.Info(infoMsg);
                        isSuccess = true;
                    }

                    if (isSuccess)
                        break;
                }
                catch (EntityAlreadyInUseException ex)
                {
                    // Lock conflicts, concurrent modifications and use conflicts are each logged
                    // and retried after a 3-second pause; only the in-use case also warns the
                    // user.
                    PluginContext.Log.Error(
                        $"PostingPaymentToDelivery order :: {entity.Id} :: Exception: {ex.Message}. StackTrace: {ex.StackTrace}");

                    if (!isShowMessage)
                    {
                        PluginContext.Operations.AddWarningMessage(Resource.ResourceManager.GetString("OrderIsAlreadyInUse", CultureInfo.CurrentCulture), Resource.PaymentAutoPostingPlugin, TimeSpan.FromSeconds(15));
                        isShowMessage = true;
                    }
                    currentRetry++;
                    // The pause blocks the thread running the notification handler.
                    Thread.Sleep(3000);
                }
                catch (EntityModifiedException ex)
                {
                    PluginContext.Log.Error(
                        $"PostingPaymentToDelivery order :: {entity.Id} :: Exception: {ex.Message}. StackTrace: {ex.StackTrace}");
                    currentRetry++;
                    Thread.Sleep(3000);
                }
                catch (EntityUsingException ex)
                {
                    PluginContext.Log.Error(
                        $"PostingPaymentToDelivery order :: {entity.Id} :: Exception: {ex.Message}. StackTrace: {ex.StackTrace}");
                    currentRetry++;
                    Thread.Sleep(3000);
                }
                catch (Exception ex)
                {
                    // Any other exception is also counted and retried, so a persistent error is
                    // logged four times before the method gives up.
                    PluginContext.Log.Error($"Error while PostingPaymentToDelivery for order {entity.Id}: {ex.Message}. StackTrace: {ex.StackTrace}");
                    currentRetry++;
                    Thread.Sleep(3000);
                }
            }
        }


        public void Dispose()
        {
            // Stops when the stack is empty, so a second Dispose call only logs again.
            while (subscriptions.Any())
            {
                IDisposable subscription = subscriptions.Pop();
                try
                {
                    subscription.Dispose();
                }
#pragma warning disable 168
                catch (System.Runtime.Remoting.RemotingException ex)
#pragma warning restore 168
                {
                    // Игнорировать, т.к. при остановке плагина подписки могут быть уже удалены
                }
            }
            PluginContext.Log.Info("PaymentAutoPostingPlugin stopped");
        }
    }
}
