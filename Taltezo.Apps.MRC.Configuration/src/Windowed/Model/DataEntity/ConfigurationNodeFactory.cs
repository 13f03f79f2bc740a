using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Taltezo.Apps.MRC.Configuration.Model;
using Taltezo.Apps.MRC.Configuration.Windowed.Model.Utility;
using Taltezo.CommonNG.VesselModels.Models;
using Taltezo.UI.Core.AppInfo;
using log4net;
using Taltezo.SwlibWrapper.Configuration;

namespace Taltezo.Apps.MRC.Configuration.Windowed.Model.DataEntity
{
    public class ConfigurationNodeFactory
    {
        private static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private readonly Dictionary<string, ConfigurationStorageContainer> _storageContainers;
        private readonly Config _configuration;

        public ConfigurationNodeFactory()
            : this(ConfigWrapper.Instance)
        {
        }

        public ConfigurationNodeFactory(Config configuration, TaltezoProduct product = TaltezoProduct.Undefined)
        {
            _storageContainers = new Dictionary<string, ConfigurationStorageContainer>();
            _configuration = configuration;
            Product = product;
        }

        /// <summary>
        /// The product this instance serves. It is None unless given, and Create compares node
        /// products against it.
        /// </summary>
        public TaltezoProduct Product { get; }

        public ConfigurationNode CreateNode(
            string id,
            string name,
            string fullContextPath,
            ConfigContext currentContext,
            ConfigurationNode parent,
            bool visible,
            bool notifier,
            TaltezoProduct[] products,
            ConfigurationNodeTagType type)
        {
            // Regular nodes are never external.
            return Create(id, name, fullContextPath, currentContext, parent, visible, notifier, false, products, type);
        }

        public ConfigurationNode CreateExternalNode(
            string id,
            string name,
            string fullContextPath,
            ConfigContext currentContext,
            ConfigurationNode parent,
            bool notifier,
            TaltezoProduct[] products,
            ConfigurationNodeTagType type)
        {
            // External nodes are always created invisible.
            return Create(id, name, fullContextPath, currentContext, parent, false, notifier, true, products, type);
        }

        public ConfigurationNode CreateExternalNode(string id, ConfigurationNode self)
        {
            // The node refers back to an existing node instead of loading a context.
            return new ExternalSelfReferenceNode(id, self);
        }

        public ConfigurationNode CreateKnpNode(
            string id,
            string name,
            bool visible,
            bool notifier,
            string fullContextPath,
            ConfigurationNode parent,
            TaltezoProduct[] products,
            ConfigurationNodeTagType type)
        {
            var container = new ConfigurationStorageContainer(fullContextPath);
            var paramGatewayAddress = new ConfigurationParameter("GatewayAddress", string.Empty);
            var paramGatewayIf = new ConfigurationParameter("GatewayIf", string.Empty);
            container.AddParameter(paramGatewayIf);
            container.AddParameter(paramGatewayAddress);

            // This predefines interfaces eth0 to eth3, each with an empty IpMask and IpAddress.
            for (int i = 0; i < 4; i++)
            {
                var subContainer = new ConfigurationStorageContainer(string.Format("eth{0}", i));
                subContainer.AddParameter(new ConfigurationParameter("IpMask", string.Empty));
                subContainer.AddParameter(new ConfigurationParameter("IpAddress", string.Empty));
                container.AddChildContainer(subContainer);
            }

            // Dictionary.Add throws if this path was already registered. Create also uses this
            // dictionary, so a later Create for the same path gets these predefined parameters
            // instead of loading them from the configuration.
            _storageContainers.Add(fullContextPath, container);
            if (ShouldAddAsParent(container, parent))
            {
                parent.StorageContainer.AddChildContainer(container);
            }

            return new ConfigurationNode(id, name, parent, new ConfigurationNodeTag(fullContextPath, type), visible, notifier, false, products, container);
        }

        public ConfigurationNode CreateEmptyNode(string id, string name, bool visible, bool notifier, TaltezoProduct[] products)
        {
            // This node has no parent and no storage container. Its id is passed in the tag
            // position.
            return new ConfigurationNode( id, name, null, id, visible, notifier, false, products, null);
        }

