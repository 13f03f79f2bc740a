namespace Taltezo.UI.Core.Interfaces
{
/// <summary>
    /// Determines how an Application controller was started
    /// Direct -> Start directly from command line or debugger
    /// FromApplicationLauncher -> Via Taltezo application launcher
    /// </summary>
    public enum CaldeviaStartupOption
    {
        /// <summary>
        /// Started from the command line or a debugger.
        /// </summary>
        Direct = 0,
        /// <summary>
        /// Started by the application launcher.
        /// </summary>
        FromApplicationLauncher
    }
}
