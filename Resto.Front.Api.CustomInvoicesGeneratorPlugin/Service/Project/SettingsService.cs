/*
 * Reads receipt settings from Settings.Default. The header and bank lists are cast to strings and
 * fall back to an empty sequence when unset, so callers can enumerate them without null checks.
 */
using System.Collections.Generic;
using System.Linq;
using Resto.Front.Api.CustomInvoicesGeneratorPlugin.Interfaces;
using Resto.Front.Api.CustomInvoicesGeneratorPlugin.Properties;

namespace Resto.Front.Api.CustomInvoicesGeneratorPlugin.Service.Project
{
    internal class SettingsService : ISettingsService
    {
        public IEnumerable<string> ReceiptHeader => Settings.Default.ReceiptHeader?.Cast<string>() ?? new string[0];

        public IEnumerable<string> BankInformation => Settings.Default.BankInformation?.Cast<string>() ?? new string[0];

        /// <summary>
        /// Returned as stored, with no default.
        /// </summary>
        public string ReceiptFooter => Settings.Default.ReceiptFooter;
    }
}
