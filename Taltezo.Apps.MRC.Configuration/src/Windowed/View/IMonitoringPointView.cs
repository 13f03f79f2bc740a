/*
 * Vessel view for editing monitoring points. It raises add, change, delete and validating events
 * so the owner can react to each edit, and it holds a limit on the number of points and a flag
 * that disables statistics.
 */
using Taltezo.Apps.MRC.Configuration.Model.MonitoringPoint;
using Taltezo.Apps.MRC.Configuration.View.EventArgument;
using Taltezo.Apps.MRC.Configuration.View.MonitoringPoint;
using Taltezo.Apps.MRC.Configuration.Windowed.View.EventArgument;
using Taltezo.Infrastructure.Geometry;
using System;

namespace Taltezo.Apps.MRC.Configuration.Windowed.View
{
    public interface IMonitoringPointView : IBaseVesselView
    {
        event EventHandler<ConfigurationItemEventArgs<IMonitoringPointViewObject>> MonitoringPointChanged;
        event EventHandler<ConfigurationItemEventArgs<IMonitoringPointViewObject>> MonitoringPointAdded;
        /// <summary>
        /// A deletion passes only the item's id, while add and change pass the whole view object.
        /// </summary>
        event EventHandler<ItemIdEventArgs> MonitoringPointDeleted;
        event EventHandler<ItemValidationEventArgs<IMonitoringPointViewObject>> MonitoringPointValidating;

        bool IsStatisticsDisabled { get; set; }
        int MaxMonitoringPoints { get; set; }

        /// <summary>
        /// Returns the created view object; UpdateMonitoringPoint takes the same id to refer to
        /// that point later.
        /// </summary>
        IMonitoringPointViewObject CreateNewMonitoringPoint(MonitoringPointType type, int id, string name, PointF3D location, SizeF3D size);
        void UpdateMonitoringPoint(int id, string name, PointF3D location, SizeF3D size);
    }
}
