/*
 * Menu labels and tooltips for the configuration commands; in WinForms menu text, an ampersand
 * marks the next letter as the access key.
 */
namespace Taltezo.Apps.MRC.Configuration.Common
{
    public static class MenuTexts
    {
        public const string CONNECT_MENU_ID = "&Connect";
        public const string CONNECT_MENU_TOOLTIP = "Connect to a Taltezo unit to configure";

        public const string SEND_TO_MENU_ID = "&Send";
        public const string SEND_TO_MENU_TOOLTIP = "Send the current configuration set to the connected unit";

        /// <summary>
        /// The access key is 'a', because 'S' is already taken by the Send label.
        /// </summary>
        public const string SAVE_TO_MENU_ID = "S&ave";
        public const string SAVE_TO_MENU_TOOLTIP = "Save the current configuration set to file for backup";

        public const string APPLY_MENU_ID = "&Apply";
        /// <summary>
        /// Apply covers both Send and Save: it sends to the unit and writes a time-tagged backup
        /// file.
        /// </summary>
        public const string APPLY_MENU_TOOLTIP = "Sends the current configuration set to the connected PU and saves it to time tagged file for backup";
        
        public const string REVERT_MENU_ID = "&Revert";
        public const string REVERT_MENU_TOOLTIP = "Reject all changes made since last retreived configuration (from file or unit)";

        public const string PREVIEW_MENU_ID = "&Preview";
        public const string PREVIEW_MENU_TOOLTIP = "Preview the changes";
    }
}
