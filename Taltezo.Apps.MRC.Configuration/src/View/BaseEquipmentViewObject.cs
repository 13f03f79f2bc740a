/*
 * Holds the editable geometry and identity of one piece of equipment on the configuration view:
 * location, size, heading, orientation angles, name and a fixed id. The property setters filter
 * input. The heading is normalized, NaN location components keep their previous value, and a size
 * that is empty or not positive is ignored. Update copies another object's values through those
 * same setters, so the same rules apply. The constructors store their arguments as given, without
 * these checks.
 */
using System;
using Taltezo.Apps.MRC.Configuration.View.Equipment;
using Taltezo.CommonNG.VesselModels.Enums;
using Taltezo.Infrastructure.Conversion;
using Taltezo.Infrastructure.Geometry;
using Taltezo.UI.WinForms.Drawing.Vessel;

namespace Taltezo.Apps.MRC.Configuration.View
{
    public abstract class BaseEquipmentViewObject : IEquipmentViewObject
    {
        #region variables

        private float _direction;

        private string _name;

        private PointF3D _location;

        private EulerAngles _angle;

        private SizeF3D _size;

        private const float MinSize = 0.0f;
        #endregion

        #region constructor

        /// <summary>
        /// Sets the angles to zero; direction and size are stored exactly as passed.
        /// </summary>
        protected BaseEquipmentViewObject(PointF3D location, SizeF3D size, float direction, int id,
            string name)
        {
            _name = name;
            Id = id;
            _size = size;
            _location = location;
            _angle = EulerAngles.Zero;
            _direction = direction;
        }

        protected BaseEquipmentViewObject(PointF3D location, SizeF3D size, float direction, int id, string name, EulerAngles angle)
        {
            _name = name;
            Id = id;
            _size = size;
            _location = location;
            _direction = direction;
            _angle = angle;
        }

        #endregion

        #region properties

        public float Direction
        {
            get => _direction;
            // Passed through Units.NormalizeHeading, so every value set here is normalized, unlike
            // the one passed to a constructor.
            set => _direction = Convert.ToSingle(Units.NormalizeHeading(value));
        }


        public abstract EquipmentType EquipmentType { get; }

        public virtual PointF3D Location
        {
            get => _location;
            set
            {
                if (_location.Equals(value)) return;

                // A NaN component keeps the current coordinate: setting (NaN, 2, 3) over (1, 1, 1)
                // gives (1, 2, 3).
                var x = ValidateValue(value.X, _location.X);

                var y = ValidateValue(value.Y, _location.Y);

                var z = ValidateValue(value.Z, _location.Z);

                _location = new PointF3D(x, y, z);
            }

        }

        public virtual EulerAngles Angle
        {
            get => _angle;
            set => _angle = value;
        }

        public virtual SizeF3D Size
        {
            get => _size;
            set
            {
                if (_size.Equals(value))
                {
                    return;
                }

                // An invalid size is dropped silently and the old size kept, so callers cannot
                // tell that the assignment failed; for example, a size with Width 0 is rejected.
                if (ValidateSize(value))
                {
                    _size = value;
                }
            }
        }

        public string Name
        {
            get => _name;
            set
            {
                // Ordinal comparison, under which two nulls count as equal.
                if (string.CompareOrdinal(value, _name) == 0) return;
                _name = value;
            }
        }

        public int Id { get; }

        public virtual bool CanRelocate => true;

        public virtual bool CanResize => true;

        public virtual bool CanRotate => true;

        public virtual bool CanRename => true;

        public virtual bool CanDelete => true;

        #endregion

        #region public methods

        /// <summary>
        /// Only location, size, name and direction are copied; Id, Angle, ContextName and
        /// Description stay as they were.
        /// </summary>
        public void Update(IEquipmentViewObject source)
        {
            Location = source.Location;
            Size = source.Size;
            Name = source.Name;
            Direction = source.Direction;
        }

        public abstract object Clone();

        #endregion

        #region private methods

        private static float ValidateValue(float value, float defaultValue)
        {
            return float.IsNaN(value) ? defaultValue : value;
        }

        private static bool ValidateSize(SizeF3D size)
        {
            // Length, Width and Height must each exceed MinSize, which is zero, and the size must
            // not be empty.
            return !size.IsEmpty && size.Length > MinSize && size.Width > MinSize && size.Height > MinSize;
        }
        #endregion


        public string ContextName { get; set; }

        public string Description { get; set; }
    }
}
