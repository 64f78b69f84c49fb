/*
 * Each press of the order-edit button turns the order into a MigraDoc document through the
 * container's invoice builder, renders it to PDF and saves it in the configured folder. It then
 * tells the cashier the saved path or the error. The container lives as long as the plug-in, and
 * Dispose removes the button before disposing the container.
 */
using System;
using System.IO;
using Microsoft.Extensions.DependencyInjection;
using MigraDoc.Rendering;
using Resto.Front.Api.BanquetInvoicesPrinting.Enums;
using Resto.Front.Api.BanquetInvoicesPrinting.Extensions;
using Resto.Front.Api.BanquetInvoicesPrinting.Interfaces;
using Resto.Front.Api.BanquetInvoicesPrinting.Properties;
using Resto.Front.Api.BanquetInvoicesPrinting.Services.Project;
using Resto.Front.Api.BanquetInvoicesPrinting.Services.Project.Builders;
using Resto.Front.Api.Data.Orders;

namespace Resto.Front.Api.BanquetInvoicesPrinting
{
    /// <summary>
    /// Adds a button to the order-edit screen that saves the order's pro-forma (or advance) invoice as a PDF
    /// in the SaveDocumentLocation folder; a relative folder is taken from the plug-in's data storage directory.
    /// </summary>
    public sealed class BanquetInvoicesPlugin : IFrontPlugin
    {
        private const string ButtonCaption = "Pro-forma";
        /// <summary>
        /// Source name sent with both the success and the failure message.
        /// </summary>
        private const string PluginName = "BanquetInvoicesPrinting";

        private readonly ServiceProvider _services;
        private readonly IDisposable _button;

        public BanquetInvoicesPlugin()
        {
            _services = CreateServices();
            // Only the order is used; the service and view manager in the callback's tuple are
            // ignored.
            _button = PluginContext.Operations.AddButtonToOrderEditScreen(ButtonCaption, x => SaveInvoice(x.order));
        }

        /// <summary>
        /// The section builders run in the order they are registered: the invoice from top to bottom.
        /// </summary>
        internal static ServiceProvider CreateServices() => new ServiceCollection()
            .AddSingleton<IPluginContextWrapper, PluginContextWrapper>()
            .AddSingleton<IInvoiceSectionBuilder, HeaderSectionBuilder>()
            .AddSingleton<IInvoiceSectionBuilder, SellerBuyerSectionBuilder>()
            .AddSingleton<IInvoiceSectionBuilder, ProductsSectionBuilder>()
            .AddSingleton<IInvoiceSectionBuilder, FooterSectionBuilder>()
            .AddSingleton<IInvoiceSectionBuilder, FooterEndSectionBuilder>()
            .AddSingleton<IProFormaInvoiceBuilder, ProFormaInvoiceBuilder>()
            .BuildServiceProvider();

        private void SaveInvoice(IOrder order)
        {
            try
            {
                // The builder is a singleton, so every press reuses one instance.
                var renderer = new PdfDocumentRenderer { Document = _services.GetRequiredService<IProFormaInvoiceBuilder>().Build(order) };
                renderer.RenderDocument();
                // An absolute SaveDocumentLocation replaces the storage directory entirely,
                // because Path.Combine drops every part before a rooted one.
                var folder = Path.Combine(PluginContext.Integration.GetDataStorageDirectoryPath(), Settings.Default.SaveDocumentLocation);
                // CreateDirectory makes any missing folders and gives the full path. For order 15
                // the file is PF_YYYY_15.pdf, where YYYY is the current year.
                var path = Path.Combine(Directory.CreateDirectory(folder).FullName,
                    $"{EnumExtension.GetEnumMemberValue(DocumentType.Proforma)}_{DateTime.Now.Year}_{order.Number}.pdf");
                // Saving again for the same order number in the same year overwrites the earlier
                // file.
                renderer.PdfDocument.Save(path);
                PluginContext.Operations.AddNotificationMessage($"{Resource.Resource.InvoiceSaved} {path}", PluginName);
            }
            catch (Exception exception)
            {
                // The log gets the full exception with its stack trace; the cashier sees only the
                // message.
                PluginContext.Log.Error(exception.ToString());
                PluginContext.Operations.AddErrorMessage($"{Resource.Resource.InvoiceFailed} {exception.Message}", PluginName);
            }
        }

        public void Dispose()
        {
            _button.Dispose();
            _services.Dispose();
        }
    }
}
