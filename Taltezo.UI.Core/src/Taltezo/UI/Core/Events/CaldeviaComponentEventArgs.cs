namespace Taltezo.UI.Core.Events
{
    public class CaldeviaComponentEventArgs : System.EventArgs
    {
    }
}
