/*
 * Builds log lines by appending each non-null argument after a space. Strings, exceptions and
 * formattable values are written by ToString; anything else is written as JSON with reference
 * loops skipped, or by ToString again when serializing throws. Start and finish lines carry the
 * caller's member name, and the debug variants drop the leading space.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using Newtonsoft.Json;

namespace Resto.Front.Api.CustomInvoicesGeneratorPlugin.Extension
{
    /// <summary>
    /// The plug-in's log lines: the start and finish of the calling method, debug info, warnings and errors,
    /// each with its arguments written out (objects as JSON).
    /// </summary>
    internal static class PluginLog
    {
        /// <summary>
        /// Called as StartMethod("order is", id) from Print, this logs Print started order is,
        /// followed by the id; with no arguments it logs just Print started.
        /// </summary>
        public static void StartMethod(this ILog log, object first = null, object second = null, [CallerMemberName] string method = null)
            => log.Info($"{method} started{Describe(first, second)}");

        public static void FinishMethod(this ILog log, object first = null, object second = null, [CallerMemberName] string method = null)
            => log.Info($"{method} finished{Describe(first, second)}");

        public static void DebugInfo(this ILog log, object first, object second = null) => log.Info(Describe(first, second).TrimStart());

        public static void DebugWarn(this ILog log, object first, object second = null) => log.Warn(Describe(first, second).TrimStart());

        public static void DebugError(this ILog log, object first, object second = null) => log.Error(Describe(first, second).TrimStart());

        private static string Describe(params object[] args) =>
            string.Concat(args.Where(arg => arg != null).Select(arg => " " + Write(arg)));

        private static string Write(object value)
        {
            // Guids and numbers are IFormattable, so they use the current culture's ToString
            // rather than JSON quoting.
            if (value is string || value is Exception || value is IFormattable)
                return value.ToString();
            try
            {
                return JsonConvert.SerializeObject(value, new JsonSerializerSettings { ReferenceLoopHandling = ReferenceLoopHandling.Ignore });
            }
            catch (Exception)
            {
                return value.ToString();
            }
        }
    }
}
