namespace Taltezo.UI.Core.Dialog
{
    /// <summary>
    /// The buttons a dialog offers.
    /// </summary>
    public enum DialogMode
    {
        None,
        Ok,
        Cancel,
        OkCancel,
        YesNo,
        YesNoCancel
    }
}
