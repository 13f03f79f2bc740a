/*
 * Event data that names a sensor, a geometry property and a proposed value, and lets a handler
 * return a result, a message and an OriginalValue. The three inputs have private setters, so only
 * the constructor fixes them.
 */
using System;

namespace Taltezo.Apps.MRC.Configuration.Windowed.View.EventArgument
{
    public class MruGeometryValidationEventArgs : EventArgs
    {
        public MruGeometryValidationEventArgs(int sensorId, MruGeometryPropertyType type, double value)
        {
            SensorIdentifier = sensorId;
            PropertyType = type;
            Value = value;
        }

        public int SensorIdentifier { get; private set; }
        public MruGeometryPropertyType PropertyType { get; private set; }
        public double Value { get; private set; }
        public MruGeometryValidationType Result { get; set; }
        public string ValidationMessage { get; set; }
        public double OriginalValue { get; set; }
    }
}
