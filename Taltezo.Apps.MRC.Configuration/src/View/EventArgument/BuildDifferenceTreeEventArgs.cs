namespace Taltezo.Apps.MRC.Configuration.View.EventArgument
{
    using System;

    using Taltezo.CommonNG.VesselModels.Models;

    /// <summary>
    /// Event arguments containing a callback for adding a node or a parameter to the difference tree
    /// </summary>
    public class BuildDifferenceTreeEventArgs : EventArgs
    {
        /// <summary>
        /// The add configuration node delegate.
        /// </summary>
        /// <param name="parentId">
        /// The parent id.
        /// </param>
        /// <param name="id">
        /// The id.
        /// </param>
        /// <param name="displayName">
        /// The display name.
        /// </param>
        public delegate void AddConfigurationNodeDelegate(string parentId, string id, string displayName);

        /// <summary>
        /// The add configuration parameter delegate.
        /// </summary>
        /// <param name="parentNodeId">
        /// The parent node id.
        /// </param>
        /// <param name="displayName">
        /// The display name.
        /// </param>
        /// <param name="change">
        /// The change.
        /// </param>
        public delegate void AddConfigurationParameterDelegate(string parentNodeId, string displayName, StorageChange change);

        /// <summary>
        /// Initializes a new instance of the <see cref="BuildDifferenceTreeEventArgs"/> class.
        /// </summary>
        /// <param name="addNodeProc">
        /// The add node proc.
        /// </param>
        /// <param name="addParameterProc">
        /// The add parameter proc.
        /// </param>
        public BuildDifferenceTreeEventArgs(AddConfigurationNodeDelegate addNodeProc, AddConfigurationParameterDelegate addParameterProc)
        {
            // Handlers do not build the tree themselves. They describe it through these two
            // callbacks, and the raiser decides how nodes and parameters appear. AddParameter
            // places a StorageChange under the node named by parentNodeId.
            this.AddNode = addNodeProc;
            this.AddParameter = addParameterProc;
        }

        /// <summary>
        /// Gets the add node.
        /// </summary>
        public AddConfigurationNodeDelegate AddNode { get; }

        /// <summary>
        /// Gets the add parameter.
        /// </summary>
        public AddConfigurationParameterDelegate AddParameter { get; }
    }
}
