/*
 * Data direction of a port; Undefined is the zero default.
 */
namespace Taltezo.CommonNG.PortSetup.Enums
{
    public enum PortDirection
    {
        Undefined,
        Input,
        Output,
        InputOutput,
        FromUv,
        ToUv,
        FromAntenna
    }
}
