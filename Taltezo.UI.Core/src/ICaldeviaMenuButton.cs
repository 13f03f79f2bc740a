namespace Taltezo.UI.Core.Interfaces
{
    /// <summary>
    /// Interface for manipulating a CaldeviaMenuButton
    /// </summary>
    public interface ICaldeviaMenuButton<TKeysType>
    {
        /// <summary>
        /// Menu that opens from this button; it may be replaced at run time.
        /// </summary>
        ICaldeviaMenu<TKeysType> Menu { get; set; }
        /// <summary>
        /// Whether the button is shown.
        /// </summary>
        bool Visible { get; set; }
        /// <summary>
        /// Whether the button responds to clicks.
        /// </summary>
        bool Enabled { get; set; }   
    }
}
