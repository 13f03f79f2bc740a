namespace Taltezo.SwlibWrapper.Configuration
{
    /// <summary>
    /// Type and description of a parameter.
    /// </summary>
    public class MetaInfo
    {
        public int TypeId { get; }

        public string Description { get; }
    }
}
