/*
 * Models a DGNSS antenna as a GNSS antenna view object with its own equipment type, so the factory
 * picks a separate screen object for it, and it allows renaming and deletion.
 */
using Taltezo.CommonNG.VesselModels.Enums;
using Taltezo.Infrastructure.Geometry;

namespace Taltezo.Apps.MRC.Configuration.View.Equipment
{
    class DgnssAntennaViewObject : GnssAntennaViewObject
    {
        public DgnssAntennaViewObject(PointF3D location, int id, string name)
            : base(location, id, name)
        {
        }

        public DgnssAntennaViewObject(PointF3D location, SizeF3D size, int id, string name)
            : base(location, size, id, name)
        {
        }

        public override EquipmentType EquipmentType => EquipmentType.DgnssAntenna;

        public override bool CanRename => true;

        public override bool CanDelete => true;

        /// <summary>
        /// The copy keeps location, size, id and name.
        /// </summary>
        public override object Clone()
        {
            return new DgnssAntennaViewObject(Location, Size, Id, Name);
        }
    }
}
