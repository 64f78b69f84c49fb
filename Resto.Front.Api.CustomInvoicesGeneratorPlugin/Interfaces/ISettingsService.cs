using System.Collections.Generic;

namespace Resto.Front.Api.CustomInvoicesGeneratorPlugin.Interfaces
{
    /// <summary>
    /// The plug-in's settings; Validator checks every string property here.
    /// </summary>
    internal interface ISettingsService
    {
        IEnumerable<string> ReceiptHeader { get; }
        IEnumerable<string> BankInformation { get; }
        string ReceiptFooter { get; }
    }
}
