/*
 * Lists four magic number states; Unknown, being first, is the default value.
 */
namespace Taltezo.Apps.MRC.MRCLibrary.Utility
{
    public enum MagicNumberStatus
    {
        Unknown,
        Current,
        Old,
        Missing
    }
}
