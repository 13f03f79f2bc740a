namespace Taltezo.UI.Core.Events
{
    public class MnemonicKeyPress : System.EventArgs
    {
    }
}
