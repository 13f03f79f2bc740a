namespace Taltezo.UI.Core.Dialog
{
    /// <summary>
    /// The button that closed a dialog.
    /// </summary>
    public enum DialogResultState
    {
        Ok,
        Cancel,
        Yes,
        No
    }
}