        private ConfigurationNode Create(
            string id,
            string name,
            string fullContextPath,
            ConfigContext currentContext,
            ConfigurationNode parent,
            bool visible,
            bool notifier,
            bool external,
            TaltezoProduct[] products,
            ConfigurationNodeTagType type)
        {
            // Prevent load of context if product no supported by this instance.
            if (products.Length > 0 && products.ToArray().All(p => p != Product))
            {
                // When the node lists products and none of them equals Product, no node or
                // container is built and callers get null. An empty products array means the node
                // applies to every product.
                return null;
            }

            var cp = new ConfigParamCollection(_configuration, currentContext);

            ConfigurationStorageContainer container;
            // Containers are cached by full context path, so parameters are read from the
            // configuration only the first time a path is seen. Later nodes for the same path
            // share that container and see its current values.
            if (!_storageContainers.TryGetValue(fullContextPath, out container))
            {
                // The container is named by the context name but keyed by the full path.
                // AddChildContainer ignores a second child with the same identifier, so two
                // contexts with equal names under one parent leave only the first attached.
                container = new ConfigurationStorageContainer(currentContext.Name);
                if (parent != null)
                {
                    parent.StorageContainer.AddChildContainer(container);
                }

                foreach (var cpm in cp)
                {
                    IStorageParameter storageParameter;
                    if (cpm.MetaInfo != null)
                    {
                        var parameterType = ConfigGeneral.ConvertMetaInfoType(cpm.MetaInfo.TypeId);
                        IStorageParameterValidator validator = new ConfigurationParameterValidator(parameterType, cpm.MetaInfo);
                        storageParameter = new ConfigurationParameter(cpm.Name, parameterType, cpm.MetaInfo.Description, validator, cpm.Value);
                    }
                    else
                    {
                        storageParameter = new ConfigurationParameter(cpm.Name, cpm.Value);
                    }

                    container.AddParameter(storageParameter);
                }

                _storageContainers.Add(fullContextPath, container);
            }
            else if (ShouldAddAsParent(container, parent))
            {
                parent.StorageContainer.AddChildContainer(container);
            }

            return new ConfigurationNode(id, name, parent, new ConfigurationNodeTag(currentContext.Name, type), visible, notifier, external, products, container);
        }

        /// <summary>
        /// True only when the container has no parent, a parent node exists, and the parent's
        /// container is not this same container. The last check keeps a container from becoming its
        /// own child.
        /// </summary>
        private static bool ShouldAddAsParent(IStorageContainer container, ConfigurationNode parent)
        {
            var result = false;
            if (container.Parent == null && parent != null)
            {
                result = !(container == parent.StorageContainer);
            }

            return result;
        }
    }

    public class ConfigurationStorageContainer : IStorageContainer
    {
        private readonly Dictionary<string, IStorageParameter> _parameters;
        private readonly Dictionary<string, IStorageContainer> _children;
        private bool _hasChanged;
        private readonly bool _isNew;

        /// <summary>
        /// Numbers are written with at least four and at most seven decimals, so 1.5 becomes
        /// "1.5000" and 0.12345678 becomes "0.1234568".
        /// </summary>
        private const string Format = "0.0000###";

        public ConfigurationStorageContainer(string identifier)
            : this(identifier, false)
        {
        }

        public ConfigurationStorageContainer(string identifier, bool isNew)
        {
            Identifier = identifier;
            _parameters = new Dictionary<string, IStorageParameter>();
            _children = new Dictionary<string, IStorageContainer>();
            _isNew = isNew;
        }

        public string Identifier
        {
            get; private set;
        }

        public IStorageContainer Parent { get; protected set; }

        public ICollection<IStorageContainer> ChildContainers
        {
            get { return _children.Values; }
        }

        public ICollection<IStorageParameter> Parameters
        {
            get { return _parameters.Values; }
        }

        public bool HasChanged
        {
            get
            {
                if (_hasChanged)
                {
                    return true;
                }

                // A container reports a change if it or any descendant changed.
                return _children.Values.FirstOrDefault(candidate => candidate.HasChanged) != null;
            }
        }

        public bool MarkedForDeletion
        {
            get; set;
        }

        /// <summary>
        /// Only ConfigurationParameter instances are stored. If an identifier already exists, the
        /// first parameter is kept and false is returned.
        /// </summary>
        public bool AddParameter(IStorageParameter parameter)
        {
            var storageParameter = parameter as ConfigurationParameter;
            if (storageParameter != null && !_parameters.ContainsKey(storageParameter.Identifier))
            {
                _parameters.Add(storageParameter.Identifier, storageParameter);

                return true;
            }

            return false;
        }

