/*
 * Decides whether a delivery order should trigger a notification, using a set of known order ids
 * seeded from GetDeliveryOrders(false) at construction. NeedNotification passes an order only when
 * it is non-null, has status New, is not in the set and its origin passes the source filter.
 * Orders that fail the filter are added to the set. Suitable ones stay out of it until
 * AddToDeliveryOrdersCollection is called.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Brarovo.Front.Api.Data.Brd;
using Brarovo.Front.Api.Data.Orders;
using Brarovo.Front.Api.DeliveryNotificationPlugin.Extension;
using Brarovo.Front.Api.DeliveryNotificationPlugin.Interfaces;

namespace Brarovo.Front.Api.DeliveryNotificationPlugin.Service.Project.Validators
{
    internal class DeliveryService : IDeliveryService
    {
        /// <summary>
        /// Known order ids. The HashSet makes repeated adds harmless.
        /// </summary>
        private readonly HashSet<Guid> _orders;

        private readonly ILog _log;

        private readonly ISettingsService _settings;

        public DeliveryService(IPluginContextWrapper pluginContext, ISettingsService settings)
        {
            // Orders that exist before the plug-in starts count as known, so they do not trigger a
            // notification.
            var deliveryOrders = new HashSet<Guid>();
            var activeDeliveryOrders = pluginContext.Operation
                .GetDeliveryOrders(false)
                .Select(x => x.Id);
            foreach (var item in activeDeliveryOrders)
            {
                deliveryOrders.Add(item);
            }
            _orders = deliveryOrders;
            _log = pluginContext.Log;
            _settings = settings;
        }

        // регистрация заказа
        public void AddToDeliveryOrdersCollection(Guid deliveryOrderId)
        {
            _orders.Add(deliveryOrderId);
        }

        public bool NeedNotification(IDeliveryOrder deliveryOrder)
        {
            if (deliveryOrder == null)
            {
                return false;
            }

            // Статус заказа (преднастроено) - новый
            if (deliveryOrder.DeliveryStatus != DeliveryStatus.New)
            {
                return false;
            }

            // Является ли данный заказ новым
            if (!IsNewOrder(deliveryOrder))
            {
                return false;
            }

            // Основной фильтр, включает в себя сценарии:
            // выбор источника - Все источники    (фильтр не применяется)
            // выбор источника - Выбранные источники (фильтр применяется, выбраны элементы)
            if (!IsDeliveryOrderSuitable(deliveryOrder))
            {
                _log.DebugWarn($"Wrong sourceKey selected, deliveryOrder?.OriginName is:{deliveryOrder.OriginName}, deliveryOrder.Number is: {deliveryOrder.Number}");
                // Recording the id means the next check of the same order stops at IsNewOrder and
                // does not log this warning again.
                AddToDeliveryOrdersCollection(deliveryOrder.Id);
                return false;
            }
            // Example: status New, id not in the set, origin "Web", and filtering on with key
            // "web" gives true.
            return true;
        }

        // очистка коллекции
        public void RemoveFromOrdersCollection(Guid deliveryOrderId)
        {
            _orders.Remove(deliveryOrderId);
        }

        // Проверка заказа на новизну
        private bool IsNewOrder(IDeliveryOrder deliveryOrder)
        {
            return !_orders.Contains(deliveryOrder.Id);
        }

        // Является ли данный заказ подходящим
        private bool IsDeliveryOrderSuitable(IDeliveryOrder deliveryOrder)
        {
            // An order without an origin never passes, even when filtering is off.
            if (string.IsNullOrEmpty(deliveryOrder?.OriginName))
            {
                return false;
            }

            // Выбранные источники, сравнение ключей и отбор заказов
            if (_settings.UseFilteringMode)
            {
                // Lower-casing both sides makes the match case-insensitive, so key "Site" matches
                // origin "SITE". With filtering on and no keys, no order passes.
                return _settings.APIKey.Any(x => x?.ToLower() == deliveryOrder?.OriginName?.ToLower());
            }

            // Все источники
            return true;
        }
    }
}
