/*
 * Walks the child contexts of one configuration context by asking the configuration for the
 * context at index 0, 1, 2 and so on. Enumeration ends at the first index for which
 * GetContextByIndex returns null. Both Current getters query the configuration again on every read
 * rather than keeping the last result.
 */
using System.Collections;
using System.Collections.Generic;
using Taltezo.Apps.MRC.Configuration.Windowed.Model.Utility;
using Taltezo.SwlibWrapper.Configuration;

namespace Taltezo.Apps.MRC.Configuration.Common.Utility
{
    public class ConfigContextEnumerator : IEnumerator<ConfigContext>
    {
        private int _index;
        private readonly Config _configuration;
        private readonly ConfigContext _context;

        /// <summary>
        /// Uses the shared ConfigWrapper.Instance as the configuration to query.
        /// </summary>
        public ConfigContextEnumerator(ConfigContext context)
            : this(ConfigWrapper.Instance, context)
        {
        }

        public ConfigContextEnumerator(Config configuration, ConfigContext context)
        {
            // Starts before the first element, so the first MoveNext moves to index 0.
            _index = -1;
            _configuration = configuration;
            _context = context;
        }

        public ConfigContext Current
        {
            get { return _configuration.GetContextByIndex(_index, _context); }
        }

        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }

        private void Dispose(bool disposing)
        {
        }

        object IEnumerator.Current
        {
            get { return _configuration.GetContextByIndex(_index, _context); }
        }

        public bool MoveNext()
        {
            _index++;
            // Advances first and then probes, so the enumerator stays on the index that returned
            // null.
            return _configuration.GetContextByIndex(_index, _context) != null;
        }

        public void Reset()
        {
            _index = -1;
        }
    }
}
