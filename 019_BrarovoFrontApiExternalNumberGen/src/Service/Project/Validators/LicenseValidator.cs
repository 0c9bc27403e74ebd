/*
 * License check used at plugin start-up; it returns true on every call.
 */
namespace Brarovo.Front.Api.ExternalNumberGeneratorPlugin.Service.Project.Validators
{
    internal static class LicenseValidator
    {
        public static bool IsLicenseValid() => true;
    }
}
