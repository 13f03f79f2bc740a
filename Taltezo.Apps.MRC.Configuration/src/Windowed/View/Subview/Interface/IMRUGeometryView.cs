/*
 * Vessel view for placing the MRU. It can start the automount wizard for a chosen MRU and raise
 * geometry validation requests. It also shows the lever arm from the MRU to the reference point,
 * along with the sensor type, variant and angle precision.
 */
using Taltezo.Apps.MRC.Configuration.Model.MonitoringPoint;
using Taltezo.Apps.MRC.Configuration.View.Equipment;
using Taltezo.Apps.MRC.Configuration.View.EventArgument;
using Taltezo.Apps.MRC.Configuration.View.MonitoringPoint;
using Taltezo.Apps.MRC.Configuration.Windowed.View.EventArgument;
using SolteTor.Ui.Drawing;
using System;
using System.Windows.Forms;
using Taltezo.Infrastructure.Geometry;
using Taltezo.CommonNG.VesselModels.Enums;
using Taltezo.Sensors.MRUV;

namespace Taltezo.Apps.MRC.Configuration.Windowed.View.Subview.Interface
{
    public interface IMRUGeometryView : IBaseVesselView
    {
        event EventHandler<ConfigurationItemEventArgs<MRUViewObject>> StartAutomountWizardEvent;
	    event EventHandler<MruGeometryValidationEventArgs> ValidationRequest;

	    Control GetContainer();

        IMUType SensorType { get; set; }
	    PointF3D MruArmToReferencePoint { get; set; }
        int AnglePrecision { get; set; }
        IMUVariant SensorVariant { get; set; }
        /// <summary>
        /// Takes mounting angles and a direction, which AddSeapathSensor lacks, so the two calls
        /// place different kinds of sensor.
        /// </summary>
        void AddMRUSensor(PointF3D location, SizeF3D size, int id, string name, float direction, EulerAngles angle);

        void AddSeapathSensor(PointF3D location, SizeF3D size, int id, string name);
    }
}
