/*
 * Starts the plugin inside the front host. The constructor installs a shared synchronization
 * context, builds the dependency container, resolves the config validator, and then checks the
 * license and the configuration before announcing success. Any exception during these steps,
 * including the settings exceptions thrown by the checks, is caught. It is then shown as a host
 * error message and logged, and the host is asked to shut the plugin down. The container joins one
 * disposable group that Dispose releases, and Dispose logs any failure instead of rethrowing it.
 */
using System;
using System.Reactive.Disposables;
using System.Threading;

using Microsoft.Extensions.DependencyInjection;

using Resto.Front.Api.Attributes;
using Resto.Front.Api.CustomInvoicesGeneratorPlugin.Extension;
using Resto.Front.Api.CustomInvoicesGeneratorPlugin.Interfaces;
using Resto.Front.Api.CustomInvoicesGeneratorPlugin.Resources;
using Resto.Front.Api.CustomInvoicesGeneratorPlugin.Service.Project;
using Resto.Front.Api.CustomInvoicesGeneratorPlugin.Service.Project.Infrastructure;
using Resto.Front.Api.CustomInvoicesGeneratorPlugin.Service.Project.Validators;
using Resto.Front.Api.Exceptions;



namespace Resto.Front.Api.CustomInvoicesGeneratorPlugin
{
    [PluginLicenseModuleId(21095801)]
    public class CustomInvoicesPlugin : IFrontPlugin
    {
        /// <summary>
        /// This is static, so every plugin instance and any type in this assembly share the one
        /// context made here.
        /// </summary>
        internal static readonly SynchronizationContext _mainSynchronizationContext = new SynchronizationContext();

        private readonly IServiceProvider _serviceProvider;
        

        private readonly IValidator _validator;

        private readonly CompositeDisposable _subscriptions = new CompositeDisposable();

        public CustomInvoicesPlugin()
        {
            PluginLog.StartMethod(PluginContext.Log);

            try
            {
                SynchronizationContext.SetSynchronizationContext(_mainSynchronizationContext);

                var container = new DIContainer();
                _serviceProvider = container.Services;

                _validator = _serviceProvider.GetRequiredService<IValidator>();
               


                // Registered before the license and config checks, so Dispose still releases the
                // container when one of those checks throws.
                _subscriptions.Add(container);

                if (!LicenseValidator.IsLicenseValid())
                    throw new PluginSettingsException(Language.DeveloperLicenseIsNotSupported);


                if (!_validator.IsValidConfig(out var message))
                    throw new PluginSettingsException(message);

                PluginContext.Operations.AddNotificationMessage($"{Language.PluginStartedSuccessfully} {GlobalConst.NamePlugin}", GlobalConst.NamePlugin);

                PluginLog.DebugInfo(PluginContext.Log, $"Plugin {GlobalConst.NamePlugin} started successfully");
            }
            catch (Exception exception)
            {
                PluginContext.Operations.AddErrorMessage($"{Language.PluginFailedToStart} {GlobalConst.NamePlugin}", GlobalConst.NamePlugin);

                PluginLog.DebugError(PluginContext.Log, "Plugin not started", exception);

                PluginContext.Shutdown();
            }
        }

        public void Dispose()
        {
            try
            {
               _subscriptions.Dispose();
            }
            catch (Exception exception)
            {
                PluginLog.DebugError(PluginContext.Log, exception);
            }
        }
    }
}
