using SolteTor.Helpers;

namespace Taltezo.Sensors.MRUV
{
    /// <summary>
    /// One variable of the sensor's catalogue.
    /// </summary>
    public class MRUVVariable : IMruVariable
    {
        public MRUVVariable(ushort id, string name, MRUVDataType dataType, SensorUnit unit, MonitoringPoint mp,
            MRUVUserLevel userLevel, MRUVMode mode, bool visible, string description)
        {
            Id = id;
            Name = name;
            DataType = dataType;
            DefaultUnit = unit;
            MonitoringPoint = mp;
            UserLevel = userLevel;
            Mode = mode;
            Visible = visible;
            Description = description;
        }

        public ushort Id { get; }
        public string Name { get; }
        public MRUVDataType DataType { get; private set; }
        public SensorUnit DefaultUnit { get; }
        public MonitoringPoint MonitoringPoint { get; }
        public MRUVUserLevel UserLevel { get; }
        public MRUVMode Mode { get; }
        public bool Visible { get; }
        public string Description { get; }
        public string UnitText => DefaultUnit.Description();
        public ValueConstraint ValueConstraint => ValueConstraint.None;

        public void SetDataType(MRUVDataType dataType)
        {
            DataType = dataType;
        }

        public bool Equals(ISensorVariable other)
        {
            return other != null && other.Id == Id;
        }
    }
}
