using System;
using Taltezo.Apps.MRC.Configuration.Common;
using Taltezo.CommonNG.VesselModels.Models;
using Taltezo.UI.WinForms.Drawing.Vessel;

namespace Taltezo.Apps.MRC.Configuration.View
{
    /// <summary>
    /// An interface for a 2D configuration editor.
    /// </summary>
    /// <typeparam name="T">The type of screen objects edited.</typeparam>
    public interface IConfiguration2DEditor<T> where T : IConfigurationScreenObject
    {
        /// <summary>
        /// Occurs when the editor has been resized.
        /// </summary>
        event EventHandler Resized;

        /// <summary>
        /// Sets the item list.
        /// </summary>
        IItemList<T> ItemList { set; }

        /// <summary>
        /// Sets the environment state.
        /// </summary>
        IEnvironmentState<T> EnvironmentState { set; }

        /// <summary>
        /// Sets the vessel specification.
        /// </summary>
        IVesselSpecification VesselSpecification { set; }

        /// <summary>
        /// Sets the vessel projection.
        /// </summary>
        IVesselProjection VesselProjection { set; }

        /// <summary>
        /// Sets a value indicating whether rendering uses a cache.
        /// </summary>
        bool UseCache { set; }
    }
}
