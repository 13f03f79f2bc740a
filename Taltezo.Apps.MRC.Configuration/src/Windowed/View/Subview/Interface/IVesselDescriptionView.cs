/*
 * View counterpart of IVesselDescriptionModel. Each text field is a read-only DirtyValue property,
 * so edits go through the wrapper, and a flag controls whether the METAR airport code is shown.
 */
using Taltezo.Infrastructure.Config;

namespace Taltezo.Apps.MRC.Configuration.Windowed.View.Subview.Interface
{
    public interface IVesselDescriptionView : ISubView
    {
        DirtyValue<string> VesselDescription { get; }
        DirtyValue<string> VesselName { get; }
        DirtyValue<string> VesselOwner { get; }
        DirtyValue<string> CountryOfOrigin { get; }
        DirtyValue<string> MMSI { get; }
        DirtyValue<string> IMONumber { get; }
        DirtyValue<string> MetarLocationCode { get; }

        bool ShowMetarAirporCode { get; set; }

    }
}
