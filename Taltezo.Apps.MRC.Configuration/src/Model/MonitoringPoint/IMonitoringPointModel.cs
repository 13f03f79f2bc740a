using Taltezo.Apps.MRC.Configuration.Windowed.Model.Submodel.Interface;
using Taltezo.CommonNG.VesselModels.Models;

namespace Taltezo.Apps.MRC.Configuration.Model.MonitoringPoint
{
    /// <summary>
    /// An interface for the monitoring point configuration model.
    /// </summary>
    public interface IMonitoringPointModel : IMonitoringPointEditorModel
    {
        /// <summary>
        /// Gets a value indicating whether DGN102 and DGN108 are disabled as static setup.
        /// </summary>
        bool IsStatisticsDisabled { get; }

        /// <summary>
        /// Gets the maximum amount of configurable monitoring point objects.
        /// </summary>
        int MaxMonitoringPoints { get; }

        /// <summary>
        /// Saves the monitoring point model objects to the global binary storage container.
        /// </summary>
        /// <param name="container">The container.</param>
        /// <param name="translator">The translator.</param>
        /// <returns>True if successful.</returns>
        bool SaveMonitoringPoints(IStorageContainer container, IReferencePointTranslator translator);
    }
}
