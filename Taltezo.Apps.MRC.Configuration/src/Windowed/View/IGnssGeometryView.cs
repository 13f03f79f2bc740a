/*
 * Vessel view for GNSS geometry. It adds a lever-arm display from the MRU to the GNSS, a container
 * control, and a call that places one GNSS sensor together with its baseline, heading offset,
 * height difference and mounting details.
 */
using Taltezo.CommonNG.VesselModels.Enums;
using Taltezo.Infrastructure.Geometry;
using System.Windows.Forms;

namespace Taltezo.Apps.MRC.Configuration.Windowed.View
{
    public interface IGnssGeometryView : IBaseVesselView
    {
        bool EnableMruToGnssLeverArmView { get; set; }
        PointF3D MruArmToGnssLocation { get; set; }

	    Control GetContainer();
	    void AddGnssSensor(int id, string name, EquipmentType type, PointF3D location, SizeF3D size,
	        float direction,
	        float baselineLength, float headingOffset, float heightDifference, bool beamMounted, bool selected);
    }
}