        public string GetString(string identifier)
        {
            bool result;
            return GetString(identifier, string.Empty, out result);
        }

        public string GetString(string identifier, string defaultValue, out bool bResult)
        {
            var value = GetParameter(identifier, defaultValue, out bResult);
            return DataTransferUtility.ValueToDisplay(value);
        }

        public bool SetString(string identifier, string value)
        {
            // The value is converted to config form before '!' and '$' are removed and it is
            // trimmed; for example " $12! " becomes "12". An unchanged result returns true without
            // marking a change.
            value = DataTransferUtility.ValueToConfig(value);

            var stringBuilder = new System.Text.StringBuilder(value);
            stringBuilder.Replace("!", string.Empty);
            stringBuilder.Replace("$", string.Empty);
            value = stringBuilder.ToString().Trim();

            if (string.Equals(GetString(identifier), value, System.StringComparison.Ordinal))
            {
                return true;
            }

            return SetParameter(identifier, value);
        }

        public double GetDouble(string identifier)
        {
            bool result;
            return GetDouble(identifier, double.NaN, out result);
        }

        public double GetDouble(string identifier, double defaultValue, out bool bResult)
        {
            var value = GetString(identifier, Infrastructure.i18n.ENFormat.DoubleToString(defaultValue, Format, "NaN"), out bResult);
            if (bResult && !string.IsNullOrEmpty(value))
            {
                return Infrastructure.i18n.ENFormat.StringToDouble(value);
            }

            return defaultValue;
        }

        public bool SetDouble(string identifier, double value, string format = "0.000")
        {
            var currentValue = GetDouble(identifier);
            // The epsilon test amounts to exact equality. A NaN on either side always causes a
            // write. With the default format, 0.1234 is stored as "0.123".
            if (!double.IsNaN(value) && !double.IsNaN(currentValue) && System.Math.Abs(currentValue - value) <= double.Epsilon)
            {
                return true;
            }

            return SetString(identifier, Infrastructure.i18n.ENFormat.DoubleToString(value, format, "NaN"));
        }

        public float GetFloat(string identifier)
        {
            bool result;
            return GetFloat(identifier, float.NaN, out result);
        }

        public float GetFloat(string identifier, float defaultValue, out bool bResult)
        {
            var value = GetString(identifier, Infrastructure.i18n.ENFormat.FloatToString(defaultValue, Format), out bResult);
            if (bResult && !string.IsNullOrEmpty(value))
            {
                return Infrastructure.i18n.ENFormat.StringToFloat(value);
            }

            return defaultValue;
        }

        public bool SetFloat(string identifier, float value, string format = "0.000")
        {
            var currentValue = GetFloat(identifier);
            // Same rule as SetDouble: only exact equality without NaN skips the write.
            if (!float.IsNaN(value) && !float.IsNaN(currentValue) && System.Math.Abs(currentValue - value) <= float.Epsilon)
            {
                return true;
            }

            return SetString(identifier, Infrastructure.i18n.ENFormat.FloatToString(value, format, "NaN"));
        }

        public int GetInteger(string identifier)
        {
            bool result;
            // int.MinValue marks a missing value. SetInteger(int.MinValue) on a missing parameter
            // therefore returns true without creating it.
            return GetInteger(identifier, int.MinValue, out result);
        }

        public int GetInteger(string identifier, int defaultValue, out bool bResult)
        {
            // The default is formatted with the framework culture, so the text does not depend on
            // the user's culture.
            var value = GetString(identifier, defaultValue.ToString(Infrastructure.i18n.ENFormat.FrameworkCulture), out bResult);
            if (!bResult || string.IsNullOrEmpty(value))
            {
                return defaultValue;
            }

            int result;
            if (int.TryParse(value, System.Globalization.NumberStyles.Integer, Infrastructure.i18n.ENFormat.FrameworkCulture, out result))
            {
                return result;
            }

            // Text that does not parse as an integer gives defaultValue with bResult false.
            bResult = false;
            result = defaultValue;

            return result;
        }

        public bool SetInteger(string identifier, int value)
        {
            if (GetInteger(identifier) == value)
            {
                return true;
            }

            return SetString(identifier, value.ToString(Infrastructure.i18n.ENFormat.FrameworkCulture));
        }

        public bool GetBoolean(string identifier)
        {
            bool result;
            return GetBoolean(identifier, false, out result);
        }

