using System.Globalization;

namespace Taltezo.SwlibWrapper.Configuration
{
    /// <summary>
    /// A named string parameter of a configuration context.
    /// </summary>
    public class ConfigParam
    {
        internal ConfigParam(string name, string value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; }

        public string Value { get; internal set; }

        /// <summary>
        /// The value read as an integer, 0 when it is not one.
        /// </summary>
        public int ValueInteger
        {
            get
            {
                int result;
                return int.TryParse(Value, NumberStyles.Integer, CultureInfo.InvariantCulture, out result) ? result : 0;
            }
        }

        public MetaInfo MetaInfo { get; }
    }
}
