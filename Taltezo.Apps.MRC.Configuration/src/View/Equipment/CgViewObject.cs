/*
 * Models the centre of gravity as a fixed 5, 5, 5 marker that can only be relocated, because its
 * capability flags refuse resizing, rotating, renaming and deleting.
 */
using Taltezo.Apps.MRC.Configuration;
using Taltezo.CommonNG.VesselModels.Enums;
using Taltezo.Infrastructure.Geometry;

namespace Taltezo.Apps.MRC.Configuration.View.Equipment
{
    public class CgViewObject : BaseEquipmentViewObject
    {
        public CgViewObject(PointF3D location, int id, string name)
            : base(location, new SizeF3D(5, 5, 5), 0, id, name)
        {
        }

        public override EquipmentType EquipmentType => EquipmentType.CenterOfGravity;

        public override bool CanResize => false;

        public override bool CanRotate => false;

        public override bool CanRename => false;

        public override bool CanDelete => false;

        public override object Clone() => new CgViewObject(Location, Id, Name);
    }
}
