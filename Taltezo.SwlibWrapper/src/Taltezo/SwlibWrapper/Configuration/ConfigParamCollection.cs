using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Taltezo.SwlibWrapper.Configuration
{
    /// <summary>
    /// The parameters of one context, in the order they were added. A null context has none.
    /// </summary>
    public class ConfigParamCollection : IEnumerable<ConfigParam>
    {
        private readonly ConfigContext _context;

        public ConfigParamCollection(Config configuration, ConfigContext context)
        {
            _context = context;
        }

        public IEnumerator<ConfigParam> GetEnumerator()
        {
            return (_context?.Params ?? Enumerable.Empty<ConfigParam>()).GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
