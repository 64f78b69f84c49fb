/*
 * Starts the custom-invoice plug-in through the host and checks how its start is reported. A
 * normal start reports success, adds the A4 button and prints one cheque. An empty required
 * setting reports a failed start, shuts the plug-in down and leaves no buttons.
 */
using System.IO;
using Resto.Front.Api.CustomInvoicesGeneratorPlugin.Properties;
using Xunit;

namespace Tests
{
    public class StartTests
    {
        [Fact]
        public void PluginStartsAndRegistersItsButtonsAndChequeProcessor()
        {
            // "press 50mm" runs before any cheque, so the single print comes from the cheque.
            var output = TestHost.Run($"order {TestHost.Order()}", "press A4", "press 50mm", "cheque");

            Assert.Contains("NOTIFY: Plugin started successfully: Resto.Front.Api.CustomInvoicesGeneratorPlugin", output);
            Assert.Empty(TestHost.Lines(output, "ERROR:"));
            Assert.Single(TestHost.Lines(output, "BUTTON: A4"));
            Assert.Single(TestHost.Lines(output, "PRINT:"));
        }

        [Fact]
        public void EmptyRequiredSettingStopsThePlugin()
        {
            // The settings object is shared by the whole process, so the blank footer is undone in
            // the finally block.
            Settings.Default["ReceiptFooter"] = "";
            try
            {
                var output = TestHost.Run("press A4");

                Assert.Contains("ERROR: Plugin failed to start: Resto.Front.Api.CustomInvoicesGeneratorPlugin", output);
                Assert.Contains("SHUTDOWN: Resto.Front.Api.CustomInvoicesGeneratorPlugin.CustomInvoicesPlugin", output);
                // Shut down, it keeps none of its registrations.
                Assert.Contains("ERROR: no button A4", output);
            }
            finally
            {
                // Reload reads the values back from the host's config file.
                Settings.Default.Reload();
            }
        }
    }
}
