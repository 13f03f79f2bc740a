using System.Drawing;

namespace Taltezo.UI.WinForms.Properties
{
    /// <summary>
    /// The images of this assembly: blank placeholders of the size the forms expect, made at run time.
    /// </summary>
    internal static class Resources
    {
        internal static Bitmap Restart96x96 => new Bitmap(96, 96);

        internal static Bitmap Shutdown96x96 => new Bitmap(96, 96);
    }
}
