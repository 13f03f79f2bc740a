using System;
using Taltezo.Sensors.MRUV;

namespace Taltezo.Apps.MRC.MRCLibrary.Network
{
    /// <summary>
    /// Equality across setups is part of the contract, so two setups with the same settings can be
    /// matched.
    /// </summary>
    public interface IMrcPortSetup : IEquatable<IMrcPortSetup>
    {
        /// <summary>
        /// This method returns the string that is passed to the MRUV DLL to setup a port
        /// </summary>
        string ToConfigString();

        /// <summary>
        /// This method returns the string that is put into the list view or text boxes
        /// </summary>
        string ToDisplayString();

        string Name { get; }
        int PortNumber { get; }
        Taltezo.CommonNG.PortSetup.PortKey PortKey { get; }
        Taltezo.CommonNG.PortSetup.Enums.PortDirection Direction { get; }
        
        MRUVOutputProtocol Protocol { get; } 

        int Interval { get; }
        /// <summary>
        /// Token and MeasurementPointID are nullable, so a setup may carry neither.
        /// </summary>
        int? Token { get; }
        string Talker { get; }
        bool Extrapolate { get; }
        int? MeasurementPointID { get; }
        string Variables { get; }

        /// <summary>
        /// Comment is the only settable member; every other setting is read-only.
        /// </summary>
        string Comment { get; set; }
    }

    /// <summary>
    /// None means no junction box.
    /// </summary>
    public enum JunctionBox
    {
        None,
        JB3,
        JB4,
        JB6,
        JB7
    }
}
