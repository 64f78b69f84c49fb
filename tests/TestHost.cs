using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using FrontHost;
using MigraDoc.DocumentObjectModel;
using MigraDoc.DocumentObjectModel.Tables;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Xunit;

// The host's plug-in context is static, so the tests share one process-wide host at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// Runs the host stand-in with both plug-ins on one data folder (the plug-ins' database keeps the first
    /// folder it sees), on copies of its sample order.
    /// </summary>
    internal static class TestHost
    {
        /// <summary>
        /// The plug-ins' settings come from the host's config, as they do under the host program.
        /// </summary>
        [ModuleInitializer]
        internal static void UseHostConfig()
        {
            AppContext.SetData("APP_CONFIG_FILE", Path.Combine(AppContext.BaseDirectory, "FrontHost.dll.config"));
            // The expected figures are written with a decimal point.
            CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
            Directory.CreateDirectory(DataFolder);
        }

        public static readonly string DataFolder = Path.Combine(Path.GetTempPath(), "invoices-tests-" + Guid.NewGuid());

        private static readonly string Samples = AppContext.BaseDirectory;

        public static Host Start(StringWriter output) =>
            new Host(DataFolder, Path.Combine(Samples, "host.json"), output, TextWriter.Null);

        /// <summary>
        /// Starts the host, feeds it the commands as standard input would, and returns what it printed.
        /// </summary>
        public static string Run(params string[] commands)
        {
            var output = new StringWriter();
            Start(output).Run(new StringReader(string.Join("\n", commands)));
            return output.ToString();
        }

        /// <summary>
        /// The sample order under a new id and invoice number, changed as given, written to a file.
        /// </summary>
        public static string Order(Action<JObject> change = null)
        {
            var order = Sample();
            change?.Invoke(order);
            return Write(order);
        }

        public static string Write(JObject order)
        {
            var path = Path.Combine(DataFolder, Guid.NewGuid() + ".json");
            File.WriteAllText(path, order.ToString());
            return path;
        }

        public static JObject Sample()
        {
            var order = JObject.Parse(File.ReadAllText(Path.Combine(Samples, "order.json")));
            order["Id"] = Guid.NewGuid();
            order["Cheque"]["EInvoiceNumber"] = "FV-" + Guid.NewGuid().ToString("N");
            return order;
        }

        public static HostOrder Read(JObject order) => JsonConvert.DeserializeObject<HostOrder>(order.ToString());

        public static string[] Lines(string output, string prefix) =>
            output.Split('\n').Select(line => line.TrimEnd('\r')).Where(line => line.StartsWith(prefix)).ToArray();

        /// <summary>
        /// The text of every cell of the document's tables, row by row, cells joined by '|'.
        /// </summary>
        public static string[] Rows(Document document) =>
            document.Sections.SelectMany(section => section.Elements).OfType<Table>().SelectMany(table => table.Rows)
                .Select(row => string.Join("|", row.Cells.Select(cell => string.Join("\n", cell.Elements.Select(p => p.Text)))))
                .ToArray();
    }
}
