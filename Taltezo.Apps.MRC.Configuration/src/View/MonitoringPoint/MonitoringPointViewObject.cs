/*
 * A monitoring point view object with a default 5 by 5 by 5 size and a magnification that starts
 * at 1.0. Update pulls location, size and name from another monitoring point through the base
 * class's validating setters.
 */
using System;
using Taltezo.Apps.MRC.Configuration.Model.MonitoringPoint;
using Taltezo.Infrastructure.Geometry;

namespace Taltezo.Apps.MRC.Configuration.View.MonitoringPoint
{
    public class MonitoringPointViewObject : BaseConfigurationViewObject, IMonitoringPointViewObject
    {
        private float _magnification;

        public MonitoringPointViewObject(int id, string name) :
            this(id, name, PointF3D.Default, new SizeF3D(5, 5, 5))
        {
        }

        public MonitoringPointViewObject(int id, string name, PointF3D location, SizeF3D size) : base(id, name, location, size)
        {
            _magnification = 1.0f;
        }


        public MonitoringPointType MonitoringPointType => MonitoringPointType.MonitoringPoint;

        public float Magnification
        {
            get => _magnification;
            set
            {
                // The value is stored only when it differs by more than float.Epsilon. NaN never
                // passes, because any comparison with NaN is false, so setting NaN keeps the old
                // value.
                if (Math.Abs(_magnification - value) > float.Epsilon)
                {
                    _magnification = value;
                }
            }
        }


        public override object Clone()
        {
            // Only id, name, location and size are copied, so the copy's magnification is 1.0 and
            // its angle is a new EulerAngles.
            return new MonitoringPointViewObject(Id, Name, Location, Size);
        }

        public void Clear()
        {
        }

        /// <summary>
        /// Goes through the base setters, so NaN coordinates in source.Location and a too-small
        /// source.Size do not overwrite this object's values.
        /// </summary>
        public void Update(IMonitoringPointViewObject source)
        {
            Location = source.Location;
            Size = source.Size;
            Name = source.Name;
        }
    }
}
