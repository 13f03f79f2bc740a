/*
 * Exposes the contexts that a Config store holds under one ConfigContext as an ICollection,
 * without caching anything. Every member queries the store directly. Count, CopyTo and Clear walk
 * the store by index from 0 until GetContextByIndex returns null. Items are identified by name,
 * and the store creates its own context from the name on Add.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Taltezo.Apps.MRC.Configuration.Windowed.Model.Utility;
using Taltezo.SwlibWrapper.Configuration;

namespace Taltezo.Apps.MRC.Configuration.Common.Utility
{
    public class ConfigContextCollection : ICollection<ConfigContext>
    {
        #region Instance Fields

        private readonly Config _configuration;

        #endregion

        #region Instance Fields

        /// <summary>
        /// Scope passed to every store call, so all members see only the contexts held under it.
        /// </summary>
        private readonly ConfigContext _context;

        #endregion

        #region Contructors

        /// <summary>
        /// Uses the shared ConfigWrapper.Instance as the store.
        /// </summary>
        public ConfigContextCollection(ConfigContext context) : this(ConfigWrapper.Instance, context) { }

        public ConfigContextCollection(Config configuration, ConfigContext context)
        {
            _configuration = configuration;
            _context = context;
        }

        #endregion

        #region ICollection<ConfigContext> Members

        /// <summary>
        /// Only the item's Name reaches the store. The passed object is not kept, and a null item
        /// is ignored.
        /// </summary>
        public void Add(ConfigContext item)
        {
            if (item != null)
            {
                _configuration.AddContext(item.Name, _context);

            }
        }

        /// <summary>
        /// Each pass deletes whatever is now at index 0. The loop stops only when the store reports
        /// nothing at index 0.
        /// </summary>
        public void Clear()
        {
            ConfigContext item;

            do
            {
                item = _configuration.GetContextByIndex(0, _context);
                if (item != null)
                {
                    _configuration.DeleteContext(item);
                }

            } while (item != null);
        }

        public bool Contains(ConfigContext item)
        {
            // Matches by name, not by reference, so a different object with the same name counts
            // as contained.
            return item != null && _configuration.GetContextByName(item.Name, _context) != null;
        }

        public void CopyTo(ConfigContext[] array, int arrayIndex)
        {
            if (array == null)
            {
                throw new ArgumentNullException("array");
            }
            var arrIndex = arrayIndex;
            var sourceIndex = 0;
            ConfigContext item;
            do
            {
                item = _configuration.GetContextByIndex(sourceIndex++, _context);
                if (item != null)
                {
                    // Positions outside the array are skipped silently, but the target index still
                    // advances. With arrayIndex 3, a length-4 array and three contexts, only the
                    // first context is written, at position 3.
                    if (arrIndex >= 0 && arrIndex < array.Length)
                    {
                        array[arrIndex] = item;
                    }
                    arrIndex++;
                }

            } while (item != null);
        }

        /// <summary>
        /// Costs one store lookup per context plus one more, because it is recounted on every read.
        /// </summary>
        public int Count
        {
            get
            {
                int count = 0;
                int n = 0;
                ConfigContext item;
                do
                {
                    item = _configuration.GetContextByIndex(n++, _context);
                    if (item != null)
                    {
                        count++;
                    }

                } while (item != null);

                return count;
            }
        }

        public bool IsReadOnly
        {
            get { return false; }
        }

        /// <summary>
        /// Returns true for any non-null item without checking whether the store held it.
        /// </summary>
        public bool Remove(ConfigContext item)
        {
            if (item == null) return false;
            _configuration.DeleteContext(item);
            return true;
        }

        #endregion

        #region IEnumerable<ConfigContext> Members

        public IEnumerator<ConfigContext> GetEnumerator()
        {
            return new ConfigContextEnumerator(_configuration, _context);
        }

        #endregion

        #region IEnumerable Members

        IEnumerator IEnumerable.GetEnumerator()
        {
            return new ConfigContextEnumerator(_configuration, _context);
        }

        #endregion
    }
}
