/*
 * Three kinds of interface, Ethernet, Serial and Analog; Ethernet is the zero default.
 */
namespace Taltezo.CommonNG
{
    public enum InterfaceType
    {
        Ethernet,
        Serial,
        Analog
    }
}
