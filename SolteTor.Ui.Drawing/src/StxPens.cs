using System.Drawing;

namespace SolteTor.Ui.Drawing
{
    /// <summary>
    /// Shared pens in the current colour mode. They are owned here and must not be disposed.
    /// </summary>
    public static class StxPens
    {
        private static readonly Pen _darkBackground = new Pen(Color.Black);
        private static readonly Pen _darkDarkLine = new Pen(Color.Black);
        private static readonly Pen _windColour = new Pen(Color.Black);

        public static Pen DarkBackground => Set(_darkBackground, StxColours.DarkBackground);

        public static Pen DarkDarkLine => Set(_darkDarkLine, StxColours.DarkDarkLine);

        public static Pen WindColour => Set(_windColour, StxColours.GetColour(Color.SteelBlue));

        private static Pen Set(Pen pen, Color colour)
        {
            pen.Color = colour;
            return pen;
        }
    }
}
