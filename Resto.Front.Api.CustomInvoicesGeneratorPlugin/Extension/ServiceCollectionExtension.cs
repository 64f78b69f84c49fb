/*
 * Registers hosted services as IHostedService singletons and starts or stops all of them by
 * resolving every registration. It also registers the A4 invoice's section builders. StartHost and
 * StopHost resolve the same singleton instances, so Stop reaches the objects that Start began.
 */
using System;
using Microsoft.Extensions.DependencyInjection;
using Resto.Front.Api.CustomInvoicesGeneratorPlugin.Interfaces;
using Resto.Front.Api.CustomInvoicesGeneratorPlugin.Service.Project.DocumentBuilders;

namespace Resto.Front.Api.CustomInvoicesGeneratorPlugin.Extension
{
    internal static class ServiceCollectionExtension
    {
        /// <summary>
        /// Adding the same T twice gives two instances, and StartHost starts both.
        /// </summary>
        internal static IServiceCollection AddHostedService<T>(this IServiceCollection services) where T : class, IHostedService
            => services.AddSingleton<IHostedService, T>();

        internal static void StartHost(this IServiceProvider provider)
        {
            // Services start in registration order; an exception from one leaves the later ones
            // unstarted.
            foreach (var service in provider.GetServices<IHostedService>())
                service.Start();
        }

        internal static void StopHost(this IServiceProvider provider)
        {
            // Stop also runs in registration order, not reversed.
            foreach (var service in provider.GetServices<IHostedService>())
                service.Stop();
        }

        /// <summary>
        /// The sections of the A4 invoice in the order it reads, top to bottom.
        /// </summary>
        internal static IServiceCollection AddBuilders(this IServiceCollection services) => services
            .AddSingleton<IInvoiceSectionBuilder, HeaderSectionBuilder>()
            .AddSingleton<IInvoiceSectionBuilder, SellerBuyerSectionBuilder>()
            .AddSingleton<IInvoiceSectionBuilder, DateSectionBuilder>()
            .AddSingleton<IInvoiceSectionBuilder, ProductsSectionBuilder>()
            .AddSingleton<IInvoiceSectionBuilder, FooterSectionBuilder>()
            .AddSingleton<IInvoiceSectionBuilder, BankAccountSectionBuilder>()
            .AddSingleton<IInvoiceSectionBuilder, FooterEndSectionBuilder>()
            .AddSingleton<IInvoiceSectionBuilder, FooterEndInfoSectionBuilder>();
    }
}
