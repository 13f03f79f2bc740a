namespace Taltezo.UI.Core.Interfaces
{
    /// <summary>
    /// Application window modes
    /// </summary>
    public enum CaldeviaApplicationType
    {
        /// <summary>
        /// The application fills the whole screen.
        /// </summary>
        FullScreen = 0,
        TaltezoResizable,
        TaltezoTool,
        Iah,
        Buoys
    }
}
