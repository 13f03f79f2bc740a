using System.Collections.Generic;
using System.Drawing;

namespace SolteTor.Ui.Drawing
{
    /// <summary>
    /// The fonts of the user interface. They are shared and must not be disposed.
    /// </summary>
    public static class StxFonts
    {
        /// <summary>
        /// One font per type, created on first request and never released. The lock makes lookup
        /// and creation one step, so each type gets a single shared instance.
        /// </summary>
        private static readonly Dictionary<StxFontTypes, Font> _fonts = new Dictionary<StxFontTypes, Font>();

        public static Font SmallFont => GetFont(StxFontTypes.Small);

        public static Font MediumFont => GetFont(StxFontTypes.Content);

        public static Font GetFont(StxFontTypes type)
        {
            lock (_fonts)
            {
                Font font;
                if (!_fonts.TryGetValue(type, out font))
                {
                    font = CreateFont(type);
                    _fonts[type] = font;
                }
                return font;
            }
        }

        /// <summary>
        /// Sizes are in points, in the family of the system default font. Types not listed get 8.25
        /// regular. Header and _12Bold look the same but are cached as separate instances.
        /// </summary>
        private static Font CreateFont(StxFontTypes type)
        {
            FontFamily family = SystemFonts.DefaultFont.FontFamily;
            switch (type)
            {
                case StxFontTypes.Small:
                    return new Font(family, 7.5f);
                case StxFontTypes.Content:
                    return new Font(family, 9.75f);
                case StxFontTypes.Bold:
                    return new Font(family, 8.25f, FontStyle.Bold);
                case StxFontTypes.Header:
                case StxFontTypes._12Bold:
                    return new Font(family, 12f, FontStyle.Bold);
                case StxFontTypes.LargeFont:
                    return new Font(family, 12f);
                default:
                    return new Font(family, 8.25f);
            }
        }
    }
}
