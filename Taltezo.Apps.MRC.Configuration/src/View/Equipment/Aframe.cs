/*
 * Describes an A-frame as equipment that can be moved and resized but not rotated, starting at
 * direction zero with a default size of 5, 20, 5.
 */
using Taltezo.CommonNG.VesselModels.Enums;
using Taltezo.Infrastructure.Geometry;

namespace Taltezo.Apps.MRC.Configuration.View.Equipment
{
    public class Aframe : BaseEquipmentViewObject
    {
        public Aframe(PointF3D location, int id, string name)
            : base(location, new SizeF3D(5, 20, 5), 0, id, name)
        {
        }

        public Aframe(PointF3D location, SizeF3D size, int id, string name)
            : base(location, size, 0, id, name)
        {
        }

        public override EquipmentType EquipmentType => EquipmentType.Aframe;

        public override bool CanRotate => false;

        /// <summary>
        /// Builds the copy from location, size, id and name.
        /// </summary>
        public override object Clone()
        {
            return new Aframe(Location, Size, Id, Name);
        }
    }
}
