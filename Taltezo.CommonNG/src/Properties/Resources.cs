using System.Resources;

namespace Taltezo.CommonNG.Properties
{
    /// <summary>
    /// The resources of this assembly, looked up by name.
    /// </summary>
    public static class Resources
    {
        private static ResourceManager _resourceManager;

        public static ResourceManager ResourceManager
        {
            get
            {
                return _resourceManager ?? (_resourceManager = new ResourceManager("Taltezo.CommonNG.Properties.Resources", typeof(Resources).Assembly));
            }
        }
    }
}
