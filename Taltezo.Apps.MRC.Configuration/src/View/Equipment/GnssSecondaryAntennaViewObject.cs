/*
 * Models a secondary GNSS antenna whose position is tied to a primary GnssAntennaViewObject.
 * Reading Location asks the primary for the computed point and falls back to the stored base
 * location while that point is empty. Writing Location asks the primary to turn the point back
 * into baseline length, heading offset and height difference before storing it. BeamMounted blocks
 * relocation and raises BeamMountedChanged on each real change.
 */
using System;
using Taltezo.CommonNG.VesselModels.Enums;
using Taltezo.Infrastructure.Geometry;

namespace Taltezo.Apps.MRC.Configuration.View.Equipment
{
    public class GnssSecondaryAntennaViewObject : BaseEquipmentViewObject, IGnssAntennaViewOffsetSupport
    {
        /// <summary>
        /// May be null; then Location acts as a plain stored point.
        /// </summary>
        private readonly GnssAntennaViewObject _primaryAntenna;
        private bool _beamMounted;

        protected GnssSecondaryAntennaViewObject(PointF3D location, SizeF3D size, int id, string name,
            GnssAntennaViewObject primaryAntenna, float baselineLength, float headingOffset,
            float heightDifference) : base(location, size,0f,  id, name)
        {
            _primaryAntenna = primaryAntenna;
            BaselineLength = baselineLength;
            HeadingOffset = headingOffset;
            HeightDifference = heightDifference;
        }

        /// <summary>
        /// Size is read from primaryAntenna, so this constructor throws if it is null, even though
        /// Location handles a null primary.
        /// </summary>
        public GnssSecondaryAntennaViewObject(PointF3D cachedLocation, int id, string name,
            GnssAntennaViewObject primaryAntenna, float baselineLength, float headingOffset,
            float heightDifference) : base(cachedLocation, primaryAntenna.Size,0f,  id, name)
        {
            _primaryAntenna = primaryAntenna;
            BaselineLength = baselineLength;
            HeadingOffset = headingOffset;
            HeightDifference = heightDifference;
        }

        public event EventHandler BeamMountedChanged;

        public float BaselineLength { get; set; }
        public float HeadingOffset { get; set; }

        public float HeightDifference { get; set; }
        public bool BeamMounted
        {
            get { return _beamMounted; }
            set
            {
                // Only a real change raises the event, so setting the same value twice notifies
                // once.
                if (_beamMounted != value)
                {
                    _beamMounted = value;
                    OnBeamMountedChanged(EventArgs.Empty);
                }
            }
        }

        public PointF3D PrimaryAntennaLocation => _primaryAntenna.Location;

        public override EquipmentType EquipmentType => EquipmentType.GnssSecondaryAntenna;

        public override PointF3D Location
        {
            get
            {
                if (_primaryAntenna != null)
                {
                    // Empty when this antenna is not registered with the primary or no location
                    // calculation has succeeded yet.
                    var cachedLocation = _primaryAntenna.CalculateLocation(this);
                    if (cachedLocation.IsEmpty == false)
                    {
                        return cachedLocation;
                    }
                    return base.Location;
                }

                return base.Location;
            }

            set
            {
                if (_primaryAntenna != null)
                {
                    // The offsets are overwritten with whatever the primary returns, which is NaN
                    // for all three when it has no offset delegate or this antenna is not
                    // registered with it.
                    _primaryAntenna.CalculateOffset(this, value,
                        out float baseLineLength,
                        out float headingOffset,
                        out float heightDifference);
                    BaselineLength = baseLineLength;
                    HeadingOffset = headingOffset;
                    HeightDifference = heightDifference;
                    base.Location = value;
                    return;
                }

                base.Location = value;
            }
        }

        public override bool CanRelocate => !BeamMounted;

        public override bool CanResize => false;
        public override bool CanRotate => false;

        public override object Clone()
        {
            // The copy keeps the same primary but is not added to it, so its Location getter falls
            // back to the stored point.
            return new GnssSecondaryAntennaViewObject(Location, Size, Id, Name,_primaryAntenna, BaselineLength, HeadingOffset, HeightDifference)
            {
                BeamMounted = BeamMounted
            };
        }

        private void OnBeamMountedChanged(EventArgs e)
        {
            BeamMountedChanged?.Invoke(this, e);
        }
    }
}
