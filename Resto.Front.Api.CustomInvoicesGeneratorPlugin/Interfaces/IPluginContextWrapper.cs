/*
 * Exposes the host's log, operation, integration and notification services so that container-built
 * services receive them injected.
 */
namespace Resto.Front.Api.CustomInvoicesGeneratorPlugin.Interfaces
{
    internal interface IPluginContextWrapper
    {
        ILog Log { get; }
        IOperationService Operation { get; }
        IPluginIntegrationService Integration { get; }
        INotificationService Notification { get; }
    }
}
