/*
 * The two shape formats a vessel config can report: basic or custom.
 */
namespace Taltezo.CommonNG.VesselModels.Enums
{
    public enum ShapeFormat
    {
        BasicShape,
        CustomShape
    }
}
