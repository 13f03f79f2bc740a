/*
 * Base for configuration view objects with an id, name, location, size, angle and capability
 * flags. The Location setter keeps the old coordinate for any NaN component, and the Size setter
 * silently ignores sizes that are empty or have a dimension at or below MinSize. Subclasses supply
 * Clone and may override the Can flags; by default an object can be moved, renamed and deleted but
 * not resized or rotated.
 */
using System;
using Taltezo.Infrastructure.Geometry;
using Taltezo.UI.WinForms.Drawing.Vessel;

namespace Taltezo.Apps.MRC.Configuration.View.MonitoringPoint
{
    public abstract class BaseConfigurationViewObject : IConfigurationViewObject
    {
        private PointF3D _location;
        private SizeF3D _size;
        /// <summary>
        /// Strict lower bound: a dimension must exceed 1.0, so 1.0 itself is rejected.
        /// </summary>
        private const float MinSize = 1.0f;

        public abstract object Clone();

        /// <summary>
        /// Both constructors write the fields directly, so location and size given here skip the
        /// NaN and MinSize checks. This constructor also starts Angle as a new EulerAngles.
        /// </summary>
        protected BaseConfigurationViewObject(int id, string name, PointF3D location, SizeF3D size)
        {
            Id = id;
            Name = name;
            _location = location;
            _size = size;
            Angle = new EulerAngles();
        }
        protected BaseConfigurationViewObject(int id, string name, PointF3D location, EulerAngles angle, SizeF3D size)
        {
            Id = id;
            Name = name;
            _location = location;
            Angle = angle;
            _size = size;
        }

        public PointF3D Location
        {
            get { return _location; }
            set
            {
                if (_location.Equals(value))
                {
                    return;
                }
                
                // Each NaN component keeps the current value: with the location at (1, 2, 3),
                // setting (NaN, 5, 6) stores (1, 5, 6).
                var x = ValidateValue(value.X, _location.X);
                var y = ValidateValue(value.Y, _location.Y);
                var z = ValidateValue(value.Z, _location.Z);
                _location = new PointF3D(x, y, z);
            }
        }

        public EulerAngles Angle { get; set; }

        public SizeF3D Size
        {
            get => _size;
            set
            {
                if (_size.Equals(value))
                {
                    return;
                }

                // An invalid size is dropped without error. For example, (1, 5, 5) is rejected
                // because 1 is not greater than MinSize.
                if (ValidateSize(value))
                {
                    _size = value;
                }
            }
        }

        public string Name { get; set; }

        public int Id { get; }

        public virtual bool CanRelocate => true;

        public virtual bool CanResize => false;

        public virtual bool CanRotate => false;

        public virtual bool CanRename => true;

        public virtual bool CanDelete => true;

        public override string ToString()
        {
            return Name;
        }

        private static float ValidateValue(float value, float defaultValue)
        {
            if (float.IsNaN(value))
            {
                return defaultValue;
            }
            return value;
        }
        
        private static bool ValidateSize(SizeF3D size)
        {
            return !size.IsEmpty 
                   && size.Length > MinSize
                   && size.Width > MinSize
                   && size.Height > MinSize;
        }


        public string ContextName { get; set;}
        public string Description { get; set; }
        public float Direction { get; set; }
    }
}
