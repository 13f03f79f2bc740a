/*
 * Read-only description of a sensor variable: numeric id, name, data type, default unit,
 * monitoring point, display texts and visibility, comparable for equality.
 */
using System;

namespace Taltezo.Sensors.MRUV
{
    public interface ISensorVariable: IEquatable<ISensorVariable>
    {
        ushort Id { get; }
        string Name { get; }
        MRUVDataType DataType { get; }
        SensorUnit DefaultUnit { get; }
        MonitoringPoint MonitoringPoint { get; }
        string Description { get; }
        string UnitText { get; }
        bool Visible { get; }
    }
}
