/*
 * Describes proprietary-format equipment as a small marker, 0.1 on each side by default, that
 * cannot be rotated, resized or deleted.
 */
using Taltezo.CommonNG.VesselModels.Enums;
using Taltezo.Infrastructure.Geometry;

namespace Taltezo.Apps.MRC.Configuration.View.Equipment
{
    public class ProprietaryViewObject : BaseEquipmentViewObject
    {
        private static SizeF3D DefaultSize => new SizeF3D(0.1f, 0.1f, 0.1f);

        public override bool CanRotate => false;
        public override bool CanResize => false;
        public override bool CanDelete => false;

        /// <summary>
        /// Direction is float.NaN in both constructors rather than 0.
        /// </summary>
        public ProprietaryViewObject(PointF3D location, SizeF3D size, int id, string name) : base(location, size,
            float.NaN, id, name)
        {
        }

        public ProprietaryViewObject(PointF3D location, int id, string name) : base(location, DefaultSize, float.NaN, id, name)
        {
        }

        public override EquipmentType EquipmentType => EquipmentType.Proprietary;

        public override object Clone()
        {
            // Size is kept, and the direction is NaN again through the constructor.
            return new ProprietaryViewObject(Location, Size, Id, Name);
        }
    }
}
