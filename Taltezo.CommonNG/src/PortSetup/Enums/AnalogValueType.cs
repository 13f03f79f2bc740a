/*
 * Quantity an analog value carries; Unknown is zero and is what unrecognised text maps to.
 */
namespace Taltezo.CommonNG.PortSetup.Enums
{
    public enum AnalogValueType
    {
        Unknown,
        Voltage,
        Current,
        Angle,
        Rpm
    }
}
