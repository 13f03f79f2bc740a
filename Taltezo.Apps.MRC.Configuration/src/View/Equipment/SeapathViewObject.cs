/*
 * Describes another fixed sensor type that cannot be renamed, rotated, resized or deleted, with a
 * default size of 0.1 by 0.1 by 0.15. Further constructors accept size, direction and Euler
 * angles.
 */
using Taltezo.CommonNG.VesselModels.Enums;
using Taltezo.Infrastructure.Geometry;

namespace Taltezo.Apps.MRC.Configuration.View.Equipment
{
    public class SeapathViewObject : BaseEquipmentViewObject
    {
        public SeapathViewObject(PointF3D location, int id, string name):base(location, new SizeF3D(0.1f, 0.1f, 0.15f), 0, id, name)
        {

        }       
        
        public SeapathViewObject(PointF3D location, SizeF3D size, int id, string name) : base(location, size, 0, id, name)
        {

        }

        public SeapathViewObject(PointF3D location, SizeF3D size, int id, string name, float direction)
            : base(location, size, direction, id, name)
        {
        }
        public SeapathViewObject(PointF3D location, SizeF3D size, int id, string name, float direction,
            EulerAngles angle) : base(location, size, direction, id, name, angle)
        {
        }
        public override EquipmentType EquipmentType => EquipmentType.Seapath;
        public override bool CanRename => false;
        public override bool CanRotate => false;
        public override bool CanResize => false;
        public override bool CanDelete => false;
        public override object Clone()
        {
            // Copies Direction but uses the constructor without EulerAngles, so this object's
            // angles are not passed to the copy.
            return new SeapathViewObject(Location, Size, Id, Name, Direction);
        }
    }
}
