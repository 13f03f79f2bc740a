/*
 * Draws a DGNSS antenna exactly like a GNSS antenna, adding no behaviour of its own.
 */
using Taltezo.Apps.MRC.Configuration.View.Equipment;

namespace Taltezo.Apps.MRC.Configuration.View.Screen
{
    internal class DgnssAntennaScreenObject : GnssAntennaScreenObject
    {
        public DgnssAntennaScreenObject(DgnssAntennaViewObject viewObject)
            : base(viewObject)
        {
        }
    }
}
