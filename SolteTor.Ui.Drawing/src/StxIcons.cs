using System.Drawing;

namespace SolteTor.Ui.Drawing
{
    /// <summary>
    /// Icons as shown in the current colour mode.
    /// </summary>
    public static class StxIcons
    {
        /// <summary>
        /// Icons keep their colours in every mode, so the icon is returned as it is.
        /// </summary>
        public static Icon GetIcon(this Icon icon)
        {
            return icon;
        }
    }
}
