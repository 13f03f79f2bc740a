/*
 * Validates a storage parameter value only by whether Convert.ChangeType can turn it into the type
 * given at construction, using the fixed framework culture; the converted result is discarded.
 */
using System;
using Taltezo.CommonNG.VesselModels.Models;
using Taltezo.Infrastructure.i18n;
using Taltezo.SwlibWrapper.Configuration;

namespace Taltezo.Apps.MRC.Configuration.Windowed.Model.DataEntity
{
    /// <summary>
    /// Accepts a value that converts to the parameter's type; the meta information gives no limits.
    /// </summary>
    public class ConfigurationParameterValidator : IStorageParameterValidator
    {
        private readonly Type _type;

        public ConfigurationParameterValidator(Type type, MetaInfo metaInfo)
        {
            _type = type;
        }

        public object MinimumValue => null;

        public object MaximumValue => null;

        public ValidationResult ValidateValue(object value)
        {
            try
            {
                // Only conversion failures map to InvalidValue. For example, "abc" to int throws
                // FormatException, "300" to byte throws OverflowException, and null to a value
                // type throws InvalidCastException. Any other exception propagates.
                Convert.ChangeType(value, _type, ENFormat.FrameworkCulture);
                return ValidationResult.OK;
            }
            catch (Exception e) when (e is InvalidCastException || e is FormatException || e is OverflowException)
            {
                return ValidationResult.InvalidValue;
            }
        }
    }
}
