/*
 * License check used at plugin start. It returns true unconditionally.
 */
namespace Brarovo.Front.Api.EagleScalePlugin.Service.Project.Validators
{
    internal static class LicenseValidator
    {
        public static bool IsLicenseValid() => true;
    }
}
