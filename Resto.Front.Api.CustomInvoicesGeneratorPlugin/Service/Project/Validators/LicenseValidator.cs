/*
 * IsLicenseValid returns true without inspecting anything.
 */
namespace Resto.Front.Api.CustomInvoicesGeneratorPlugin.Service.Project.Validators
{
    internal static class LicenseValidator
    {
        public static bool IsLicenseValid()
        {
            return true;
        }
    }
}
