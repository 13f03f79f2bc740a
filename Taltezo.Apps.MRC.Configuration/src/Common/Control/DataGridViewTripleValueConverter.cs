using System;
using System.ComponentModel;
using System.Globalization;

namespace Taltezo.Apps.MRC.Configuration.Common.Control
{
    /// <summary>
    /// Lets a grid turn the edited text of a DataGridViewTripleCell back into its value (Mono's
    /// DataGridView parses formatted values only through the value type's converter).
    /// </summary>
    public class DataGridViewTripleValueConverter : TypeConverter
    {
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            var text = value as string;
            return text != null ? DataGridViewTripleValue.Parse(text) : base.ConvertFrom(context, culture, value);
        }
    }
}
