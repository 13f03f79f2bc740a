/*
 * Describes an NMEA string source as a small marker, 0.1 on each side by default, that cannot be
 * rotated, resized or deleted.
 */
using Taltezo.CommonNG.VesselModels.Enums;
using Taltezo.Infrastructure.Geometry;

namespace Taltezo.Apps.MRC.Configuration.View.Equipment
{
    public class NmeaViewObject : BaseEquipmentViewObject
    {
        private static SizeF3D DefaultSize => new SizeF3D(0.1f, 0.1f, 0.1f);

        public override bool CanRotate => false;
        public override bool CanResize => false;
        public override bool CanDelete => false;

        /// <summary>
        /// Direction is passed as float.NaN, while most other equipment types here pass 0.
        /// </summary>
        public NmeaViewObject(PointF3D location, SizeF3D size, int id, string name) : base(location, size, float.NaN,
            id, name)
        {
        }

        public NmeaViewObject(PointF3D location, int id, string name) : base(location, DefaultSize, float.NaN, id, name)
        {
        }

        public override EquipmentType EquipmentType => EquipmentType.NMEAString;

        public override object Clone()
        {
            // Size is kept but no direction is passed, so the copy again gets NaN.
            return new NmeaViewObject(Location, Size, Id, Name);
        }
    }
}
