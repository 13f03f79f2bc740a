namespace Taltezo.UI.Core.Interfaces
{
    /// <summary>
    /// Connection state of a data source.
    /// </summary>
    public enum DataClientStatus
    {
        LostConnection
    }
}
