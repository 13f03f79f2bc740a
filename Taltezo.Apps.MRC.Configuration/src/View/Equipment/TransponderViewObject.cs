/*
 * Holds a transponder's id and its minimum and maximum range as plain settable values, with no
 * check that RangeMin is below RangeMax.
 */
namespace Taltezo.Apps.MRC.Configuration.View.Equipment
{
    public class TransponderViewObject
    {
        public int Id { get; set; }
        public int RangeMin { get; set; }
        public int RangeMax { get; set; }
    }
}
