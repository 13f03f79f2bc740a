namespace Taltezo.UI.WinForms.Drawing.Vessel
{
    /// <summary>
    /// The projection an item is painted in: Top shows the XY plane, Side the XZ plane.
    /// </summary>
    public enum ViewMode
    {
        Top,
        Side
    }
}
