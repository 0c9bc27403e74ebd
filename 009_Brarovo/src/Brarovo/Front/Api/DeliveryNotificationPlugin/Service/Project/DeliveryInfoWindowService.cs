/*
 * Opens the delivery dialog by building a view model from the order number and showing a new
 * window bound to it.
 */
using Brarovo.Front.Api.DeliveryNotificationPlugin.Interfaces;
using Brarovo.Front.Api.DeliveryNotificationPlugin.Service.Project.WPfWindows.ViewModels;
using Brarovo.Front.Api.DeliveryNotificationPlugin.Service.Project.WPfWindows.Views;

namespace Brarovo.Front.Api.DeliveryNotificationPlugin.Service.Project
{
    internal class DeliveryInfoWindowService : IDeliveryInfoWindowService
    {
        public void Show(string deliveryNumber)
        {
            var vm = new DeliveryInfoViewModel(deliveryNumber);
            var window = new DeliveryInfoWindow(vm);
            // ShowDialog blocks the calling dispatcher thread until the window closes.
            window.ShowDialog();
        }
    }
}
