namespace Taltezo.UI.Core.Events
{
    /// <summary>
    /// Called when a menu panel button without a menu is clicked.
    /// </summary>
    public delegate void MenuButtonEventHandler<TKeysType>(object sender, System.EventArgs e);
}
