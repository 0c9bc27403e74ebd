/*
 * Shows the delivery dialog for an order. Notification logs the order and passes its number to
 * ShowWindow, which hands the dialog to the WPF application's dispatcher from a separate task, so
 * the caller is not blocked while the modal window is open.
 */
using Brarovo.Front.Api.Data.Orders;
using Brarovo.Front.Api.DeliveryNotificationPlugin.Extension;
using Brarovo.Front.Api.DeliveryNotificationPlugin.Interfaces;
using System.Threading.Tasks;

namespace Brarovo.Front.Api.DeliveryNotificationPlugin.Service.Project
{
    internal class OrderNotification : IOrderNotification
    {
        private readonly IDeliveryInfoWindowService _deliveryInfoWindow;

        private readonly ILog _log;

        public OrderNotification(IPluginContextWrapper pluginContext, IDeliveryInfoWindowService deliveryInfoWindow)
        {
            _deliveryInfoWindow = deliveryInfoWindow;
            _log = pluginContext.Log;
        }

        public void Notification(IDeliveryOrder deliveryOrder)
        {
            _log.StartMethod($"deliveryOrderId is: {deliveryOrder.Id}, deliveryOrder.Number is :{deliveryOrder.Number}, deliveryOrder.OpenTime : {deliveryOrder.OpenTime}");

                ShowWindow(deliveryOrder.Number);

            _log.FinishMethod();
        }

        private void ShowWindow(int deliveryOrderNumber)
        {
            _log.StartMethod();
            try
            {
                // Dispatcher.Invoke waits until the dialog closes, so the wait happens on the
                // task's thread instead of the caller's.
                var task = new Task(() =>
                {
                    System.Windows.Application.Current.Dispatcher.Invoke(() =>
                    {
                        // The int number is formatted as text, e.g. 42 becomes "42".
                        _deliveryInfoWindow.Show($"{deliveryOrderNumber}");
                    });
                });

                task.Start();
            }
            catch (System.Exception ex)
            {
                _log.DebugError(ex);
            }
            _log.FinishMethod();
        }
    }
}
