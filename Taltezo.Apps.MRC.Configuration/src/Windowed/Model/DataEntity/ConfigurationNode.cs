/*
 * Models one node of a configuration tree, holding an identifier, display data, an optional
 * product filter, a storage container, and three lists (child nodes, external nodes and panel
 * specifications). These lists start empty and callers fill them through the Add methods after
 * construction. ExternalSelfReferenceNode wraps another node under its own identifier. It forwards
 * the display name, parent, tag, children, externals, panels and storage container to the wrapped
 * node. It reports itself as hidden, external and read-only, and it ignores every Add call and any
 * storage assignment.
 */
namespace Taltezo.Apps.MRC.Configuration.Windowed.Model.DataEntity
{
    using System.Collections.Generic;
    using System.Linq;
    using Taltezo.CommonNG.VesselModels.Models;
    using Taltezo.UI.Core.AppInfo;

    public class ConfigurationNode
    {
        private string _identifier;
        private IStorageContainer _storageContainer;
        private readonly List<ConfigurationNode> _children;
        private readonly List<ConfigurationNode> _externalNodes;
        private readonly List<ConfigurationPanelSpecification> _panels;
        /// <summary>
        /// An empty list means no product restriction; SupportsProduct then accepts every product.
        /// </summary>
        private readonly List<TaltezoProduct> _products;

        public ConfigurationNode(string identifier, string displayName, ConfigurationNode parent, object tag, bool visible, bool notifier, bool external, TaltezoProduct[] products, IStorageContainer storageContainer)
        {
            this._identifier = identifier;
            this.DisplayName = displayName;
            this.Parent = parent;
            this.Tag = tag;
            this.Visible = visible;
            this.Notifier = notifier;
            this.External = external;
            this._products = new List<TaltezoProduct>();
            // A null products array leaves the list empty, which makes the node support all
            // products rather than none.
            if (products != null)
            {
                this._products.AddRange(products);
            }
            this._storageContainer = storageContainer;
            this._children = new List<ConfigurationNode>();
            this._externalNodes = new List<ConfigurationNode>();
            this._panels = new List<ConfigurationPanelSpecification>();
        }

        /// <summary>
        /// Initialises only the product list, so the child, external and panel lists stay null; a
        /// subclass using this constructor must override Children, Externals and Panels, as
        /// ExternalSelfReferenceNode does.
        /// </summary>
        protected ConfigurationNode()
        {
            this._products = new List<TaltezoProduct>();
        }


        public virtual string Identifier
        {
            get
            {
                return this._identifier;
            }
            protected set
            {
                this._identifier = value;
            }
        }

        public virtual string DisplayName { get; }

        public virtual ConfigurationNode Parent { get; }

        public virtual object Tag { get; }

        public virtual bool Visible { get; }

        /// <summary>
        /// Example: with products {A}, only A returns true; with none given, any product returns
        /// true.
        /// </summary>
        public virtual bool SupportsProduct(TaltezoProduct product)
        {
            return this._products.Count == 0 || this._products.Any(p => p == product);
        }

        public virtual bool ReadOnly
        {
            get
            {
                return false;
            }
        }

        public virtual bool Notifier { get; }

        public virtual bool External { get; }

        /// <summary>
        /// Returns a fresh copy each call, so changing the array does not change the node's product
        /// filter.
        /// </summary>
        public virtual TaltezoProduct[] Products
        {
            get
            {
                return this._products.ToArray();
            }
        }

        /// <summary>
        /// Returns the live list, so items added through this collection bypass any AddChildNode
        /// override.
        /// </summary>
        public virtual ICollection<ConfigurationNode> Children
        {
            get
            {
                return this._children;
            }
        }

        public virtual ICollection<ConfigurationNode> Externals
        {
            get
            {
                return this._externalNodes;
            }
        }

        public virtual ICollection<ConfigurationPanelSpecification> Panels
        {
            get
            {
                return this._panels;
            }
        }

        public virtual IStorageContainer StorageContainer
        {
            get
            {
                return this._storageContainer;
            }
            set
            {
                this._storageContainer = value;
            }
        }

        public virtual void AddChildNode(ConfigurationNode child)
        {
            this._children.Add(child);
        }

        public virtual void AddExternalNode(ConfigurationNode externalNode)
        {
            this._externalNodes.Add(externalNode);
        }

        public virtual void AddPanelSpecification(ConfigurationPanelSpecification panel)
        {
            this._panels.Add(panel);
        }
    }

    /// <summary>
    /// Lets a node appear a second time in the tree under a different identifier, reading all its
    /// structure from the wrapped node.
    /// </summary>
    public sealed class ExternalSelfReferenceNode : ConfigurationNode
    {
        private readonly ConfigurationNode _self;

        /// <summary>
        /// The base protected constructor leaves this object's own lists null, which is why every
        /// collection property below is forwarded to the wrapped node.
        /// </summary>
        public ExternalSelfReferenceNode(string identifier, ConfigurationNode self)
        {
            this.Identifier = identifier;
            this._self = self;
        }
        public override string DisplayName
        {
            get
            {
                return this._self.DisplayName;
            }
        }

        public override ConfigurationNode Parent
        {
            get
            {
                return this._self.Parent;
            }
        }

        public override object Tag
        {
            get
            {
                return this._self.Tag;
            }
        }

        public override bool Visible
        {
            get
            {
                return false;
            }
        }

        public override bool External
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// The wrapped node's live list is returned, so adding through it changes the wrapped node
        /// even though AddChildNode here does nothing.
        /// </summary>
        public override ICollection<ConfigurationNode> Children
        {
            get
            {
                return this._self.Children;
            }
        }

        public override ICollection<ConfigurationNode> Externals
        {
            get
            {
                return this._self.Externals;
            }
        }

        public override ICollection<ConfigurationPanelSpecification> Panels
        {
            get
            {
                return this._self.Panels;
            }
        }

        public override IStorageContainer StorageContainer
        {
            get
            {
                return this._self.StorageContainer;
            }
            // Assignments are discarded; the storage container always comes from the wrapped node.
            set
            {
            }
        }

        public override bool ReadOnly
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Ignored so the reference cannot change the wrapped node's structure through the Add
        /// methods.
        /// </summary>
        public override void AddChildNode(ConfigurationNode child)
        {
        }

        public override void AddExternalNode(ConfigurationNode externalNode)
        {
        }

        public override void AddPanelSpecification(ConfigurationPanelSpecification panel)
        {
        }
    }
}
