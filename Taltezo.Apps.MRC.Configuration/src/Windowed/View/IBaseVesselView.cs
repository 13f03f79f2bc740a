/*
 * Common contract for the vessel drawing pages, combining the vessel editor, view events,
 * delegates, disposal and sub-view behaviour. Monitoring points, sensors and equipment each have a
 * show flag, a separate flag for whether that option is visible, and a ShowHide event, so the
 * three groups can be toggled independently. Secondary layers are created and looked up by name.
 */
using Taltezo.Apps.MRC.Configuration.Model.MonitoringPoint;
using Taltezo.Apps.MRC.Configuration.View;
using Taltezo.Apps.MRC.Configuration.View.EventArgument;
using Taltezo.Apps.MRC.Configuration.View.MonitoringPoint;
using Taltezo.Apps.MRC.Configuration.Windowed.View.EventArgument;
using Taltezo.UI.WinForms.Drawing.Vessel;
using SolteTor.Ui.Drawing;
using System;
using Taltezo.Infrastructure.Geometry;
using Taltezo.UI.Core.AppInfo;

namespace Taltezo.Apps.MRC.Configuration.Windowed.View
{
    public interface IBaseVesselView : IVesselEditor, IViewEvents, IViewDelegates, IDisposable, ISubView
    {
        event EventHandler<ShowHideItemsEventArgs> ShowHideMonitoringPoints;
        event EventHandler<ShowHideItemsEventArgs> ShowHideSensors;
        event EventHandler<ShowHideItemsEventArgs> ShowHideEquipment;

        bool DrawMeasureLines { get; set; }
        PointF3D SurveyOrigin { get; set; }

        bool ShowMonitoringPoints { get; set; }
        bool ShowMonitoringPointsVisible { get; set; }
        bool ShowSensors { get; set; }
        bool ShowSensorsVisible { get; set; }
        bool ShowEquipment { get; set; }
        bool ShowEquipmentVisible { get; set; }
	    /// <summary>
	    /// Settable here but read-only on IBaseVesselModel, so the model's limit can be copied into
	    /// the view.
	    /// </summary>
	    int MaxEquipmentCount { get; set; }
	    
        IConfigurationLayer<IConfigurationScreenObject> CreateSecondaryLayer(string name);
        IConfigurationLayer<IConfigurationScreenObject> GetSecondaryLayer(string name);

        string VesselPointDisplayName { get; set; }
    }
}
