using System;
using Taltezo.SwlibWrapper.Network;

namespace Taltezo.SwlibWrapper.Configuration
{
    /// <summary>
    /// The configuration database: a tree of named contexts under RootContext, each holding named
    /// string parameters. Names are unique within their parent context. At most maxContexts
    /// contexts (besides the root) and maxParams parameters can be held at a time.
    /// </summary>
    public class Config
    {
        public enum ConfigMode
        {
            MotionReferenceConfig
        }

        private readonly int _maxContexts;
        private readonly int _maxParams;
        private int _contextCount;
        private int _paramCount;

        public Config(ConfigMode mode, Picd picd, int maxContexts, int maxParams)
        {
            _maxContexts = maxContexts;
            _maxParams = maxParams;
            RootContext = new ConfigContext(string.Empty, null);
        }

        public ConfigContext RootContext { get; }

        /// <summary>
        /// Adds a child context to parent, or returns the child that already has this name.
        /// </summary>
        public ConfigContext AddContext(string name, ConfigContext parent)
        {
            var context = GetContextByName(name, parent);
            if (context != null)
            {
                return context;
            }

            if (_contextCount >= _maxContexts)
            {
                throw new InvalidOperationException(string.Format("No room for context {0}: the configuration holds {1} contexts", name, _maxContexts));
            }

            context = new ConfigContext(name, parent);
            parent.Children.Add(context);
            _contextCount++;
            return context;
        }

        public ConfigContext GetContextByName(string name, ConfigContext parent)
        {
            return parent?.Children.Find(c => c.Name == name);
        }

        public ConfigContext GetContextByIndex(int index, ConfigContext parent)
        {
            return parent != null && index >= 0 && index < parent.Children.Count ? parent.Children[index] : null;
        }

        /// <summary>
        /// Removes the context from its parent, together with its child contexts and parameters.
        /// </summary>
        public void DeleteContext(ConfigContext context)
        {
            if (context.Parent != null && context.Parent.Children.Remove(context))
            {
                Release(context);
            }
        }

        /// <summary>
        /// Adds a parameter to the context, or sets the value of the one that already has this name.
        /// </summary>
        public void AddParam(string name, string value, ConfigContext context)
        {
            var param = GetParamByName(name, context);
            if (param != null)
            {
                param.Value = value;
                return;
            }

            if (_paramCount >= _maxParams)
            {
                throw new InvalidOperationException(string.Format("No room for parameter {0}: the configuration holds {1} parameters", name, _maxParams));
            }

            context.Params.Add(new ConfigParam(name, value));
            _paramCount++;
        }

        public ConfigParam GetParamByName(string name, ConfigContext context)
        {
            return context?.Params.Find(p => p.Name == name);
        }

        public void SetParam(ConfigParam param, string value)
        {
            param.Value = value;
        }

        /// <summary>
        /// Sets the value of the named parameter; false when the context has no such parameter.
        /// </summary>
        public bool SetParamByName(string name, string value, ConfigContext context)
        {
            var param = GetParamByName(name, context);
            if (param == null)
            {
                return false;
            }

            param.Value = value;
            return true;
        }

        private void Release(ConfigContext context)
        {
            _contextCount--;
            _paramCount -= context.Params.Count;
            foreach (var child in context.Children)
            {
                Release(child);
            }
        }
    }
}
