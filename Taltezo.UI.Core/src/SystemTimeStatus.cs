namespace Taltezo.UI.Core.Interfaces
{
    /// <summary>
    /// Time status bit-flags.
    /// </summary>
    [System.Flags, System.Serializable]
    public enum SystemTimeStatus
    {
        /// <summary>
        /// Initial value. This is the state the system time will be in before it has been
        /// set from anywhere.
        /// </summary>
        Unknown = 0,
        /// <summary>
        /// The system time was set from the PC system clock.
        /// </summary>
        PC = 1,
        /// <summary>
        /// The system time was recovered from the time stored in the PC registry.
        /// </summary>
        Saved = 2,
        /// <summary>
        /// The system time was set from the GNSS receiver.
        /// </summary>
        GNSS = 4,
        /// <summary>
        /// Signals if the system is synced with the PPS signal.
        /// </summary>
        PPS = 8
    }
}
