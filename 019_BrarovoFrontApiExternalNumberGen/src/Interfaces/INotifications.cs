/*
 * Contract for the handler of the host's before-cheque notification, which receives order,
 * payments, operation service and view manager in one tuple.
 */
using System.Collections.Generic;
using Brarovo.Front.Api.Data.Orders;
using Brarovo.Front.Api.Data.Payments;
using Brarovo.Front.Api.UI;

namespace Brarovo.Front.Api.ExternalNumberGeneratorPlugin.Interfaces
{
    internal interface INotifications
    {
        void BeforeDoCheque((IOrder order, IReadOnlyCollection<IPaymentItem> paymentItems, IOperationService operationService, IViewManager viewManager) tuple);
    }
}
