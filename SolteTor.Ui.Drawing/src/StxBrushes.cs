using System.Drawing;

namespace SolteTor.Ui.Drawing
{
    /// <summary>
    /// Shared brushes in the current colour mode. They are owned here and must not be disposed.
    /// </summary>
    public static class StxBrushes
    {
        /// <summary>
        /// Each brush starts black. The getters recolour it on every read, so it always shows the
        /// current mode's colour.
        /// </summary>
        private static readonly SolidBrush _controlText = new SolidBrush(Color.Black);
        private static readonly SolidBrush _darkBackground = new SolidBrush(Color.Black);
        private static readonly SolidBrush _darkDarkLine = new SolidBrush(Color.Black);
        private static readonly SolidBrush _labelText = new SolidBrush(Color.Black);
        private static readonly SolidBrush _windColour = new SolidBrush(Color.Black);
        private static readonly SolidBrush _windowBackground = new SolidBrush(Color.Black);

        public static Brush ControlText => Set(_controlText, StxColours.GetColour(SystemColors.ControlText));

        public static Brush DarkBackground => Set(_darkBackground, StxColours.DarkBackground);

        public static Brush DarkDarkLine => Set(_darkDarkLine, StxColours.DarkDarkLine);

        public static Brush LabelText => Set(_labelText, StxColours.LabelText);

        public static Brush WindColour => Set(_windColour, StxColours.GetColour(Color.SteelBlue));

        public static Brush WindowBackground => Set(_windowBackground, StxColours.WindowBackground);

        /// <summary>
        /// Recolours the shared brush in place and returns it. A brush kept from an earlier read
        /// changes colour too, because it is the same object.
        /// </summary>
        private static Brush Set(SolidBrush brush, Color colour)
        {
            brush.Color = colour;
            return brush;
        }
    }
}
