using Taltezo.Infrastructure.Config;

namespace Taltezo.Apps.MRC.Configuration.Windowed.Model.Submodel.DataEntity
{
    /// <summary>
    /// An enumeration of network transfer modes.
    /// </summary>
    /// <remarks>
    /// String <see cref="Unknown"/> is used for validation only.
    /// The underlying numerical values, which are used in persistent storage (xml file) as strings are set at the class definition. 
    /// The enumeration constants are also only used in a subset of options in a target user interface and are not used in
    /// enumerated containers. Hence the values will not leak and become incooperable with later versions.
    /// </remarks>
    /// <seealso cref="CommunicationHandler.cs"/>
    /// <seealso cref="DefaultValueTagName"/>
    public enum NetworkTransferMode
    {
        /// <summary>
        /// Unknown mode.
        /// </summary>
        /// <remarks>
        /// This should be translated to an empty string when entered into the configuration as it is only used for validation and
        /// hence never valid as situation does allows this as an actual configurable option.
        /// As such this string value, which is set by no default <see cref="NodeDefaultValueRetriever.Retrieve"/> should trigger
        /// validation error if it ever becomes a part of the configuration tree.
        /// </remarks>
        Unknown = 0,

        /// <summary>
        /// Multicast (1:n).
        /// </summary>
        Multicast = 1,

        /// <summary>
        /// Broadcast (0:255).
        /// </summary>
        Broadcast = 2,

        /// <summary>
        /// Unicast (1:1). 
        /// </summary>
        Unicast = 4
    }
}
