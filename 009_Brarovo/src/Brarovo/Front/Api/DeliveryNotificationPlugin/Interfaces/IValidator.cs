/*
 * Checks configuration, reporting an error message through the out parameter.
 */
namespace Brarovo.Front.Api.DeliveryNotificationPlugin.Interfaces
{
  internal interface IValidator
  {
    bool IsValidConfig(out string error);
  }
}
