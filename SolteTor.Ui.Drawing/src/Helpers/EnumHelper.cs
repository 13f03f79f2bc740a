using System;
using System.ComponentModel;

namespace SolteTor.Helpers
{
    /// <summary>
    /// Display texts of enum values.
    /// </summary>
    public static class EnumHelper
    {
        /// <summary>
        /// Returns the [Description] text of the value, else its name.
        /// </summary>
        public static string Description(this Enum value)
        {
            var name = value.ToString();
            var field = value.GetType().GetField(name);
            if (field == null)
            {
                return name;
            }
            var attributes = (DescriptionAttribute[])field.GetCustomAttributes(typeof(DescriptionAttribute), false);
            return attributes.Length > 0 ? attributes[0].Description : name;
        }
    }
}
