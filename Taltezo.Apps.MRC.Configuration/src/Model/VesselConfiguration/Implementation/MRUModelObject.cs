/*
 * Loads and saves an MRU's placement from a storage container whose identifier must match the
 * context name, ignoring case. It uses a "Geometry" child container when there is one and the
 * container itself otherwise. Location passes through the optional translator between system and
 * native coordinates. Mounting angles are stored as bare numbers: a unit suffix is added before
 * parsing and removed before writing. Load also derives IsDisabled from the Enable and PortSetup
 * entries. Save writes a value only when it differs from what is stored.
 */
using System;
using System.Reflection;
using log4net;
using Taltezo.Apps.MRC.Configuration.Model.VesselConfiguration.Interface;
using Taltezo.Apps.MRC.Configuration.Utils;
using Taltezo.CommonNG.Utils;
using Taltezo.CommonNG.VesselModels.Enums;
using Taltezo.CommonNG.VesselModels.Models;
using Taltezo.Infrastructure.Calculations;
using Taltezo.Infrastructure.Geometry;
using Taltezo.Infrastructure.i18n;
using Taltezo.Sensors.MRUV;

namespace Taltezo.Apps.MRC.Configuration.Model.VesselConfiguration.Implementation
{
    public class MRUModelObject : EquipmentModelObject, IEquipmentSensorModelObject
    {
        private static readonly ILog Log = LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Unit in which the stored angle numbers are read and written.
        /// </summary>
        private readonly AngleUnit _angleUnit;
        /// <summary>
        /// When true, a missing MountingAngles entry does not make Load fail, and Save never writes
        /// angles.
        /// </summary>
        private readonly bool _excludeMountingAngles;

        /// <summary>
        /// Three components with three decimals each, for example 1.5, -2, 0.25 gives "1.000"-style
        /// text "1.500 -2.000 0.250".
        /// </summary>
        private const string MRULocationFormat = "{0:0.000} {1:0.000} {2:0.000}";

        private const string ImuAnnotationParameterName = "Annotation";
        private const string ImuVariantParameterName = "MruVariant";

        public MRUModelObject(string contextName) :
            this(contextName, AngleUnit.Degrees)
        {
        }

        public MRUModelObject(string contextName, AngleUnit unit) :
            this(contextName, unit, false)
        {
        }

        public MRUModelObject(string contextName, AngleUnit unit, bool excludeMountingAngles = false)
            : base(contextName, EquipmentType.MRU, IdentificationFactory.Instance)
        {
            // Size is fixed at 0.1 by 0.1 by 0.15 and marked unchangeable, while the disabled
            // state may still be edited.
            CanChangeSize = false;
            _size = new SizeF3D(0.1f, 0.1f, 0.15f);
            CanChangeDisabled = true;

            _angleUnit = unit;
            _excludeMountingAngles = excludeMountingAngles;
        }

        public EulerAngles MountingAngle { get; set; }
        public IMUType SensorType { get; set; }
        public IMUVariant SensorVariant { get; set; }

