/*
 * Describes a helideck as rotatable and resizable equipment with a default 10 by 10 by 2
 * footprint. The first two constructors set direction to 0, and Clone copies location, size,
 * direction, id and name.
 */
using Taltezo.CommonNG.VesselModels.Enums;
using Taltezo.Infrastructure.Geometry;

namespace Taltezo.Apps.MRC.Configuration.View.Equipment
{
    public class Helideck : BaseEquipmentViewObject
    {
        public Helideck(PointF3D location, int id, string name) : base(location, new SizeF3D(10, 10, 2), 0, id, name)
        {
        }

        public Helideck(PointF3D location, SizeF3D size, int id, string name) : base(location, size, 0, id, name)
        {
        }

        public Helideck(PointF3D location, SizeF3D size, float direction, int id, string name) : base(location, size, direction, id, name)
        {
        }

        public override EquipmentType EquipmentType => EquipmentType.Helideck;

        public override object Clone()
        {
            return new Helideck(Location, Size, Direction, Id, Name);
        }
    }
}
