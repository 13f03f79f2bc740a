namespace Taltezo.Apps.MRC.Configuration.Windowed.Controller.Subcontroller.Implementation
{
    /// <summary>
    /// An enumeration of sub controller save reasons.
    /// </summary>
    public enum SaveReason
    {
        /// <summary>
        /// Saving the configuration data item.
        /// </summary>
        DataChanged,

        /// <summary>
        /// Saving the whole controller.
        /// </summary>
        ControllerChanged,

        /// <summary>
        /// Saving dependency external data.
        /// </summary>
        Dependency,

        /// <summary>
        /// Save for preview.
        /// </summary>
        ForPreview,

        /// <summary>
        /// Save for export.
        /// </summary>
        ForExport,

        /// <summary>
        /// Save for apply.
        /// </summary>
        ForApply
    }
}