        public override bool Load(IStorageContainer container, IReferencePointTranslator translator)
        {
            if (container == null)
            {
                return false;
            }

            if (!string.Equals(container.Identifier, ContextName, StringComparison.OrdinalIgnoreCase))
            {
                return false;
            }

            var geometryContainer = container.GetChildContainer("Geometry") ?? container;

            bool locationHasRead;
            // When Location is absent, the default puts the MRU at the origin, but locationHasRead
            // stays false, so Load returns false.
            var value3D = ConfigValue3DParser.ParseValue3D(geometryContainer.GetString("Location", "0.0 0.0 0.0",
                out locationHasRead));
            var location = new PointF3D(Convert.ToSingle(value3D.First),
                                         Convert.ToSingle(value3D.Second),
                                         Convert.ToSingle(value3D.Third));

            // A null translator keeps the stored coordinates as they are.
            Location = (translator != null) ? translator.SystemToNative(location) : location;

            bool angleHasRead;
            var angles = geometryContainer.GetString("MountingAngles", "0 0 0", out angleHasRead);
            // When angles are excluded, a missing entry counts as read, so the result depends on
            // Location alone.
            if (_excludeMountingAngles && !angleHasRead)
            {
                angleHasRead = true;
            }
            // Stored text such as "1 2 3" becomes "1 2 3 [deg]" for degrees before parsing.
            MountingAngle = EulerAngles.Parse(ProcessAngle(angles, _angleUnit));

            // Disabled

            bool hasPort;
            var port = container.GetString("PortSetup", "NONE", out hasPort);

            const string portField = "Enable";

            bool isEnabled;
            var enable = container.GetInteger(portField, 1, out isEnabled);
            // An absent Enable defaults to 1. The "NONE" default for PortSetup counts only when
            // the entry exists (hasPort), so a missing PortSetup leaves the MRU enabled.
            IsDisabled = enable == 0 || (hasPort && port.ToLowerInvariant().Contains("none"));

            // Enable and PortSetup do not affect the result; only Location and MountingAngles do.
            return locationHasRead && angleHasRead;
        }

        public override bool Save(IStorageContainer container, IReferencePointTranslator translator)
        {
            if (container == null)
            {
                return false;
            }

            if (!string.Equals(container.Identifier, ContextName, StringComparison.OrdinalIgnoreCase))
            {
                return false;
            }

            var geometryContainer = container.GetChildContainer("Geometry") ?? container;

            var locationValid = true;
            var mountingAnglesValid = true;

            var location = (translator != null) ? translator.NativeToSystem(Location) : Location;

            var locationParam = ConfigValue3DParser.BuildValue3D(MRULocationFormat,
                                                                 location.X, location.Y, location.Z);
            // When the value is unchanged, nothing is written and locationValid stays true.
            if(ValueComparison.ValueHasChanged(locationParam, geometryContainer, "Location"))
            {
                locationValid = geometryContainer.SetString("Location",locationParam);
                
            }

            if (!_excludeMountingAngles)
            {
                var mountingAngle = MountingAngle.ToString(_angleUnit);

                // The angle unit suffix is not supported in ini configs, so it is removed
                {
                    // Cuts from the last '[', so text like "1.000 2.000 3.000 [deg]" becomes
                    // "1.000 2.000 3.000".
                    var angleBracketPos = mountingAngle.LastIndexOf('[');
                    mountingAngle = mountingAngle.Remove(angleBracketPos).Trim();
                }

                // Compares the angles as numbers rather than as text, so different formatting of
                // the same angles triggers no write.
                if(MountingAnglesHasChanged(mountingAngle, geometryContainer, "MountingAngles", _angleUnit))
                {
                    mountingAnglesValid = geometryContainer.SetString("MountingAngles", mountingAngle);
                }
            }

            return locationValid && mountingAnglesValid;
        }

        private static string ProcessAngle(string candidate, AngleUnit unit)
        {
            // Any unit other than Degrees is labelled as radians.
            return unit == AngleUnit.Degrees
                       ? String.Format("{0} [deg]", candidate)
                       : String.Format("{0} [rad]", candidate);
        }

        private static bool MountingAnglesHasChanged(string newValue, IStorageContainer container, string paramName, AngleUnit unit)
        {
            bool existingHasRead;
            var existing = container.GetString(paramName, String.Empty, out existingHasRead);
            if (!existingHasRead)
            {
                // A missing entry always counts as changed, so the angles get written.
                return true;
            }

            var existingAngles = EulerAngles.Parse(ProcessAngle(existing, unit));
            var newAngles = EulerAngles.Parse(ProcessAngle(newValue, unit));
            // The tolerance is 0.0005 degrees, converted to radians for the comparison.
            return !existingAngles.Equals(newAngles, StxMath.DegToRad(0.0005));
        }

    }
}
