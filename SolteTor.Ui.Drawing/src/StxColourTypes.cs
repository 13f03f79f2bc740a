namespace SolteTor.Ui.Drawing
{
    /// <summary>
    /// Named colours of the user interface, resolved through StxColours.GetColour.
    /// </summary>
    public enum StxColourTypes
    {
        Window = 0,
        WindowText,
        Highlight,
        Background,
        Black,
        Button,
        Enabled,
        Red,
        Teal,
        Text,
        TextBoxBackground,
        UnitText,
        Warning,
        White,
        WindowControlBackground,
        WindowTextAlarm,
        WindowTextWarning,
        Yellow
    }
}
