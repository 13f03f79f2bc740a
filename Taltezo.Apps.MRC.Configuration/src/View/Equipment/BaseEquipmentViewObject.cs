using System;
using Taltezo.CommonNG.VesselModels.Enums;
using Taltezo.Infrastructure.Conversion;
using Taltezo.Infrastructure.Geometry;
using Taltezo.UI.WinForms.Drawing.Vessel;

namespace Taltezo.Apps.MRC.Configuration.View.Equipment
{
    /// <summary>
    /// Base class for all equipment object decorator. Mostly the decorator classes
    /// will delegate the work to this class.
    /// </summary>
    public abstract class BaseEquipmentViewObject : IEquipmentViewObject, IConfigurationViewObject, ICloneable
    {
        private float _direction;
        private string _name;

        // Dimension
        private PointF3D _location;
        private EulerAngles _angle;
        private SizeF3D _size;

        private const float MinSize = 0.0f;
        /// <summary>
        /// Initializes a new instance of the <see cref="BaseEquipmentViewObject"/> class.
        /// </summary>
        /// <param name="location">The location.</param>
        /// <param name="size">The size.</param>
        /// <param name="direction">The direction.</param>
        /// <param name="id">The id.</param>
        /// <param name="name">The name.</param>
        protected BaseEquipmentViewObject(PointF3D location, SizeF3D size, float direction, int id, string name)
        {
            _name = name;
            Id = id;
            _size = size;
            _location = location;
            // This constructor always starts with a zero angle.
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

        public abstract EquipmentType EquipmentType { get; }

        public abstract object Clone();

        /// <summary>
        /// Gets or sets the direction.
        /// </summary>
        public float Direction
        {
            get { return _direction; }
            // Values set here are stored normalized. The constructor stores its direction exactly
            // as given.
            set { _direction = System.Convert.ToSingle( Units.NormalizeHeading(value)); }
        }

        /// <summary>
        /// Gets or sets the location.
        /// </summary>
        public virtual PointF3D Location
        {
            get { return _location; }
            set
            {
                if (_location.Equals(value)) return;
                // Each NaN component keeps its previous value. Example: (NaN, 2, 3) over (1, 1, 1)
                // gives (1, 2, 3).
                _location = new PointF3D(ValidateValue(value.X, _location.X),
                                         ValidateValue(value.Y, _location.Y),
                                         ValidateValue(value.Z, _location.Z));
            }
        }

        public virtual EulerAngles Angle
        {
            get { return _angle; }
            set { _angle = value; }
        }

        public virtual SizeF3D Size
        {
            get { return _size; }
            set
            {
                if (_size.Equals(value)) return;
                // An invalid size is ignored silently, with no exception, and the old size stays.
                if (ValidateSize(value))
                    _size = value;
            }
        }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>The name.</value>
        public string Name
        {
            get { return _name; }
            set
            {
                if (string.Equals(value, _name)) return;
                _name = value;
            }
        }

        /// <summary>
        /// Gets the id.
        /// </summary>
        /// <value>The id.</value>
        public int Id { get; }

        public virtual bool CanRelocate => true;

        public virtual bool CanResize => true;

        public virtual bool CanRotate => true;

        public virtual bool CanRename => true;

        public virtual bool CanDelete => true;

        /// <summary>
        /// Copies properties from specified <paramref name="source"/>.
        /// </summary>
        /// <param name="source">Source to copy properties from.</param>
        public void Update(IEquipmentViewObject source)
        {
            // Each setter applies its own validation, so NaN coordinates or invalid sizes from the
            // source are skipped. Id, Angle, ContextName and Description are not copied.
            Location = source.Location;
            Size = source.Size;
            Name = source.Name;
            Direction = source.Direction;
        }

        private static float ValidateValue(float value, float defaultValue)
        {
            if (float.IsNaN(value))
                return defaultValue;
            return value;
        }

        private static bool ValidateSize(SizeF3D size)
        {
            // All three dimensions must be strictly positive. NaN fails because every comparison
            // with NaN is false.
            return !size.IsEmpty && (size.Length > 0.0) && (size.Width > 0.0) && (size.Height > 0.0);
        }

        /// <summary>
        /// Gets or sets the context name used when persisting the equipment object.
        /// </summary>
        public string ContextName { get; set; }

        public string Description { get; set; }
    }
}
