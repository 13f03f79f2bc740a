/*
 * Describes a transducer with a default size of 2 by 2 by 2. It can be resized but not rotated,
 * its constructors set direction to 0, and Clone copies location, size, id and name.
 */
using Taltezo.CommonNG.VesselModels.Enums;
using Taltezo.Infrastructure.Geometry;

namespace Taltezo.Apps.MRC.Configuration.View.Equipment
{
    public class HiPapTransducerViewObject : BaseEquipmentViewObject
    {
        public HiPapTransducerViewObject(PointF3D location, int id, string name) : base(location, new SizeF3D(2, 2, 2), 0, id, name)
        {
        }

        public HiPapTransducerViewObject(PointF3D location, SizeF3D size, int id, string name) : base(location, size, 0, id, name)
        {
        }

        public override EquipmentType EquipmentType => EquipmentType.HiPapTransducer;

        public override bool CanRotate => false;

        public override object Clone()
        {
            return new HiPapTransducerViewObject(Location, Size, Id, Name);
        }
    }
}
