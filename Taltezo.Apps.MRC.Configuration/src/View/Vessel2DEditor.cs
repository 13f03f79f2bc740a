/*
 * A two-dimensional configuration editor for screen objects that differs from its base only by
 * turning caching off when constructed.
 */
using System.Windows.Forms;
using Taltezo.Apps.MRC.Configuration.Common;
using Taltezo.UI.WinForms.Drawing.Vessel;

namespace Taltezo.Apps.MRC.Configuration.View
{
    public class Vessel2DEditor : Configuration2DEditor<IConfigurationScreenObject>
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public Vessel2DEditor()
        {
            UseCache = false;
        }
    }
}
