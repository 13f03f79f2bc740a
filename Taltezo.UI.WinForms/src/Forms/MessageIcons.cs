namespace Taltezo.UI.WinForms.Forms
{
    public enum MessageIcons
    {
        Error,
        Warning,
        Question
    }
}
