using System;
using Taltezo.Apps.MRC.Configuration.Utils;
using Taltezo.CommonNG.Utils;
using Taltezo.CommonNG.VesselModels.Enums;
using Taltezo.CommonNG.VesselModels.Models;
using Taltezo.Infrastructure.Calculations;
using Taltezo.Infrastructure.Geometry;

namespace Taltezo.Apps.MRC.Configuration.Model.VesselConfiguration.Implementation
{
    /// <summary>Represents the data model of a secondary GNSS antenna.</summary>
    public class GnssSecondaryAntennaModelObject : EquipmentModelObject, IGnssAntennaModelOffsetSupport
    {
        /// <summary>
        /// Null when the antenna is not attached to a primary antenna; location and offset then
        /// fall back to this object's own stored values.
        /// </summary>
        private readonly GnssAntennaModelObject _primaryAntenna;

        /// <summary>Max length for a beam antenna</summary>
        public const float BeamMaxLength = 5.0f;
        /// <summary>Minimum length for a non-beam antenna</summary>
        public const float NoBeamMinLength = 5.1f;
        /// <summary>Default lenth for a beam antenna</summary>
        public const float BeamDefaultLength = 2.5f;

        /// <summary>Constructor</summary>
        public GnssSecondaryAntennaModelObject(GnssAntennaModelObject primaryAntenna, string contextName)
            : base(contextName, EquipmentType.GnssSecondaryAntenna, IdentificationFactory.Instance)
        {
            _primaryAntenna = primaryAntenna;
        }

        /// <summary>Defines the center point of an object.</summary>
        public override PointF3D Location
        {
            get { return CalculateLocation(); }
            set {/**NOP*/ }
        }

        public float BaselineLength { get; set; }

        /// <summary>
        /// Radians in memory, degrees in configuration; Load and Save convert between them.
        /// </summary>
        public float HeadingOffset { get; set; }

        public float HeightDifference { get; set; }

        public bool BeamMounted { get; set; }

        /// <summary>Calculates the location. Does not set the location.</summary>
        /// <returns>The calculated location.</returns>
        public PointF3D CalculateLocation()
        {
            // Without a primary antenna there is nothing to measure the offsets from, so the base
            // location is returned.
            if (_primaryAntenna != null)
            {
                return _primaryAntenna.LocationOfSecondaryAntenna(HeadingOffset, BaselineLength, HeightDifference);
            }
            return base.Location;
        }

        /// <summary>Calculates the offset data.</summary>
        /// <param name="secondaryLocation">The location.</param>
        /// <param name="baselineLength">Baseline length output.</param>
        /// <param name="headingOffset">Heading offset output.</param>
        /// <param name="heightDifference">Height difference output.</param>
        /// <returns>A value indicating if the operation was succussful. False indicates, among other things, that the primary antenna was not attached.</returns>
        public bool CalculateOffset(PointF3D secondaryLocation, out float baselineLength, out float headingOffset, out float heightDifference)
        {
            if (_primaryAntenna != null)
            {
                return _primaryAntenna.OffsetOfSecondaryAntenna(secondaryLocation, out baselineLength, out headingOffset, out heightDifference);
            }
            // These echo the current properties so callers always get defined out values, even
            // though the result is false.
            baselineLength = BaselineLength;
            headingOffset = HeadingOffset;
            heightDifference = HeightDifference;
            return false;
        }

        /// <summary>Loads the data from the configuration.</summary>
        /// <returns>A value indicating if the operation succeeded.</returns>
        public override bool Load(IStorageContainer container, IReferencePointTranslator translator)
        {
            var geometryCfg = container.GetChildContainer("Geometry");
            // The name is fixed and not read from configuration.
            Name = "Antenna 2";
            // Values sit in a "Geometry" child container when there is one, otherwise directly in
            // the given container.
            geometryCfg = geometryCfg ?? container;
            bool result;

            // Get the base data and determine result
            BaselineLength = geometryCfg.GetFloat("Baseline", 2.0f, out result);
            float hdgOffsetDeg;
            bool bResult;
            hdgOffsetDeg = geometryCfg.GetFloat("HeadingOffset", 0, out bResult);
            result &= bResult;
            HeadingOffset = Convert.ToSingle(StxMath.DegToRad(hdgOffsetDeg));
            HeightDifference = geometryCfg.GetFloat("HeightDiff", 0, out bResult);
            result &= bResult;

            // Get the beam mounted info
            var beam = geometryCfg.GetInteger("BeamMounted", 0, out bResult);
            // Any nonzero integer means beam mounted.
            BeamMounted = (beam != 0);
            result &= bResult;

            return result;
        }

        /// <summary>Save data to the configuration.</summary>
        /// <param name="container">The container to store the data.</param>
        /// <param name="translator">A translator to make it possible to transform native reference points to their system representation..</param>
        /// <returns>A value indicating if the operation was succesful.</returns>
        public override bool Save(IStorageContainer container, IReferencePointTranslator translator)
        {
            var geometryContainer = container.GetChildContainer("Geometry");
            geometryContainer = geometryContainer ?? container;

            bool result = true;

            // Stored in degrees with three decimals, e.g. 0.5 rad becomes "28.648".
            float hdgDeg = Convert.ToSingle(StxMath.RadToDeg(this.HeadingOffset));

            // Only changed values are written, so unchanged keys are left as they are in storage.
            if (ValueComparison.ValueHasChanged(BaselineLength, geometryContainer, "Baseline"))
            {
                result &= geometryContainer.SetFloat("Baseline", BaselineLength, "0.0000");
            }
            if (ValueComparison.ValueHasChanged(hdgDeg, geometryContainer, "HeadingOffset"))
            {
                result &= geometryContainer.SetFloat("HeadingOffset", hdgDeg, "0.000");
            }
            if (ValueComparison.ValueHasChanged(HeightDifference, geometryContainer, "HeightDiff"))
            {
                result &= geometryContainer.SetFloat("HeightDiff", HeightDifference, "0.0000");
            }

            // Save beam mounted info
            var beam = BeamMounted ? 1 : 0;
            if (ValueComparison.ValueHasChanged(beam, geometryContainer, "BeamMounted"))
            {
                result &= geometryContainer.SetInteger("BeamMounted", beam);
            }

            return result;
        }
    }
}
