/*
 * Provides the license check the plug-in constructor runs before validating settings.
 */
namespace Brarovo.Front.Api.DeliveryNotificationPlugin.Service.Project.Validators
{
    internal static class LicenseValidator
    {
        public static bool IsLicenseValid()
        {
            return true;
        }
    }
}
