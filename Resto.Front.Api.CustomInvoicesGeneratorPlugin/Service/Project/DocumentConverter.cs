/*
 * Converts a print Document to and from UTF-8 JSON bytes for storage. Errors are logged, not
 * thrown. A failed serialization yields an empty byte array. A failed or null deserialization
 * yields the single default Document created in the constructor.
 */
using System;
using Newtonsoft.Json;
using System.Text;
using Resto.Front.Api.CustomInvoicesGeneratorPlugin.Extension;
using Resto.Front.Api.CustomInvoicesGeneratorPlugin.Interfaces;
using Resto.Front.Api.Data.Print;

namespace Resto.Front.Api.CustomInvoicesGeneratorPlugin.Service.Project
{
	internal sealed class DocumentConverter
	{
		private readonly ILog _log;
		private readonly Document _defaultDocument;

		public DocumentConverter(IPluginContextWrapper pluginContext)
		{
			_log = pluginContext.Log;
			_defaultDocument = new Document();
		}

		internal byte[] DocumentToBytes(Document document)
		{
			try
			{
				var json = JsonConvert.SerializeObject(document);
				return Encoding.UTF8.GetBytes(json);
			}
			catch (Exception e)
			{
				_log.DebugError(e);
				return Array.Empty<byte>();
			}
		}

		internal Document BytesToDocument(byte[] document)
		{
			try
			{
				var json = Encoding.UTF8.GetString(document);
				// The null check covers JSON that deserializes to null, for example the literal
				// null.
				return JsonConvert.DeserializeObject<Document>(json) ?? _defaultDocument;
			}
			catch (Exception e)
			{
				_log.DebugError(e);
				return _defaultDocument;
			}
		}
	}
}
