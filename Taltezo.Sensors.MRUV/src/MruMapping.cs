/*
 * Pairs a source id with an old id, both unsigned 16-bit values.
 */
namespace Taltezo.Sensors.MRUV
{
    public class MruMapping
    {
        public ushort SourceId
        {
            get; set;
        }

        public ushort OldId
        {
            get; set;
        }
    }
}
