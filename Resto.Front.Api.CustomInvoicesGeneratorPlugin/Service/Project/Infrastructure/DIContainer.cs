/*
 * Builds and owns the plugin's service provider. The constructor registers the services, adds
 * Subscription as a hosted service and the builders through AddBuilders, builds the provider and
 * calls StartHost. Dispose calls StopHost and then disposes the provider.
 */
using Microsoft.Extensions.DependencyInjection;
using Resto.Front.Api.CustomInvoicesGeneratorPlugin.Extension;
using Resto.Front.Api.CustomInvoicesGeneratorPlugin.Interfaces;
using Resto.Front.Api.CustomInvoicesGeneratorPlugin.Service.ChequeTaskProcessors;
using Resto.Front.Api.CustomInvoicesGeneratorPlugin.Service.Project.Validators;
using System;


namespace Resto.Front.Api.CustomInvoicesGeneratorPlugin.Service.Project.Infrastructure
{
    class DIContainer : IDisposable
    {
        internal readonly ServiceProvider Services;

        /// <summary>
        /// Taken from the static PluginContext rather than the container, so Dispose can log
        /// without resolving anything from the provider it is tearing down.
        /// </summary>
        private readonly ILog _log = PluginContext.Log;

        internal DIContainer()
        {
            var services = new ServiceCollection();

            RegisterServices(services);

            // StartHost is called right after the provider is built, so constructing a DIContainer
            // also starts hosting.
            Services = services.BuildServiceProvider();

            Services.StartHost();
        }


        private void RegisterServices(IServiceCollection services)
        {
            // Singleton registration means one shared instance per provider; every consumer of
            // ISettingsService, for example, gets the same SettingsService.
            services.AddSingleton<IButtonToClosedOrderScreen, ButtonToClosedOrderScreen>();
            services.AddSingleton<IButtonToPaymentScreen, ButtonToPaymentScreen>();       
            services.AddSingleton<IPluginContextWrapper, PluginContextWrapper>();          
            services.AddSingleton<IInvoice50mmGenerator, Invoice50mmGenerator>();           
            services.AddSingleton<Resto.Front.Api.Devices.IChequeTaskProcessor, ChequeTaskProcessor>();
            services.AddSingleton<IInvoiceA4Generator, InvoiceA4Generator>();
            services.AddSingleton<ISettingsService, SettingsService>();           
            services.AddSingleton<IPrintDocument, PrintDocument>();    
            services.AddSingleton<IValidator, Validator>();
            services.AddSingleton<IStorage, Storages.Storage>();           
            services.AddSingleton<DocumentConverter>();         
            services.AddSingleton<XElementCreator>();

            services.AddHostedService<Subscription>();

            services.AddBuilders();
        }

        public void Dispose()
        {
            try
            {
                // Stopping and disposing sit in separate try blocks, so a failure in StopHost
                // still lets the provider be disposed. Errors are logged and not rethrown.
                Services.StopHost();
            }
            catch (Exception ex)
            {
                _log.DebugError(ex);
            }

            try
            {
                Services.Dispose();
            }
            catch (Exception ex)
            {
                _log.DebugError(ex);
            }
        }
    }
}
