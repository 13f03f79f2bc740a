using System.Drawing;
using SolteTor.Ui.Drawing;

namespace Taltezo.UI.Core.Interfaces
{
    /// <summary>
    /// Basic layout and visibility of a Caldevia control.
    /// </summary>
    public interface ICaldeviaUserControl
    {
        /// <summary>
        /// Background colour, chosen from the Caldevia palette.
        /// </summary>
        StxColourTypes                   BackgroundColour { get; set; }

        /// <summary>
        /// Position of the control in its parent.
        /// </summary>
        Point                            Location { get; set; }

        /// <summary>
        /// Size of the control. Height and Width are read-only parts of this size.
        /// </summary>
        Size                             Size { get; set; }

        /// <summary>
        /// Height of the control; set it through Size.
        /// </summary>
        int                              Height { get; }

        /// <summary>
        /// Width of the control; set it through Size.
        /// </summary>
        int                              Width { get; }

        /// <summary>
        /// Whether the control is shown.
        /// </summary>
        bool                             Visible { get; set; }
    }
}
