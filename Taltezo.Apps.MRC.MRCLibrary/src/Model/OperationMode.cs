namespace Taltezo.Apps.MRC.MRCLibrary.Model
{
    /// <summary>
    /// Unknown is zero, so an unset value reads as Unknown.
    /// </summary>
    public enum OperationMode
    {
        Unknown,
        Navigation
    }
}
