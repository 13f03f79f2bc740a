namespace Taltezo.UI.Core.Dialog
{
    public interface IDialogViewModel
    {
    }
}
