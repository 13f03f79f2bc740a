namespace Taltezo.CommonNG.Utils
{
    /// <summary>
    /// Three numbers read from one config value; a part that could not be read is NaN.
    /// </summary>
    public class Value3D
    {
        public Value3D(double first, double second, double third)
        {
            First = first;
            Second = second;
            Third = third;
        }

        public double First { get; private set; }

        public double Second { get; private set; }

        public double Third { get; private set; }
    }
}
