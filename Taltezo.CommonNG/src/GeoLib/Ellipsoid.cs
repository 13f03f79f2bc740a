/*
 * Pairs a display name with one ellipsoid parameter set; neither can be changed from outside the
 * class after construction.
 */
namespace Taltezo.CommonNG.GeoLib
{
    public class Ellipsoid
    {
        public Ellipsoid(string name, EllPar parameters)
        {
            Name = name;
            Parameters = parameters;
        }

        public string Name { get; private set; }

        public EllPar Parameters { get; private set; }
    }
}
