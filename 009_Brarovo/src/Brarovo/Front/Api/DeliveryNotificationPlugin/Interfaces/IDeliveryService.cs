/*
 * Contract for tracking delivery order ids and deciding whether an order needs a notification.
 */
using System;
using Brarovo.Front.Api.Data.Orders;

namespace Brarovo.Front.Api.DeliveryNotificationPlugin.Interfaces
{
  internal interface IDeliveryService
  {
    void AddToDeliveryOrdersCollection(Guid deliveryOrderId);
    bool NeedNotification(IDeliveryOrder deliveryOrder);
    void RemoveFromOrdersCollection(Guid deliveryOrderId);
  }
}
