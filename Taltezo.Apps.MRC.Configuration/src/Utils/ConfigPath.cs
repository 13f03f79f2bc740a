namespace Taltezo.Apps.MRC.Configuration.Utils
{
    /// <summary>
    /// Names of configuration contexts that are not taken from the mapping file.
    /// </summary>
    public static class ConfigPath
    {
        /// <summary>
        /// The root context holding the mru.cfg keys that the mapping file does not cover.
        /// </summary>
        public const string CustomConfig = "CustomConfig";
    }
}
