/*
 * Outcome of ValidateValue: accepted, below the minimum, above the maximum, or otherwise invalid.
 */
namespace Taltezo.CommonNG.VesselModels.Models
{
    public enum ValidationResult
    {
        OK,
        BelowMinimumValue,
        AboveMaximumValue,
        InvalidValue
    }
}
