/*
 * Modes of an analog port; Function is the zero default.
 */
namespace Taltezo.CommonNG.PortSetup.Enums
{
    public enum AnalogPortType
    {
        Function,
        MinMax,
        Industrial,
        PWL
    }
}
