/*
 * A sensor view object whose sensor type, IMU type and data set name are fixed at construction,
 * with a default 5 by 5 by 5 size.
 */
using Taltezo.Apps.MRC.Configuration.Model.MonitoringPoint;
using Taltezo.Infrastructure.Geometry;
using Taltezo.Sensors.MRUV;

namespace Taltezo.Apps.MRC.Configuration.View.MonitoringPoint
{
    public class SensorViewObject : BaseConfigurationViewObject, ISensorViewObject
    {
        public SensorViewObject(int id, SensorType sensorType, IMUType mruType, string name, string dataSet) :
            this(id, sensorType, mruType, name, PointF3D.Default, new SizeF3D(5,5,5), dataSet)
        {
        }

        public SensorViewObject(int id, SensorType sensorType, IMUType mruType, string name, PointF3D location,
            SizeF3D size, string dataSet) : base(id, name, location, size)
        {
            SensorType = sensorType;
            MruType = mruType;
            DataSet = dataSet;
        }

        public SensorType SensorType { get; }
        public IMUType MruType { get; }
        public string DataSet { get; }

        public override object Clone()
        {
            // Copies the fixed sensor fields along with id, name, location and size. Angle,
            // Direction, ContextName and Description are not carried over.
            return new SensorViewObject(Id, SensorType, MruType, Name, Location, Size, DataSet);
        }
    }
}
