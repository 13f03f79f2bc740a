using Taltezo.Apps.MRC.Configuration.Model.VesselConfiguration.Interface;
using Taltezo.Apps.MRC.Configuration.Windowed.Model.Submodel.Interface;
using Taltezo.CommonNG.VesselModels.Models;

namespace Taltezo.Apps.MRC.Configuration.Model.MonitoringPoint
{
    /// <summary>
    /// An interface for a monitoring point editor model.
    /// </summary>
    public interface IMonitoringPointEditorModel : IBaseVesselModel, IVesselEditorModel
    {
        /// <summary>
        /// Gets a vessel configuration model object by the specified identifier.
        /// </summary>
        /// <param name="id">The identifier.</param>
        /// <returns>The specified model object</returns>
        IConfigurationModelObject MonitoringPointById(int id);

        /// <summary>
        /// Deletes the a model object by the specified identifier
        /// </summary>
        /// <param name="id">The identifier.</param>
        /// <returns>True if successful.</returns>
        bool DeleteMonitoringPoint(int id);
    }
}
