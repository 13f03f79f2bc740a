using Taltezo.Infrastructure.Config;

namespace Taltezo.Apps.MRC.Configuration.Windowed.Model.DataEntity
{
    /// <summary>
    /// An enumeration of node tag types.
    /// </summary>
    /// <seealso cref="DefaultValueTagName"/>
    public enum ConfigurationNodeTagType
    {
        /// <summary>
        /// Configuration is derived.
        /// </summary>
        Derived,

        /// <summary>
        /// Configuration is autonomous.
        /// </summary>
        Autonomous,

        /// <summary>
        /// Unknown configuration type.
        /// </summary>
        Unknown
    }
}
