/*
 * Groups the string constants used as parameter names in the vessel storage, with the input/output
 * interface names nested in Inout so callers write VesselStorage.Inout.Description.
 */
namespace Taltezo.CommonNG.VesselModels.Models
{
    /// <summary>
    /// Parameter names in the vessel storage.
    /// </summary>
    public static class VesselStorage
    {
        /// <summary>
        /// Parameters of an input/output interface.
        /// </summary>
        public static class Inout
        {
            /// <summary>
            /// Each constant's value is the same text as its own name, so the stored parameter name
            /// matches the identifier that writes it.
            /// </summary>
            public const string Description = "Description";
            public const string CableId = "CableId";
            public const string Messages = "Messages";
            public const string XdrTransducers = "XdrTransducers";
            public const string NavPriority = "NavPriority";
            public const string MeteoPriority = "MeteoPriority";
            public const string PressurePriority = "PressurePriority";
            public const string TimesyncPriority = "TimesyncPriority";
        }
    }
}
