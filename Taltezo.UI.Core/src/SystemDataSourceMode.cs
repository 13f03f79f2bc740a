namespace Taltezo.UI.Core.Interfaces
{
    /// <summary>
    /// Defines the SystemDataSourceCategory 
    /// </summary>
    public enum SystemDataSourceMode
    {
        /// <summary>
        /// Data comes from the live system.
        /// </summary>
        Normal,
        Replay,
        Simulation,
        Debug,
        BELTENIAServices
    }
}
