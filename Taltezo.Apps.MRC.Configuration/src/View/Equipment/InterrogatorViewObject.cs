/*
 * Describes an interrogator that holds a serial, an IP address, a DP id and an array of
 * transponders in addition to its placement. Every constructor starts IPAddress at IPAddress.None,
 * and resizing is disabled.
 */
using System.Net;
using Taltezo.CommonNG.VesselModels.Enums;
using Taltezo.Infrastructure.Geometry;

namespace Taltezo.Apps.MRC.Configuration.View.Equipment
{
    public class InterrogatorViewObject : BaseEquipmentViewObject
    {
        /// <summary>
        /// This is a property rather than a field, so each read builds a new 0.5 by 0.1 by 0.4
        /// size.
        /// </summary>
        private static SizeF3D DefaultSize => new SizeF3D(0.5f, 0.1f, 0.4f);

        public InterrogatorViewObject(PointF3D location, int id, string name) : base(location, DefaultSize, 0, id, name)
        {
            IPAddress = IPAddress.None;
        }

        public InterrogatorViewObject(PointF3D location, SizeF3D size, int id, string name) : base(location, size, 0, id, name)
        {
            IPAddress = IPAddress.None;
        }

        public InterrogatorViewObject(PointF3D location, SizeF3D size, float direction, int id, string name) : base(location, size, direction, id, name)
        {
            IPAddress = IPAddress.None;
        }

        public InterrogatorViewObject(PointF3D location, float direction, int id, string name) : base(location, DefaultSize, direction, id, name)
        {
            IPAddress = IPAddress.None;
        }

        public override EquipmentType EquipmentType => EquipmentType.Interrogator;

        public override bool CanResize => false;

        public override object Clone()
        {
            // This constructor uses DefaultSize, so the copy has DefaultSize whatever this Size
            // is. IPAddress and the Transponders array are shared by reference, so edits to the
            // array's elements show in both objects.
            return new InterrogatorViewObject(Location, Direction, Id, Name)
            {
                Serial = Serial,
                IPAddress = IPAddress,
                Transponders = Transponders,
                DPId = DPId
            };
        }

        public IPAddress IPAddress { get; set; }


        public string Serial { get; set; }

        public int DPId { get; set; }
        public TransponderViewObject[] Transponders { get; set; }
    }
}
