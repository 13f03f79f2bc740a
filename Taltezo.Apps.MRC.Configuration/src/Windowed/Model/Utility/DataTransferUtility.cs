/*
 * Translates between the stored placeholder for an unset value and display text, in both
 * directions.
 */
using System;

namespace Taltezo.Apps.MRC.Configuration.Windowed.Model.Utility
{
    public class DataTransferUtility
    {
        public const string NAVENGINE_NOT_DEFINED = "Not defined";

        public static string ValueToDisplay(string value)
        {
            // The match ignores case; any other value, including null, passes through unchanged.
            if (string.Equals(value, NAVENGINE_NOT_DEFINED, StringComparison.OrdinalIgnoreCase))
            {
                return string.Empty;
            }

            return value;
        }

        public static string ValueToConfig(String value)
        {
            // Whitespace-only input also counts as unset, but non-blank values are returned
            // untrimmed.
            if (String.IsNullOrEmpty(value?.Trim()))
            {
                return NAVENGINE_NOT_DEFINED;
            }

            return value;
        }
    }
}
