using System.Drawing;
using System.Globalization;
using System.Reflection;

namespace Taltezo.Apps.MRC.Configuration.Properties
{
    /// <summary>
    /// The images of this assembly: blank placeholders of the size the views expect, made at run time.
    /// </summary>
    internal static class Resources
    {
        /// <summary>
        /// Looks images up by property name, so a lookup through the manager gets the same blank
        /// placeholders as direct property use.
        /// </summary>
        internal static System.Resources.ResourceManager ResourceManager { get; } = new PlaceholderResourceManager();

        /// <summary>
        /// Each read creates a new bitmap owned by the caller. Repeated reads give distinct
        /// objects.
        /// </summary>
        internal static Bitmap aframe_active => new Bitmap(32, 32);
        internal static Bitmap aframe_passive => new Bitmap(32, 32);
        internal static Bitmap alignhlpV => new Bitmap(240, 180);
        internal static Bitmap burner_active => new Bitmap(32, 32);
        internal static Bitmap burner_passive => new Bitmap(32, 32);
        internal static Bitmap crane_active => new Bitmap(32, 32);
        internal static Bitmap crane_passive => new Bitmap(32, 32);
        internal static Bitmap delete_active => new Bitmap(32, 32);
        internal static Bitmap delete_passive => new Bitmap(32, 32);
        internal static Bitmap down => new Bitmap(16, 16);
        internal static Bitmap gps_active => new Bitmap(32, 32);
        internal static Bitmap gps_passive => new Bitmap(32, 32);
        internal static Bitmap helideck_active => new Bitmap(32, 32);
        internal static Bitmap helideck_passive => new Bitmap(32, 32);
        internal static Bitmap hipap_active => new Bitmap(32, 32);
        internal static Bitmap hipap_passive => new Bitmap(32, 32);
        internal static Bitmap interrogator_active => new Bitmap(32, 32);
        internal static Bitmap interrogator_passive => new Bitmap(32, 32);
        internal static Bitmap modeG => new Bitmap(16, 16);
        internal static Bitmap modeO => new Bitmap(16, 16);
        internal static Bitmap modeR => new Bitmap(16, 16);
        internal static Bitmap modeY => new Bitmap(16, 16);
        internal static Bitmap moonpool_active => new Bitmap(32, 32);
        internal static Bitmap moonpool_passive => new Bitmap(32, 32);
        internal static Bitmap mp_active => new Bitmap(32, 32);
        internal static Bitmap mp_passive => new Bitmap(32, 32);
        internal static Bitmap MRUV_Aft_Port => new Bitmap(240, 180);
        internal static Bitmap Warning => new Bitmap(32, 32);

        /// <summary>
        /// Made on each read from the icon handle of a new 16 by 16 bitmap.
        /// </summary>
        internal static Icon warn => Icon.FromHandle(new Bitmap(16, 16).GetHicon());

        private class PlaceholderResourceManager : System.Resources.ResourceManager
        {
            public override object GetObject(string name)
            {
                return GetObject(name, null);
            }

            /// <summary>
            /// The culture is ignored. A name with no matching static non-public property gives
            /// null rather than throwing.
            /// </summary>
            public override object GetObject(string name, CultureInfo culture)
            {
                return typeof(Resources).GetProperty(name, BindingFlags.Static | BindingFlags.NonPublic)?.GetValue(null);
            }
        }
    }
}
