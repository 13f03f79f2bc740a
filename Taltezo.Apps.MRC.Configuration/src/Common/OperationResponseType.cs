namespace Taltezo.Apps.MRC.Configuration.Common
{
    /// <summary>
    /// An enumeration of operation response types.
    /// </summary>
    public enum OperationResponseType
    {
        /// <summary>
        /// Displays an information response.
        /// </summary>
        Info,

        /// <summary>
        /// Displays a warning response.
        /// </summary>
        Warning,

        /// <summary>
        /// Displays an error response.
        /// </summary>
        Error
    }
}
