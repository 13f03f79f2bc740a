/*
 * Two formats for a port key: Simple, the zero default, or Info.
 */
namespace Taltezo.CommonNG.PortSetup.Enums
{
    public enum PortKeyFormat
    {
        Simple,
        Info
    }
}
