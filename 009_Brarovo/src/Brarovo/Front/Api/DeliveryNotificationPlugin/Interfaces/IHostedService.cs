/*
 * Contract for components that are started and stopped explicitly.
 */
namespace Brarovo.Front.Api.DeliveryNotificationPlugin.Interfaces
{
  internal interface IHostedService
  {
    void Start();

    void Stop();
  }
}
