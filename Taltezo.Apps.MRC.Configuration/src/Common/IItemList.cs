using System.Collections.Generic;
using Taltezo.Apps.MRC.Configuration.View;
using Taltezo.Apps.MRC.Configuration.Windowed.Model.Submodel.Interface;
using Taltezo.CommonNG.VesselModels.Enums;
using Taltezo.UI.WinForms.Drawing.Vessel;

namespace Taltezo.Apps.MRC.Configuration.Common
{
    /// <summary>
    /// Item source for an IConfiguration2DEditor: the primary items, the one in focus, and the
    /// layers above the primary layer.
    /// </summary>
    public interface IItemList<T> where T : IConfigurationScreenObject
    {
        /// <summary>
        /// Gets all items in as a collection.
        /// </summary>
        ICollection<T> Items { get; }

        /// <summary>
        /// Gets and sets the current item in focus.
        /// </summary>
        T CurrentItem { get; set; }

        /// <summary>
        /// Gets a collection of all layers above the primary configuration layer.
        /// </summary>
        /// <remarks>
        /// Secondary layers may be added real-time, after the opening of the vessel editor.
        /// </remarks>
        ICollection<IConfigurationLayer<IConfigurationScreenObject>> SecondaryLayers { get; }
    }
}
