namespace Taltezo.UI.Core.Interfaces
{
    /// <summary>
    /// Small selection of the system states.
    /// </summary>
    public enum SystemStatus
    {
        /// <summary>
        /// Safe is 0, so a default value reads as safe.
        /// </summary>
        Safe = 0,
        Caution,
        Unsafe,
        Unknown
    }
}
