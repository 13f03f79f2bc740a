namespace Taltezo.UI.Core.Events
{
    public class ConnectionChangedEventArgs : System.EventArgs
    {
    }
}
