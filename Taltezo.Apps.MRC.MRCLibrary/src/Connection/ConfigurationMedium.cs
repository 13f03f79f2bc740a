namespace Taltezo.Apps.MRC.MRCLibrary.Connection
{
    /// <summary>
    /// Mru is the only member, so the default value is always Mru.
    /// </summary>
    public enum ConfigurationMedium
    {
        Mru
    }
}
