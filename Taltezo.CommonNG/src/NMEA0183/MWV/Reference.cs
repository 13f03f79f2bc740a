/*
 * Reference of an MWV wind sentence, Relative or True; Relative is the zero default.
 */
namespace Taltezo.CommonNG.NMEA0183.MWV
{
    public enum Reference
    {
        Relative,
        True
    }
}
