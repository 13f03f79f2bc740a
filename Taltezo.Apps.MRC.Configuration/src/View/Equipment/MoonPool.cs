/*
 * Describes a moon pool with a default size of 10 by 7.5 by 5. It can be resized but not rotated,
 * its constructors set direction to 0, and Clone copies location, size, id and name.
 */
using Taltezo.CommonNG.VesselModels.Enums;
using Taltezo.Infrastructure.Geometry;

namespace Taltezo.Apps.MRC.Configuration.View.Equipment
{
    public class MoonPool : BaseEquipmentViewObject
    {
        public MoonPool(PointF3D location, int id, string name) : base(location, new SizeF3D(10, 7.5f, 5), 0, id, name)
        {
        }

        public MoonPool(PointF3D location, SizeF3D size, int id, string name) : base(location, size, 0, id, name)
        {
        }


        public override EquipmentType EquipmentType => EquipmentType.MoonPool;

        public override bool CanRotate => false;

        public override object Clone()
        {
            return new MoonPool(Location, Size, Id, Name);
        }
    }
}
