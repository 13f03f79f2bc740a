/*
 * Describes the navigation reference point as a 5 by 5 by 5 marker that cannot be resized,
 * rotated, renamed or deleted.
 */
using Taltezo.CommonNG.VesselModels.Enums;
using Taltezo.Infrastructure.Geometry;

namespace Taltezo.Apps.MRC.Configuration.View.Equipment
{
    public class NavigationReferenceViewObject : BaseEquipmentViewObject
    {
        public NavigationReferenceViewObject(PointF3D location, int id, string name) : base(location, new SizeF3D(5, 5, 5), 0, id, name)
        {
        }

        public override EquipmentType EquipmentType => EquipmentType.NavigationReferencePoint;
        public override bool CanResize => false;
        public override bool CanRotate => false;
        public override bool CanRename => false;
        public override bool CanDelete => false;

        /// <summary>
        /// Static and equal to int.MaxValue. The constructor does not apply it, so an instance's Id
        /// is whatever the caller passes.
        /// </summary>
        public static int NavigationReferencePointID => int.MaxValue;

        public override object Clone()
        {
            // No size is passed, so the copy always has the 5 by 5 by 5 default.
            return new NavigationReferenceViewObject(Location, Id, Name);
        }
    }
}
