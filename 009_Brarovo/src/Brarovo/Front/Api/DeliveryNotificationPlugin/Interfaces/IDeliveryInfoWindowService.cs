/*
 * Contract for showing a window for a given delivery number.
 */
namespace Brarovo.Front.Api.DeliveryNotificationPlugin.Interfaces
{
  internal interface IDeliveryInfoWindowService
  {
    void Show(string deliveryNumber);
  }
}
