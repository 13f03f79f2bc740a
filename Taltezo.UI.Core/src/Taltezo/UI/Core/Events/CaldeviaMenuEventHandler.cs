namespace Taltezo.UI.Core.Events
{
    /// <summary>
    /// Called when a menu item is clicked.
    /// </summary>
    public delegate void CaldeviaMenuEventHandler<TKeysType>(object sender, CaldeviaMenuEventArgs<TKeysType> e);
}
