namespace Taltezo.Apps.MRC.Configuration.Windowed.View.EventArgument
{
    /// <summary>
    /// Different validations for MRU Geometry results
    /// </summary>
    public enum MruGeometryValidationType
    {
        /// <summary>
        /// Error is 0, the enum's default value, so an unassigned result reads as Error.
        /// </summary>
        Error,
        Warning,
        Ok,
    }
}
