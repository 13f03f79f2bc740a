/*
 * Contract for grid cell editors: the host supplies a view object and a success callback.
 */
using Taltezo.UI.WinForms.Drawing.Vessel;

namespace Taltezo.Apps.MRC.Configuration.Common.Control
{
    public delegate void EditorSuccess(string text, IConfigurationViewObject viewObject);

    public interface IGridValueEditor
    {
        EditorSuccess Callback { set; }

        IConfigurationViewObject ViewObject { set; }
    }
}
