/*
 * Describes a torch as rotatable, resizable equipment with a default footprint of 8 by 0.5 by 10.
 * Clone copies location, size, direction, id and name.
 */
using Taltezo.CommonNG.VesselModels.Enums;
using Taltezo.Infrastructure.Geometry;

namespace Taltezo.Apps.MRC.Configuration.View.Equipment
{
    public class TorchViewObject : BaseEquipmentViewObject
    {
        public TorchViewObject(PointF3D location, int id, string name) : base(location, new SizeF3D(8, 0.5f, 10), 0, id, name)
        {
        }

        public TorchViewObject(PointF3D location, SizeF3D size, int id, string name) : base(location, size, 0, id, name)
        {
        }

        public TorchViewObject(PointF3D location, SizeF3D size, float direction, int id, string name) : base(location, size, direction, id, name)
        {
        }

        public override EquipmentType EquipmentType => EquipmentType.Torch;

        public override object Clone()
        {
            return new TorchViewObject(Location, Size, Direction, Id, Name);
        }
    }
}
