using Taltezo.CommonNG.VesselModels.Models;

namespace Taltezo.Apps.MRC.Configuration.Model.MonitoringPoint
{
    /// <summary>
    /// Specifies a monitoring point type.
    /// </summary>
    public enum MonitoringPointType
    {
        /// <summary>
        /// A monitoring point type.
        /// </summary>
        MonitoringPoint = 0,

        /// <summary>
        /// An MRU nav-reference point type.
        /// </summary>
        Mru = 1,

        /// <summary>
        /// An invalid monitoring point type.
        /// </summary>
        Invalid = 2
    }

    /// <summary>
    /// An interface for a monitoring point model.
    /// </summary>
    /// <seealso cref="Taltezo.CommonNG.VesselModels.Models.IConfigurationModelObject" />
    public interface IMonitoringPointModelObject : IConfigurationModelObject
    {
        /// <summary>
        /// Gets the monitoring point type.
        /// </summary>
        MonitoringPointType MonitoringPointType { get; }

        /// <summary> 
        /// Gets a value that indicates that the model object is valid
        /// </summary>
        bool IsValid { get; }
    }
}
