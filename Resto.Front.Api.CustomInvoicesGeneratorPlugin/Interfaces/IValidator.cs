/*
 * Checks the plug-in configuration and returns false with a message through error.
 */
namespace Resto.Front.Api.CustomInvoicesGeneratorPlugin.Interfaces
{
    internal interface IValidator
    {
        bool IsValidConfig(out string error);
    }
}
