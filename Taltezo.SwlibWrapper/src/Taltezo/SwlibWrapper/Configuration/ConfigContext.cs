using System.Collections.Generic;

namespace Taltezo.SwlibWrapper.Configuration
{
    /// <summary>
    /// A named node of the configuration tree, holding child contexts and parameters in the order
    /// they were added.
    /// </summary>
    public class ConfigContext
    {
        internal ConfigContext(string name, ConfigContext parent)
        {
            Name = name;
            Parent = parent;
        }

        public string Name { get; }

        internal ConfigContext Parent { get; }

        internal List<ConfigContext> Children { get; } = new List<ConfigContext>();

        internal List<ConfigParam> Params { get; } = new List<ConfigParam>();
    }
}
