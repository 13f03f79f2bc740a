namespace Taltezo.UI.WinForms.Drawing.Vessel
{
    /// <summary>
    /// The handles of a selection box: the four sizing corners, the rotate handle and the body.
    /// </summary>
    public enum SelectionBoxActions
    {
        TopLeft,
        TopRight,
        BottomLeft,
        BottomRight,
        Rotate,
        Move
    }
}