        public bool GetBoolean(string identifier, bool defaultValue, out bool bResult)
        {
            var value = GetString(identifier, defaultValue.ToString(Infrastructure.i18n.ENFormat.FrameworkCulture), out bResult);
            if (!bResult || string.IsNullOrEmpty(value))
            {
                return defaultValue;
            }

            bool result;
            // Text that does not parse as a boolean gives false with bResult false, whatever
            // defaultValue is.
            bResult = bool.TryParse(value, out result);
            return result;
        }

        public bool SetBoolean(string identifier, bool value)
        {
            // A missing parameter reads as false, so SetBoolean(false) on it returns true and
            // creates nothing.
            if (GetBoolean(identifier) == value)
            {
                return true;
            }

            return SetString(identifier, value.ToString(Infrastructure.i18n.ENFormat.FrameworkCulture));
        }

        public IStorageParameter GetParameter(string identifier)
        {
            IStorageParameter parameter;
            _parameters.TryGetValue(identifier, out parameter);

            return parameter;
        }

        public IStorageContainer FindDescendant(string identifier)
        {
            // Identifiers match case-insensitively. The search checks this container first, then
            // each child subtree depth-first, and returns the first match.
            if (!string.Equals(Identifier, identifier, System.StringComparison.OrdinalIgnoreCase))
            {
                return ChildContainers
                    .Select(subContainer => subContainer.FindDescendant(identifier))
                    .FirstOrDefault(result => result != null);
            }

            return this;
        }

        public void AddChildContainer(IStorageContainer childContainer)
        {
            var subContainer = childContainer as ConfigurationStorageContainer;
            // Children that are not ConfigurationStorageContainer, or whose identifier is already
            // present, are ignored. An accepted child gets this container as its Parent.
            if (subContainer != null && !_children.ContainsKey(childContainer.Identifier))
            {
                subContainer.Parent = this;
                _children.Add(subContainer.Identifier, subContainer);
            }
        }

        public IStorageContainer GetChildContainer(string identifier)
        {
            return GetChildContainer(identifier, false);
        }

        public IStorageContainer GetChildContainer(string identifier, bool create)
        {
            IStorageContainer subContainer;
            if (!_children.TryGetValue(identifier, out subContainer) && create)
            {
                // A child created on demand is flagged as new.
                subContainer = new ConfigurationStorageContainer(identifier, true);
                AddChildContainer(subContainer);
            }

            return subContainer;
        }

        public bool DeleteChildContainer(string identifier)
        {
            return _children.Remove(identifier);
        }

        public bool DeleteChildContainer(IStorageContainer subContainer)
        {
            return subContainer != null && DeleteChildContainer(subContainer.Identifier);
        }

        public bool ContainsParameter(string identifier)
        {
            return _parameters.ContainsKey(identifier);
        }

        private T GetParameter<T>(string identifier, T defaultValue, out bool bResult)
        {
            var result = defaultValue;
            bResult = false;

            if (_parameters == null)
            {
                return result;
            }

            IStorageParameter storageParameter;
            if (!_parameters.TryGetValue(identifier, out storageParameter))
            {
                return result;
            }

            // The stored Type must be exactly T. Text reads ask for string, so a parameter of
            // another type gives the default with bResult false.
            if (typeof(T) != storageParameter.Type)
            {
                return result;
            }

            result = (T)storageParameter.Value;
            bResult = true;

            return result;
        }

        private bool SetParameter<T>(string identifier, T value)
        {
            if (_parameters == null)
            {
                return false;
            }

            bool result;
            IStorageParameter storageParameter;
            if (_parameters.TryGetValue(identifier, out storageParameter))
            {
                try
                {
                    // The value is written, and the container marked changed, only when the new
                    // value differs from the stored one by Equals.
                    if ((storageParameter.Value == null && value != null) ||
                        (storageParameter.Value != null && !storageParameter.Value.Equals(value)))
                    {
                        storageParameter.Value = value;
                        _hasChanged = true;
                    }

                    result = true;
                }
                catch (System.ArgumentException)
                {
                    result = false;
                }
            }
            else
            {
                // An unknown identifier gets a new parameter built from the value alone, with no
                // description or validator.
                result = AddParameter(new ConfigurationParameter(identifier, value));
                if (result)
                {
                    _hasChanged = true;
                }
            }

            return result;
        }
    }
}
