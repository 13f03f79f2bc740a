namespace Taltezo.UI.Core.Dialog
{
    /// <summary>
    /// When a dialog closes.
    /// </summary>
    public enum DialogCloseBehavior
    {
        AutoCloseOnButtonClick
    }
}
