/*
 * Represents a named, typed storage parameter with an optional description and validator. The
 * constructors store the initial value without any checks. Later writes through Value must match
 * the declared type exactly. A value equal to the current one is ignored without validation, and
 * any other value must pass the validator if one is set.
 */
namespace Taltezo.Apps.MRC.Configuration.Windowed.Model.DataEntity
{
    using System;
    using Taltezo.CommonNG.VesselModels.Models;
    using Taltezo.Infrastructure.i18n;

    public class ConfigurationParameter : IStorageParameter
    {
        private object _value;

        /// <summary>
        /// Converts the value to a string with ENFormat.FrameworkCulture and declares the type as
        /// string, so every later assignment to Value must also be a string.
        /// </summary>
        public ConfigurationParameter(string identifier, object value)
            : this(identifier, typeof(string), null, null, Convert.ToString(value, ENFormat.FrameworkCulture))
        {
        }

        public ConfigurationParameter(string identifier, Type type, object value)
            : this(identifier, type, null, null, value)
        {
        }

        public ConfigurationParameter(
            string identifier,
            Type type,
            string description,
            IStorageParameterValidator validator,
            object value)
        {
            this.Description = description;
            this.Identifier = identifier;
            this.Type = type;
            this.Validator = validator;
            // Bypasses the type and validator checks that the Value setter applies.
            this._value = value;
        }

        public string Description { get; }

        public string Identifier { get; }

        public Type Type { get; }

        public object Value
        {
            get
            {
                return this._value;
            }

            set
            {
                if (value == null)
                {
                    this._value = null;
                    return;
                }

                // Compares types exactly, so a subtype fails; for example, with Type typeof(long),
                // assigning a boxed int 5 throws.
                if (value.GetType() != this.Type)
                {
                    throw new ArgumentException("Value has wrong type (" + value.GetType() + "). Expected " + this.Type, "value");
                }

                // Returns before validation, so reassigning the current value never runs the
                // validator.
                if (object.Equals(this.Value, value))
                {
                    return;
                }

                ValidationResult result = ValidationResult.OK;
                if (this.Validator != null)
                {
                    result = this.Validator.ValidateValue(value);
                }

                if (result != ValidationResult.OK)
                {
                    throw new ArgumentException("Value breaks validation rules: " + result, "value");
                }

                this._value = value;
            }
        }

        public IStorageParameterValidator Validator { get; }

        public StorageChange Change { get; set; }

        public override string ToString()
        {
            return string.Format("[{0} : {1}]", this.Identifier, this.Value);
        }
    }
}
