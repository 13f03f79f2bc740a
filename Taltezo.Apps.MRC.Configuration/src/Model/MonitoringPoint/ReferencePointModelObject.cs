/*
 * Models a fixed-size reference point, such as the centre of gravity or the navigation reference,
 * as a piece of equipment. It is stored as one three-value string under a parameter name picked
 * from the equipment type. Load and Save act only on a container whose Identifier equals
 * ContextName, ignoring case. An optional translator converts between system and native
 * coordinates in each direction.
 */
using Taltezo.CommonNG.VesselModels.Enums;
using Taltezo.CommonNG.VesselModels.Models;
using Taltezo.Infrastructure.Geometry;

namespace Taltezo.Apps.MRC.Configuration.Model.MonitoringPoint
{
    public class ReferencePointModelObject : IEquipmentModelObject, IConfigurationModelObject
    {
        /// <summary>
        /// Defaults to a navigation reference point, so the parameter name becomes "NavRef".
        /// </summary>
        public ReferencePointModelObject(string referencePointName, string contextName)
            : this(referencePointName, contextName, EquipmentType.NavigationReferencePoint)
        {

        }

        public ReferencePointModelObject(string referencePointName, string contextName, EquipmentType eqType)
        {
            Size = new SizeF3D(3.0f, 3.0f, 3.0f);
            ContextName = contextName;
            EquipmentType = eqType;
            // Centre of gravity maps to "CG" and navigation reference to "NavRef". Every other
            // equipment type shares "RefPt".
            switch (eqType)
            {
                case EquipmentType.CenterOfGravity:
                    ConfigParameterName = "CG";
                    break;
                case EquipmentType.NavigationReferencePoint:
                    ConfigParameterName = "NavRef";
                    break;
                default:
                    ConfigParameterName = "RefPt";
                    break;
            }
            
            Name = referencePointName;
        }

        #region IEquipmentModelObject implementation

        public string ConfigParameterName { get; }

        public EquipmentType EquipmentType { get; }

        /// <summary>
        /// Always reads 0, and writes are discarded, so a reference point has no orientation.
        /// </summary>
        public float Direction
        {
            get { return 0; }
            set { }
        }

        public virtual PointF3D Location { get; set; }

        public BoxF Bounds { 
            get
            {
                PointF3D loc = Location;
                SizeF3D size = Size;
                // Centres the box on Location. With Location (10, 0, 2) and the default 3×3×3
                // size, the corner is (8.5, -1.5, 0.5).
                return new BoxF(new PointF3D(loc.X - size.Length / 2, loc.Y - size.Width / 2, loc.Z - size.Height / 2), size);
            }
        }

        public string ContextName {get; set;}

        public SizeF3D Size { get; set; }

        

        public string Name { get; set; }

        public bool IsDisabled
        {
            get { return false; }
        }

        #endregion

        #region IConfigurationModelObject implementaton

        public bool Load(IStorageContainer container, IReferencePointTranslator translator)
        {
            // A null or mismatched container returns false and leaves Location unchanged.
            if (container == null || !string.Equals(container.Identifier, ContextName, System.StringComparison.OrdinalIgnoreCase))
            {
                return false;
            }
            bool convResult;
            // A missing parameter falls back to "0.0 0.0 0.0".
            var convertedValue = CommonNG.Utils.ConfigValue3DParser.ParseValue3D(container.GetString(ConfigParameterName, "0.0 0.0 0.0", out convResult));
            var p = new PointF3D(System.Convert.ToSingle(convertedValue.First), System.Convert.ToSingle(convertedValue.Second), System.Convert.ToSingle(convertedValue.Third));
            // Location is assigned even when convResult is false, so a failed read still leaves
            // the parsed or default point in place.
            Location = (translator != null) ? translator.SystemToNative(p) : p;
            return convResult;
        }

        public bool Save(IStorageContainer container, IReferencePointTranslator translator)
        {
            if (container == null) return false;
            if (!string.Equals(container.Identifier, ContextName, System.StringComparison.OrdinalIgnoreCase)) return false;
            // Converts back into system coordinates, the reverse of the SystemToNative step in
            // Load.
            var confPoint = (translator != null) ? translator.NativeToSystem(Location) : Location;

            var toConfig = CommonNG.Utils.ConfigValue3DParser.BuildValue3D(confPoint.X, confPoint.Y, confPoint.Z);
            container.SetString(ConfigParameterName, toConfig);
            return true;
        }

        public string Description {
            get;
            set;
        }

        #endregion
    
        #region ToString() override

        public override string ToString()
        {
            return string.Format("{0}: {1}", Name, Location);
        }

        #endregion
    
        #region IRuntimeModelObject Members

        /// <summary>
        /// Every instance reports the same constant int.MaxValue.
        /// </summary>
        public int Id
        {
            get { return int.MaxValue; }
        }

        #endregion
    }
}
