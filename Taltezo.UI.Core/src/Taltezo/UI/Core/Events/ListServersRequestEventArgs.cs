namespace Taltezo.UI.Core.Events
{
    public class ListServersRequestEventArgs : System.EventArgs
    {
    }
}
