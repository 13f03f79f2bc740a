/*
 * Models a primary GNSS antenna that owns secondary antennas keyed by Id and positions them
 * through two injected delegates. CalculateLocation turns a secondary's baseline length, heading
 * offset and height difference into a point and caches it, and CalculateOffset turns a point back
 * into those three values. A secondary's own Location getter and setter call back into these two
 * methods, and moving the primary recomputes every secondary through that loop. A secondary must
 * be registered with AddSecondaryAntenna before either method returns anything but an empty point
 * or NaN offsets.
 */
using System;
using System.Collections.Generic;
using Taltezo.Apps.MRC.Configuration.View.EventArgument;
using Taltezo.CommonNG.VesselModels.Enums;
using Taltezo.Infrastructure.Geometry;

namespace Taltezo.Apps.MRC.Configuration.View.Equipment
{
    public class GnssAntennaViewObject : BaseEquipmentViewObject
    {
        /// <summary>
        /// Secondaries by Id; adding a second antenna under an Id already present is ignored, so
        /// the first one registered stays.
        /// </summary>
        private readonly Dictionary<int, GnssSecondaryAntennaViewObject> _secondaryAntennas;
        /// <summary>
        /// Last point the location delegate produced for each secondary, keyed the same way as
        /// _secondaryAntennas. AddSecondaryAntenna seeds each slot with PointF3D.Empty, so the
        /// lookups in CalculateLocation never miss for a registered Id.
        /// </summary>
        private readonly Dictionary<int, PointF3D> _locationCache;

        /// <summary>
        /// Default footprint of 5 by 5 by 2.
        /// </summary>
        public GnssAntennaViewObject(PointF3D location, int id, string name):this(location, new SizeF3D(5.0f,5.0f,2.0f), id, name)
        {

        }

        public GnssAntennaViewObject(PointF3D location, SizeF3D size, int id, string name) : base(location, size,0f,  id, name)
        {
            _secondaryAntennas = new Dictionary<int, GnssSecondaryAntennaViewObject>();
            _locationCache = new Dictionary<int, PointF3D>();
        }

        /// <summary>
        /// Both delegates start null; while the location delegate is null, CalculateLocation only
        /// returns cached points, and while the offset delegate is null, CalculateOffset yields NaN
        /// offsets.
        /// </summary>
        public SecondaryGnssSensorLocationCalculationDelegate SecondaryGnssSensorLocationCalculation { get; set; }
        public SecondaryGnssSensorOffsetCalculationDelegate SecondaryGnssSensorOffsetCalculation { get; set; }

        public override EquipmentType EquipmentType => EquipmentType.GnssAntenna;

        public override PointF3D Location
        {
            get { return base.Location; }
            set
            {
                // Base is updated first because CalculateLocation hands this Location to the
                // delegate. Each assignment to sa.Location then runs the secondary's setter, which
                // calls CalculateOffset, so the offsets are re-derived from the point just
                // computed.
                base.Location = value;
                foreach (var sa in this.SecondaryAntennas)
                {
                    sa.Location = CalculateLocation(sa);
                }
            }
        }

        public override bool CanRename => false;
        public override bool CanRotate => false;
        public override bool CanResize => false;
        public override bool CanDelete => false;

        public ICollection<GnssSecondaryAntennaViewObject> SecondaryAntennas => _secondaryAntennas.Values;


        /// <summary>
        /// The delegates are shared with the copy. Each secondary is copied with the copy as its
        /// primary and added under its own Id.
        /// </summary>
        public override Object Clone()
        {
            var gnssAntennasDescription = new GnssAntennaViewObject(Location, Size, Id, Name)
            {
                SecondaryGnssSensorLocationCalculation = SecondaryGnssSensorLocationCalculation,
                SecondaryGnssSensorOffsetCalculation = SecondaryGnssSensorOffsetCalculation
            };

            foreach (var secondaryAntenna in this.SecondaryAntennas)
            {
                // The copy is built with the copy as primary, but secondaryAntenna.Location is
                // read from the original antenna, so it comes from this instance's delegate and
                // cache.
                gnssAntennasDescription.AddSecondaryAntenna(new GnssSecondaryAntennaViewObject(secondaryAntenna.Location, secondaryAntenna.Id, secondaryAntenna.Name,
                    gnssAntennasDescription, secondaryAntenna.BaselineLength, secondaryAntenna.HeadingOffset, secondaryAntenna.HeightDifference)
                {
                    BeamMounted = secondaryAntenna.BeamMounted
                });
            }
            return gnssAntennasDescription;
        }

        /// <summary>
        /// Returns PointF3D.Empty for a secondary not registered here. For a registered one, it
        /// passes this antenna's Location and the secondary's three offsets to the location
        /// delegate. On success the point is cached and returned; otherwise the previous cached
        /// point is returned.
        /// </summary>
        public PointF3D CalculateLocation(GnssSecondaryAntennaViewObject secondaryAntenna)
        {
            if (_secondaryAntennas.ContainsKey(secondaryAntenna.Id))
            {
                if (SecondaryGnssSensorLocationCalculation != null)
                {
                    if (SecondaryGnssSensorLocationCalculation.Invoke(secondaryAntenna.Id,
                        Location,
                        secondaryAntenna.BaselineLength,
                        secondaryAntenna.HeadingOffset,
                        secondaryAntenna.HeightDifference,
                        out PointF3D result))
                    {
                        _locationCache[secondaryAntenna.Id] = result;
                        return result;
                    }

                    // The delegate reported failure, so the last good point is returned; that is
                    // PointF3D.Empty if no call has succeeded yet.
                    return _locationCache[secondaryAntenna.Id];
                }

                return _locationCache[secondaryAntenna.Id];

            }
            return PointF3D.Empty;
        }

        /// <summary>
        /// Does the inverse of CalculateLocation: the offset delegate gets this antenna's Location
        /// and the proposed point and fills the three outputs. Its result is taken as is. An
        /// unregistered secondary or a null delegate gives NaN for all three.
        /// </summary>
        public void CalculateOffset(GnssSecondaryAntennaViewObject secondaryAntenna, PointF3D location,
            out float baseLineLength, out float headingOffset, out float heightDifference)
        {
            if (_secondaryAntennas.ContainsKey(secondaryAntenna.Id))
            {
                if (SecondaryGnssSensorOffsetCalculation != null)
                {
                    SecondaryGnssSensorOffsetCalculation.Invoke(secondaryAntenna.Id,
                        Location,
                        location,
                        out baseLineLength,
                        out headingOffset,
                        out heightDifference);
                    return;
                }

                baseLineLength = float.NaN;
                headingOffset = float.NaN;
                heightDifference = float.NaN;
                return;
            }

            baseLineLength = float.NaN;
            headingOffset = float.NaN;
            heightDifference = float.NaN;
        }

        /// <summary>
        /// Adds the antenna and its cache slot together so the two dictionaries always hold the
        /// same keys.
        /// </summary>
        public void AddSecondaryAntenna(GnssSecondaryAntennaViewObject antenna)
        {
            if (_secondaryAntennas.ContainsKey(antenna.Id) == false)
            {
                _secondaryAntennas.Add(antenna.Id, antenna);
                _locationCache.Add(antenna.Id, PointF3D.Empty);
            }
        }

        /// <summary>
        /// Returns null for an id that has not been added.
        /// </summary>
        public GnssSecondaryAntennaViewObject SecondaryAntennaByIdentifier(int id)
        {
            if (_secondaryAntennas.ContainsKey(id))
            {
                return _secondaryAntennas[id];
            }

            return null;
        }
    }
}
