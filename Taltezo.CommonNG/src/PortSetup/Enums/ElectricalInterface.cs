/*
 * Electrical line standards for a port, with None and Unknown kept apart.
 */
namespace Taltezo.CommonNG.PortSetup.Enums
{
    public enum ElectricalInterface
    {
        None,
        Unknown,
        Fixed,
        RS232,
        RS422,
        Rs485
    }
}
