namespace SolteTor.Ui.Drawing
{
    /// <summary>
    /// Named fonts of the user interface, resolved through StxFonts.GetFont.
    /// </summary>
    public enum StxFontTypes
    {
        Normal = 0,
        _12Bold,
        Bold,
        Content,
        Header,
        LargeFont,
        Regular,
        Small
    }
}
