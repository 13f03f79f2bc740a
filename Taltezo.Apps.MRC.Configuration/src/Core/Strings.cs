namespace Taltezo.Apps.MRC.Configuration.Core
{
    /// <summary>
    /// Number format strings.
    /// </summary>
    public static class Strings
    {
        /// <summary>
        /// 3 gives "0.000"; 0 gives "0".
        /// </summary>
        public static string PrecisionToFormat(int precision)
        {
            return precision > 0 ? "0." + new string('0', precision) : "0";
        }
    }
}
