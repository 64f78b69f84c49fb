/*
 * Renders the invoice heading as a two-row table. A grey label row sits over the invoice number on
 * the left and the document date on the right, with a narrow borderless gap column between them.
 */
using System;
using MigraDoc.DocumentObjectModel;
using MigraDoc.DocumentObjectModel.Tables;
using Resto.Front.Api.CustomInvoicesGeneratorPlugin.Extension;
using Resto.Front.Api.CustomInvoicesGeneratorPlugin.Interfaces;
using Resto.Front.Api.CustomInvoicesGeneratorPlugin.Resources;
using Resto.Front.Api.Data.Device.Tasks;
using Resto.Front.Api.Data.Orders;
using Resto.Front.Api.Data.Payments;

namespace Resto.Front.Api.CustomInvoicesGeneratorPlugin.Service.Project.DocumentBuilders
{
	internal class HeaderSectionBuilder:IInvoiceSectionBuilder
	{
		private readonly ILog _log;

		public HeaderSectionBuilder(IPluginContextWrapper pluginContext)
		{
			_log = pluginContext.Log;
		}

		public void Build(Section section, IOrder order, ChequeTask chequeTask)
		{
			PluginLog.StartMethod(_log);

			var headerTable = section.AddTable();
			headerTable.Borders.Width = 0.75;
			headerTable.AddColumn("8cm");
			// The middle column is only a spacer; its header cell is shaded white below so the
			// grey band shows as two separate boxes.
			headerTable.AddColumn("1.5cm").Borders.Visible = false;
			headerTable.AddColumn("8cm");

			var header = headerTable.AddRow();
			header.Shading.Color = Colors.LightGray;
			header.Format.Alignment = ParagraphAlignment.Center;
			header.Cells[0].AddParagraph(Language.TextTypeForma);
			header.Cells[1].Shading.Color = Colors.White;
			header.Cells[2].AddParagraph(Language.TextDocumentDate);

			var content = headerTable.AddRow();
			content.Cells[0].AddParagraph(chequeTask.EInvoiceNumber);
			// The date is the local clock at the moment of building, not a date taken from the
			// order or the cheque task.
			content.Cells[2].AddParagraph(DateTime.Now.ToString("dd.MM.yyyy"));

			PluginLog.FinishMethod(_log);
		}
	}
}
