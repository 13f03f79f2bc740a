/*
 * Wraps a single item of any type for an event. The item is set at construction, and only derived
 * classes can replace it or override how it is read.
 */
using System;

namespace Taltezo.Apps.MRC.Configuration.View.EventArgument
{
    public class ConfigurationItemEventArgs<T> : EventArgs
    {
        private T _item;

        public ConfigurationItemEventArgs(T item)
        {
            _item = item;
        }

        public virtual T Item
        {
            get => _item;
            protected set => _item = value;
        }
    }
}
