namespace Taltezo.UI.Core.Interfaces
{
    /// <summary>
    /// Interface for an option page component that can be embedded into the system config dialog
    /// </summary>
    public interface ICaldeviaOptionPage
    {
        /// <summary>
        /// Peform initialisation before the containing form is shown
        /// </summary>
        void OpenPage();

        /// <summary>
        /// Show dialog without the option to restore canceled settings. (used to set reference value to compare with userinput)
        /// </summary>
        void CancelPage();

        /// <summary>
        /// The title to be shown in the page tree
        /// </summary>
        string PageTitle { get; }
    }
}
