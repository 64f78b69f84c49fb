using System.Runtime.CompilerServices;
using Resto.Front.Api.CustomInvoicesGeneratorPlugin.Extension;

namespace Resto.Front.Api.BanquetInvoicesPrinting.Extensions
{
    /// <summary>
    /// The log calls of this plug-in, written as the other plug-in's PluginLog writes them.
    /// </summary>
    internal static class LogExtension
    {
        public static void StartMethod(this ILog log, [CallerMemberName] string method = null) =>
            PluginLog.StartMethod(log, method: method);

        public static void FinishMethod(this ILog log, object first = null, object second = null, [CallerMemberName] string method = null) =>
            PluginLog.FinishMethod(log, first, second, method);

        public static void DebugInfo(this ILog log, object first, object second = null) => PluginLog.DebugInfo(log, first, second);
    }
}
