namespace Taltezo.UI.WinForms.Forms
{
    /// <summary>
    /// The button sets of StxMessageBox.
    /// </summary>
    public enum MessageButtons
    {
        Ok,
        YesNo
    }
}
