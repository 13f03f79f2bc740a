using System;
using System.Drawing;

namespace SolteTor.Ui.Drawing
{
    /// <summary>
    /// The colours of the user interface in the current colour mode.
    /// </summary>
    public static class StxColours
    {
        /// <summary>
        /// Day until SetColourMode is called. Every colour getter reads this field, so getters
        /// return new values once the mode changes.
        /// </summary>
        private static ColourMode _mode = ColourMode.Day;

        public static event EventHandler SystemColoursChanged;

        public static ColourMode ColourMode => _mode;

        public static Color WindowBackground => GetColour(Color.FromArgb(239, 239, 239));

        public static Color DarkBackground => GetColour(Color.FromArgb(160, 160, 160));

        public static Color DarkDarkLine => GetColour(Color.FromArgb(64, 64, 64));

        public static Color LabelText => GetColour(Color.Black);

        public static Color Value => GetColour(Color.Navy);

        /// <summary>
        /// Raises SystemColoursChanged only on an actual change; setting the current mode again
        /// notifies nobody. The sender is null because the class is static.
        /// </summary>
        public static void SetColourMode(ColourMode mode)
        {
            if (_mode == mode)
            {
                return;
            }
            _mode = mode;
            SystemColoursChanged?.Invoke(null, EventArgs.Empty);
        }

        public static ColourMode WParamToColourMode(uint wParam)
        {
            // A value that is not a defined ColourMode falls back to Day rather than failing. A
            // uint above int.MaxValue casts to a negative int and falls back the same way.
            return Enum.IsDefined(typeof(ColourMode), (int)wParam) ? (ColourMode)wParam : ColourMode.Day;
        }

        /// <summary>
        /// The day colour as shown in the current mode: dimmed at dusk and more at night.
        /// </summary>
        public static Color GetColour(Color dayColour)
        {
            // Example: (239, 239, 239) becomes (167, 167, 167) at dusk and (95, 95, 95) at night.
            switch (_mode)
            {
                case ColourMode.Dusk:
                    return Scale(dayColour, 0.7f);
                case ColourMode.Night:
                    return Scale(dayColour, 0.4f);
                default:
                    return dayColour;
            }
        }

        /// <summary>
        /// Types not listed here, including undefined values, give black in the current mode.
        /// </summary>
        public static Color GetColour(StxColourTypes type)
        {
            switch (type)
            {
                case StxColourTypes.Window:
                case StxColourTypes.TextBoxBackground:
                case StxColourTypes.White:
                    return GetColour(Color.White);
                case StxColourTypes.Highlight:
                    return GetColour(Color.FromArgb(0, 84, 166));
                case StxColourTypes.Background:
                case StxColourTypes.WindowControlBackground:
                    return WindowBackground;
                case StxColourTypes.Button:
                    return GetColour(Color.FromArgb(225, 225, 225));
                case StxColourTypes.Red:
                case StxColourTypes.WindowTextAlarm:
                    return GetColour(Color.Red);
                case StxColourTypes.Teal:
                    return GetColour(Color.Teal);
                case StxColourTypes.UnitText:
                    return GetColour(Color.DimGray);
                case StxColourTypes.Warning:
                case StxColourTypes.WindowTextWarning:
                    return GetColour(Color.DarkOrange);
                case StxColourTypes.Yellow:
                    return GetColour(Color.Yellow);
                default:
                    return GetColour(Color.Black);
            }
        }

        /// <summary>
        /// Scales R, G and B and truncates toward zero; alpha is kept. Example: 64 * 0.4 = 25.6
        /// gives 25. Factors of at most 1 keep every channel within 0..255.
        /// </summary>
        private static Color Scale(Color colour, float factor)
        {
            return Color.FromArgb(colour.A, (int)(colour.R * factor), (int)(colour.G * factor), (int)(colour.B * factor));
        }
    }
}
