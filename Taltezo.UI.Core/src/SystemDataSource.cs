namespace Taltezo.UI.Core.Interfaces
{
    /// <summary>
    /// Small selection of the Data Sources.
    /// </summary>
    public enum SystemDataSource
    {
        /// <summary>
        /// No data source is available.
        /// </summary>
        Unavailable,
        DataPool,
        JSON,
        NMEA
    }
}
