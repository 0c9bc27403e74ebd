/*
 * Contract for acting on a delivery order that needs notifying.
 */
using Brarovo.Front.Api.Data.Orders;

namespace Brarovo.Front.Api.DeliveryNotificationPlugin.Interfaces
{
  internal interface IOrderNotification
  {
    void Notification(IDeliveryOrder deliveryOrder);
  }
}
