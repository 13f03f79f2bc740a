/*
 * Models a crane as rotatable, resizable equipment. The shortest constructor sets a default size
 * of 8, 0.5 and 10, and only the full constructor lets a caller choose the starting direction.
 */
using Taltezo.CommonNG.VesselModels.Enums;
using Taltezo.Infrastructure.Geometry;

namespace Taltezo.Apps.MRC.Configuration.View.Equipment
{
    public class Crane : BaseEquipmentViewObject
    {
        public Crane(PointF3D location, int id, string name)
            : base(location, new SizeF3D(8, (5.0f)/10, 10), 0, id, name)
        {
        }

        public Crane(PointF3D location, SizeF3D size, int id, string name)
            : base(location, size, 0, id, name)
        {
        }

        public Crane(PointF3D location, SizeF3D size, float direction, int id, string name)
            : base(location, size, direction, id, name)
        {
        }

        public override EquipmentType EquipmentType => EquipmentType.Crane;

        /// <summary>
        /// Direction is passed through, so the copy keeps its heading.
        /// </summary>
        public override object Clone()
        {
            return new Crane(Location, Size, Direction, Id, Name);
        }
    }
}
