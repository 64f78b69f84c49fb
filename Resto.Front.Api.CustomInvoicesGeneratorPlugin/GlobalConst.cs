namespace Resto.Front.Api.CustomInvoicesGeneratorPlugin
{
    internal static class GlobalConst
    {
        /// <summary>
        /// The source of the plug-in's messages to the cashier.
        /// </summary>
        internal const string NamePlugin = ThisAssembly.AssemblyName;

        /// <summary>
        /// The buttons' icon, a printer drawn as path geometry.
        /// </summary>
        internal const string PrintReceiptIcon = "M4,2 L12,2 L12,6 L4,6 Z M2,6 L14,6 L14,12 L2,12 Z M4,10 L12,10 L12,15 L4,15 Z";
    }
}
