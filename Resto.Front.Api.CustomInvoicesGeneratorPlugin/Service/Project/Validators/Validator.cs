/*
 * Checks that the settings service has its required text settings. CheckStringSetting uses
 * reflection to walk the public instance properties declared on ISettingsService. It skips the
 * listed non-text types, logs and skips properties that carry an attribute named
 * NullableAttribute, and reports every other property whose value is not a non-empty string.
 * IsValidConfig returns that report as the error and gives true only when the report is empty.
 */
using Resto.Front.Api.CustomInvoicesGeneratorPlugin.Extension;
using Resto.Front.Api.CustomInvoicesGeneratorPlugin.Interfaces;
using Resto.Front.Api.CustomInvoicesGeneratorPlugin.Resources;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;


namespace Resto.Front.Api.CustomInvoicesGeneratorPlugin.Service.Project.Validators
{

    sealed class Validator : IValidator
    {
        const string ConfigAttribute = "NullableAttribute";
        const string _logNullMessage = "is null or empty";

        private readonly ISettingsService _settingsProvider;

        private readonly ILog _log;

        private readonly List<Type> _skipTypes;

        public Validator(IPluginContextWrapper pluginContext, ISettingsService settings)
        {
            _settingsProvider = settings;
            _log = pluginContext.Log;
            // Types are matched exactly; a property typed List<string>, for instance, is not in
            // this list and is checked as text.
            _skipTypes = new List<Type>(7) 
            {
                typeof(int),
                typeof(double),
                typeof(bool),
                typeof(IEnumerable<string>),
                typeof(TimeSpan),
                typeof(DateTime),
                typeof(System.Collections.Specialized.StringCollection)
            };
        }

        public bool IsValidConfig(out string error)
        {
            _log.StartMethod();

            error = CheckStringSetting();

            bool result = true;

            _log.DebugInfo("_settingsProvider is :", _settingsProvider);

            if (!string.IsNullOrEmpty(error))
            {
                result = false;
            }

            _log.FinishMethod("result is", result);

            return result;
        }

        private string CheckStringSetting()
        {
            _log.StartMethod();

            StringBuilder stringBuilder = new StringBuilder();

            foreach(var property in typeof(ISettingsService).GetProperties(BindingFlags.Instance | BindingFlags.Public))
            {
                var name =property.Name;

                if (_skipTypes.Contains(property.PropertyType))
                {
                    continue;
                }
                else if (property.CustomAttributes.Any(a => a.AttributeType.Name == ConfigAttribute))
                {
                    _log.DebugWarn(name + " " + _logNullMessage);
                    continue;
                }
                else if(string.IsNullOrEmpty(property.GetValue(_settingsProvider) as string))
                {
                    _log.DebugError(name + " " + _logNullMessage);
                    // Each missing setting appends its name, two spaces and the localized message,
                    // and the entries follow one another directly.
                    stringBuilder.Append(name + "  " + Language.IsNullOrEmpty);
                }
            }

            _log.FinishMethod();

            return stringBuilder.ToString();
        }
    }
}
