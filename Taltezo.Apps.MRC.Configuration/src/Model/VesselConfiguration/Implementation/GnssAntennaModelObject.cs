/*
 * Models a GNSS antenna as equipment with a default size of 5 x 5 x 2 and an optional set of
 * secondary antennas, kept in a dictionary keyed by integer id. Load and Save move the name and
 * location between this object and a storage container matched by context name. The location
 * passes through an optional reference point translator and is read from a Geometry child
 * container when one exists. Saving also saves every secondary antenna into that same geometry
 * container. Static helpers convert between a secondary antenna's position and its baseline,
 * heading offset and height difference relative to this antenna's Location.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Taltezo.CommonNG.Utils;
using Taltezo.CommonNG.VesselModels.Enums;
using Taltezo.CommonNG.VesselModels.Models;
using Taltezo.Infrastructure.Geometry;
using Taltezo.Apps.MRC.Configuration.Utils;

namespace Taltezo.Apps.MRC.Configuration.Model.VesselConfiguration.Implementation
{
    public class GnssAntennaModelObject : EquipmentModelObject
    {
        /// <summary>
        /// Pattern for three values with three decimals each, separated by single spaces.
        /// </summary>
        protected const string GNSSLocationFormat = "{0:0.000} {1:0.000} {2:0.000}";

        private bool _supportsSecondary;
        /// <summary>
        /// Derived classes fill this through SecondaryAntennaDictionary. This class only reads,
        /// clears and looks up entries.
        /// </summary>
        private readonly Dictionary<int, GnssSecondaryAntennaModelObject> _secondaryAntennas;
        
        public GnssAntennaModelObject(string contextName)
            : this(contextName, EquipmentType.GnssAntenna)
        {
        }

        protected GnssAntennaModelObject(string contextName, EquipmentType equipmentType)
            : base(contextName, equipmentType, IdentificationFactory.Instance)
        {
            Size = new SizeF3D(5f, 5f, 2f);
            _secondaryAntennas = new Dictionary<int, GnssSecondaryAntennaModelObject>();

            _supportsSecondary = true;
        }

        public bool SupportsSecondaryAntenna
        {
            get
            {
                return _supportsSecondary;
            }
            set
            {
                // Turning support off empties the secondary antennas. All other
                // transitions keep them.
                if (!value && _supportsSecondary)
                {
                    _secondaryAntennas.Clear();
                }
                _supportsSecondary = value;
            }
        }

        /// <summary>
        /// Exposes the dictionary's live value collection, so later additions, or a Clear through
        /// SupportsSecondaryAntenna, show up in a reference already handed out.
        /// </summary>
        public ICollection<GnssSecondaryAntennaModelObject> SecondaryAntennas => _secondaryAntennas.Values;

        protected IDictionary<int, GnssSecondaryAntennaModelObject> SecondaryAntennaDictionary => _secondaryAntennas;

        public override bool Load(IStorageContainer container, IReferencePointTranslator translator)
        {
            if (container == null || !String.Equals(container.Identifier, ContextName, StringComparison.OrdinalIgnoreCase))
            {
                return false;
            }

            // Name
            bool nameResult;
            // The found flag for Name is not used, so the result depends only on the location
            // lookup.
            Name = container.GetString("Name", "Antenna 1", out nameResult);

            return LoadGeometry(container, translator);
        }

        private bool LoadGeometry(IStorageContainer container, IReferencePointTranslator translator)
        {
            string locationString;
            bool locationResult;
            Value3D locationValue3D;
            PointF3D hookLocation;

            IStorageContainer geometry = container.GetChildContainer("Geometry");

            // Falls back to the container itself when there is no Geometry child. An empty stored
            // value is treated as the origin.
            locationString = (geometry ?? container).GetString("Location", "0.0 0.0 0.0", out locationResult);
            if (string.IsNullOrEmpty(locationString))
            {
                locationString = "0.0 0.0 0.0";
            }

            locationValue3D = ConfigValue3DParser.ParseValue3D(locationString);
            hookLocation = new PointF3D(Convert.ToSingle(locationValue3D.First), Convert.ToSingle(locationValue3D.Second), Convert.ToSingle(locationValue3D.Third));
            // Stored values are in system coordinates and the translator converts them to native
            // ones. Without a translator, the stored point is used as is.
            Location = translator != null ? translator.SystemToNative(hookLocation) : hookLocation;

            return locationResult;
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

            bool exists;
            // Name is written back only when the key already exists, so saving never adds a Name
            // entry.
            container.GetString("Name", string.Empty, out exists);
            if (exists)
            {
                container.SetString("Name", Name);
            }

            return SaveGeometry(container, translator);
        }

        private bool SaveGeometry(IStorageContainer container, IReferencePointTranslator translator)
        {
            IStorageContainer geometry = container.GetChildContainer("Geometry", true);
            geometry = geometry ?? container;
            
            // Reverses the load conversion, from native back to system, before formatting.
            PointF3D systemLocationPoint = translator?.NativeToSystem(Location) ?? Location;
            string locationString = ConfigValue3DParser.BuildValue3D(GNSSLocationFormat, systemLocationPoint.X, systemLocationPoint.Y, systemLocationPoint.Z);
            
            bool result;

            // An unchanged location is not rewritten. A failed write returns false before any
            // secondary antenna is saved.
            if (ValueComparison.ValueHasChanged(locationString, geometry, "Location"))
            {
                result = geometry.SetString("Location", locationString);
                if (!result)
                {
                    return false;
                }
            }

            // All stops at the first secondary whose Save fails, and returns true when there are
            // none.
            return SecondaryAntennas.All(secondary => secondary.Save(geometry, translator));
        }

        public GnssSecondaryAntennaModelObject SecondaryAntennaByIdentifier(int id)
        {
            if (!_secondaryAntennas.ContainsKey(id))
            {
                return null;
            }
            return _secondaryAntennas[id];
        }


        public PointF3D LocationOfSecondaryAntenna(double headingOffset, double baseline, double heightDiff)
        {
            return CalculateLocationOfSecondarySensor(Location, headingOffset, baseline, heightDiff);
        }

        protected static PointF3D CalculateLocationOfSecondarySensor(PointF3D primarySensorLocation, double headingOffset,
            double baseline, double heightDiff)
        {
            double offSet = -headingOffset;

            // z is the angle from vertical, so cos(z) equals heightDiff/baseline and h comes out
            // as heightDiff. Example: baseline 2, heightDiff 0 and headingOffset 0 give z = π/2, x
            // = 2, y = 0 and h = 0. With headingOffset π/2, the negated angle gives x ≈ 0 and y =
            // -2. When |heightDiff| exceeds baseline, Asin yields NaN, and so do all three
            // offsets.
            double z = Math.PI / 2 - Math.Asin(heightDiff / baseline);

            double bl = baseline;

            double x = bl * Math.Sin(z) * Math.Cos(offSet);
            double y = bl * Math.Sin(z) * Math.Sin(offSet);
            double h = bl * Math.Cos(z);

            return new PointF3D(primarySensorLocation.X + Convert.ToSingle(x),
                primarySensorLocation.Y + Convert.ToSingle(y),
                primarySensorLocation.Z + Convert.ToSingle(h));
        }

        public bool OffsetOfSecondaryAntenna(PointF3D secondaryAntennaLocation, out float baselineLength, out float headingOffset, out float heightDifference)
        {
            // The callee takes headingOffset before baseline, so the out arguments are passed in
            // that order.
            return CalculateOffsetOfSecondarySensor(secondaryAntennaLocation, Location, out headingOffset, out baselineLength, out heightDifference);
        }

        protected static bool CalculateOffsetOfSecondarySensor(PointF3D secondarySensorLocation, PointF3D primarySensorLocation, 
            out float headingOffset, out float baseline, out float heightDiff)
        {
            PointF3D antennaOffsetVector = new PointF3D(secondarySensorLocation.X - primarySensorLocation.X,
                secondarySensorLocation.Y - primarySensorLocation.Y,
                secondarySensorLocation.Z - primarySensorLocation.Z);

            double vectorLength = Math.Sqrt(Math.Pow(antennaOffsetVector.X, 2) + Math.Pow(antennaOffsetVector.Y, 2) + Math.Pow(antennaOffsetVector.Z, 2));

            double polarAngle = Math.Acos(Convert.ToDouble(antennaOffsetVector.Z) / vectorLength);
            // Y is negated to match the negated heading in CalculateLocationOfSecondarySensor, so
            // the two methods round-trip. An offset of (0, -2, 0) gives Atan2(2, 0) = π/2 as the
            // heading offset and a baseline of 2.
            double azimuthAngle = Atan2(-Convert.ToDouble(antennaOffsetVector.Y), Convert.ToDouble(antennaOffsetVector.X));

            baseline = Convert.ToSingle(vectorLength);
            headingOffset = Convert.ToSingle(azimuthAngle);
            // sin(polar + π/2) equals cos(polar), so heightDiff is simply the Z offset. For
            // coincident antennas vectorLength is 0, so the polar angle and heightDiff become NaN,
            // and the method still returns true.
            heightDiff = Convert.ToSingle(Math.Sin(polarAngle + Math.PI / 2) * vectorLength);

            return true;
        }

        /// <summary>
        /// Returns an angle in [0, 2π) rather than Math.Atan2's (-π, π]. Example: x = -1 and y = -1
        /// give atan(1) + π = 5π/4. Only an exact zero x passes the Double.Epsilon tests, and x = 0
        /// with y = 0 ends at 0.
        /// </summary>
        private static double Atan2(double y, double x)
        {
            if (x > 0 && y >= 0)
            {
                return Math.Atan(y / x);
            }
            if (x > 0 && y < 0)
            {
                return Math.Atan(y / x) + 2.0 * Math.PI;
            }
            if (x < 0)
            {
                return Math.Atan(y / x) + Math.PI;
            }
            if (Math.Abs(x) < Double.Epsilon && y > 0)
            {
                return Math.PI / 2;
            }
            if (Math.Abs(x) < Double.Epsilon && y < 0)
            {
                return 3 * Math.PI / 2;
            }
            return 0;
        }
    }
}
