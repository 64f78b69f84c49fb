/*
 * Exposes the static PluginContext's log, operation, integration and notification services as
 * virtual instance properties behind IPluginContextWrapper, reading each from PluginContext on
 * every access.
 */
using Resto.Front.Api.CustomInvoicesGeneratorPlugin.Interfaces;

namespace Resto.Front.Api.CustomInvoicesGeneratorPlugin.Service.Project
{
    internal class PluginContextWrapper : IPluginContextWrapper
    {
        public virtual ILog Log => PluginContext.Log;
        public virtual IOperationService Operation => PluginContext.Operations;
        public virtual IPluginIntegrationService Integration => PluginContext.Integration;
        public virtual INotificationService Notification => PluginContext.Notifications;
    }
}
