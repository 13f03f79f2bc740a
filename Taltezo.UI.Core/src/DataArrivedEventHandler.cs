namespace Taltezo.UI.Core.Interfaces
{
    /// <summary>
    /// Called when a data source has received data.
    /// </summary>
    public delegate void DataArrivedEventHandler(object sender, System.EventArgs e);
}
