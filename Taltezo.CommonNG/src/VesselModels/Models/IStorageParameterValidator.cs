/*
 * Minimum and maximum bounds, plus a check that classifies a candidate value as a
 * ValidationResult.
 */
namespace Taltezo.CommonNG.VesselModels.Models
{
    public interface IStorageParameterValidator
    {
        object MinimumValue { get; }

        object MaximumValue { get; }

        ValidationResult ValidateValue(object value);
    }
}
