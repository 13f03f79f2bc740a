namespace Taltezo.UI.Core.Interfaces
{
    /// <summary>
    /// Small selection of the system modes.
    /// </summary>
    public enum SystemMode
    {
        /// <summary>
        /// Normal use. Mode 0 is the default value of the enum.
        /// </summary>
        Operation = 0,
        Configuration,
        Engineering
    }
}
