namespace Taltezo.UI.Core.Events
{
    public class ServerDebugEntryEventArgs : System.EventArgs
    {
    }
}
