/*
 * Connects the front's payment callbacks to the server calls in Yandex. Pay converts the front
 * order into a Request and sends it. Pay turns a missing or non-OK reply, or any exception, into
 * PaymentActionFailedException. ReturnPayment and EmergencyCancelPayment do the same with a
 * reversal that carries only the order id. Silent payment is reported as unavailable and its entry
 * points throw NotSupportedException, while the remaining callbacks do nothing.
 */
using System;
using System.Linq;

using Brarovo.Front.Api.Data.Orders;
using Brarovo.Front.Api.Data.Payments;
using Brarovo.Front.Api.Exceptions;
using Brarovo.Front.Api.UI;
using Brarovo.Front.Api.Data.Organization;
using Brarovo.Front.Api.Data.Security;

namespace Brarovo.Front.Api.YandexPlugin
{
    public class YandexPaymentProcessor : MarshalByRefObject, IExternalPaymentProcessor
    {
        /// <summary>
        /// Returning null gives an infinite remoting lease, so the object is not disconnected by
        /// lease expiry while it is called from another domain.
        /// </summary>
        public override object InitializeLifetimeService() { return null; }

        #region Implementation of IExternalPaymentProcessor

        /// <summary>
        /// No data is gathered before payment; Pay works from the order alone.
        /// </summary>
        public void CollectData(
            Guid orderId,
            Guid paymentTypeId,
            IUser cashier,
            IReceiptPrinter printer,
            IViewManager viewManager,
            IPaymentDataContext context)
        {
        }

        /// <summary>
        /// Sends the whole order with items and add-ons, and the sum argument as the sum to charge,
        /// so a split payment charges only its part.
        /// </summary>
        public void Pay(
            decimal sum,
            IOrder order,
            Guid paymentTypeId,
            Guid transactionId,
            IPointOfSale pointOfSale,
            IUser cashier,
            IOperationService operations,
            IReceiptPrinter printer,
            IViewManager viewManager,
            IPaymentDataContext context)
        {
            try
            {
                Request request = new Request();

                request.order = new Order();
                // The order id is the key ReturnPayment later sends to reverse this payment.
                request.order.uniqueId = order.Id.ToString();
                request.order.sum = sum;
                // Order-level discount is full sum minus result sum, e.g. 1000 before discounts
                // and 850 after gives 150.
                request.order.discount = order.FullSum - order.ResultSum;
                request.order.items = new System.Collections.Generic.List<Item>();

                // Only undeleted product items are sent; other item kinds are dropped, and a
                // deleted product's modifiers are dropped with it.
                foreach (var pr in order?.Items?.Where(a => a is IOrderProductItem).Select(a => a as IOrderProductItem).Where(a => !a.Deleted))
                {
                    Item i = new Item();
                    i.quantity = pr.Amount;
                    i.price = pr.Product.Price;
                    i.sum = pr.ResultSum;
                    i.name = pr.Product.Name;
                    // Line discount is list price times quantity minus the result sum, e.g. price
                    // 100, quantity 2 and ResultSum 180 give 20; a surcharge makes it negative.
                    i.discount = i.price * i.quantity - i.sum;
                    request.order.items.Add(i);

                    // Each modifier follows its product as a separate line, so the server sees
                    // add-ons with their own prices and discounts.
                    foreach (var prm in pr.AssignedModifiers)
                    {
                        Item im = new Item();
                        im.name = prm.Product.Name;
                        im.quantity = prm.Amount;
                        im.price = prm.Product.Price;
                        im.sum = prm.ResultSum;
                        im.discount = im.price * im.quantity - im.sum;
                        request.order.items.Add(im);
                    }
                }

                Response response = Yandex.Pay(request);
                // A null reply or any status other than OK is a failed payment.
                if (response != null && response.status == Status.OK)
                {
                    return;
                }

                throw new PaymentActionFailedException(response?.message ?? "Ошибка при оплате");
            }
            catch (Exception ex)
            {
                // The exception thrown just above also lands here, so it is logged and rethrown
                // with the same message, like every other failure.
                PluginContext.Log.Error(ex.ToString());

                throw new PaymentActionFailedException(ex.Message);
            }
        }

        /// <summary>
        /// An emergency cancel is sent as the same reversal as a normal return.
        /// </summary>
        public void EmergencyCancelPayment(
            decimal sum,
            Guid? orderId,
            Guid paymentTypeId,
            Guid transactionId,
            IPointOfSale pointOfSale,
            IUser cashier,
            IReceiptPrinter printer,
            IViewManager viewManager,
            IPaymentDataContext context)
            => ReturnPayment(sum, orderId, paymentTypeId, transactionId, pointOfSale, cashier, printer, viewManager, context);

        public void ReturnPayment(
            decimal sum,
            Guid? orderId,
            Guid paymentTypeId,
            Guid transactionId,
            IPointOfSale pointOfSale,
            IUser cashier,
            IReceiptPrinter printer,
            IViewManager viewManager,
            IPaymentDataContext context)
        {
            try
            {
                // A null orderId throws here and reaches the handler below as a failed return.
                var order = PluginContext.Operations.GetOrderById(orderId.Value);
                Request request = new Request();
                request.order = new Order();
                // Only the order id is sent; the sum argument is not part of the reversal request.
                request.order.uniqueId = orderId.Value.ToString();
                Response response = Yandex.Return(request);
                // As in Pay, a missing or non-OK reply fails the return.
                if (response != null && response.status == Status.OK)
                {
                    return;
                }

                throw new PaymentActionFailedException(response?.message ?? "Ошибка при возврате");
            }
            catch (Exception ex)
            {
                PluginContext.Log.Error(ex.ToString());

                throw new PaymentActionFailedException(ex.Message);
            }
        }

        public void OnPaymentAdded(
            IOrder order,
            IPaymentItem paymentItem,
            IUser cashier,
            IOperationService operationService,
            IReceiptPrinter printer,
            IViewManager viewManager,
            IPaymentDataContext context) { }

        /// <summary>
        /// Always answers false, without inspecting the order or payment.
        /// </summary>
        public bool OnPreliminaryPaymentEditing(
            IOrder order,
            IPaymentItem paymentItem,
            IUser cashier,
            IOperationService operationService,
            IReceiptPrinter printer,
            IViewManager viewManager,
            IPaymentDataContext context)
            => false;

        #endregion

        #region Implementation of IDisposable
        public void Dispose()
        {
        }
        #endregion

        public void ReturnPaymentWithoutOrder(decimal sum, Guid paymentTypeId, IPointOfSale pointOfSale, IUser cashier, IReceiptPrinter printer, IViewManager viewManager)
        {
            throw new NotSupportedException();
        }

        public void PaySilently(decimal sum, Guid orderId, Guid paymentTypeId, Guid transactionId, IPointOfSale pointOfSale, IUser cashier, IReceiptPrinter printer, IPaymentDataContext context)
        {
            throw new NotSupportedException();
        }

        public void EmergencyCancelPaymentSilently(decimal sum, Guid? orderId, Guid paymentTypeId, Guid transactionId, IPointOfSale pointOfSale, IUser cashier, IReceiptPrinter printer, IPaymentDataContext context)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Always false, matching the silent entry points that throw NotSupportedException.
        /// </summary>
        public bool CanPaySilently(decimal sum, Guid? orderId, Guid paymentTypeId, IPaymentDataContext context)
        {
            return false;
        }

        /// <summary>
        /// Key and display name are both the constant Yandex.
        /// </summary>
        public string PaymentSystemKey => PaymentSystemName;

        public string PaymentSystemName => "Yandex";
    }
}
