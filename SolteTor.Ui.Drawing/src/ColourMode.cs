namespace SolteTor.Ui.Drawing
{
    /// <summary>
    /// Colour modes of the user interface.
    /// </summary>
    public enum ColourMode
    {
        Day = 0,
        Dusk = 1,
        Night = 2
    }
}
