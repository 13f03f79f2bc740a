using System;
using Taltezo.CommonNG.VesselModels.Models;

namespace Taltezo.Apps.MRC.Configuration.Model.MonitoringPoint
{
    /// <summary>
    /// An interface for a monitoring point attachment model object.
    /// </summary>
    public interface IMonitoringPointAttachmentModelObject
    {
        /// <summary>
        /// Occurs when the monitoring point model attachment has changed.
        /// </summary>
        event EventHandler AttachmentChanged;

        /// <summary>
        /// Gets the owning monitoring point model.
        /// </summary>
        IMonitoringPointModelObject Owner { get; }

        /// <summary>
        /// Resets this instance.
        /// </summary>
        void Clear();

        /// <summary>
        /// Copies the attached values from the specified source.
        /// </summary>
        /// <param name="attachment">The attachment.</param>
        void Copy(IMonitoringPointAttachmentModelObject attachment);

        /// <summary>
        /// Loads the values from a storage container.
        /// </summary>
        /// <param name="container">The container.</param>
        /// <param name="supportsStatistics">True if statistics reported..</param>
        /// <returns>True if loaded.</returns>
        bool Load(IStorageContainer container, bool supportsStatistics);

        /// <summary>
        /// Saves the values to a storage container.
        /// </summary>
        /// <param name="container">The container.</param>
        /// <returns>True if saved</returns>
        bool Save(IStorageContainer container);
    }
}
