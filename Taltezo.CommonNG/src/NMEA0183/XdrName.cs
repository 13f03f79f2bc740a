/*
 * Transducer names for XDR sentences; None is the zero default for no name.
 */
namespace Taltezo.CommonNG.NMEA0183
{
    public enum XdrName
    {
        None,
        Pitch,
        Roll,
        Heave,
        Temperature,
        Hum,
        Press0,
        Temp0,
        SeaTemp
    }
}
