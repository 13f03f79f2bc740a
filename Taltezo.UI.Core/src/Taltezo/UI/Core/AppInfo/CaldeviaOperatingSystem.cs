namespace Taltezo.UI.Core.AppInfo
{
    /// <summary>
    /// The operating system of the processing unit.
    /// </summary>
    public enum CaldeviaOperatingSystem
    {
        Unknown = 0,
        Linux = 1,
        Windows = 2
    }
}
