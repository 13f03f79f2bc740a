using Taltezo.CommonNG.VesselModels.Models;
using Taltezo.Infrastructure.Geometry;
using Taltezo.Apps.MRC.Configuration.View;
using Taltezo.UI.WinForms.Drawing.Vessel;

namespace Taltezo.Apps.MRC.Configuration.Common
{
    /// <summary>
    /// An interface implemented by vessel configuration views.
    /// A vessel configuration view contains a 3D and a 2D editor view, and the vessel surface. The vessel surface is
    /// both used in the 3D and 2D view, as well as for calculating the scale factor for rendering.
    /// </summary>
    /// <seealso cref="Taltezo.UI.WinForms.Drawing.Vessel.IVesselProjection"/>
    public interface IConfigurationEditorView
    {
        /// <summary>
        /// Gets the boundaries of the rendering view in pixels.
        /// </summary>
        /// <remarks>
        /// The height and the width depends on the size of the control containing the rendering control.
        /// </remarks>
        BoxF ViewBounds { get; }

        /// <summary>
        /// Gets the boundaries of the rendering view in client coordinates.
        /// </summary>
        BoxF ClientBounds { get; }

        /// <summary>
        /// Gets or sets the boundaries of the vessel in meters.
        /// </summary>
        BoxF VesselBounds { get; set; }

        /// <summary>
        /// Gets or sets the vessels reference point.
        /// </summary>
        ReferencePoint ReferencePoint { get; set; }

        /// <summary>
        /// Get an <see cref="IVesselSizeOverride"/> object if the specific <see cref="IConfigurationEditorView"/> implementation supports scale options.
        /// </summary>
        IVesselSizeOverride VesselSizeOverride { get; }

        /// <summary>
        /// Clears all equipment, secondary layerems and vertices from the view. 
        /// Does not affect the vessel setup.
        /// </summary>
        void Clear();

        /// <summary>
        /// Constructs a new layer and inserts it in the layer stack.
        /// </summary>
        /// <param name="name">The name of the layer.</param>
        /// <param name="itemToScreen">A delegate for calculating screen coordinates.</param>
        /// <returns>The new layer.</returns>
        IConfigurationLayer<IConfigurationScreenObject> CreateSecondaryLayer(string name, 
            ConfigurationDelegates.PixelConversion itemToScreen);

        /// <summary>
        /// Returns the existing layer corresponding to <param name="name"/>.
        /// </summary>
        /// <param name="name">The name of the layer.</param>
        /// <returns>The layer.</returns>
        IConfigurationLayer<IConfigurationScreenObject> GetSecondaryLayer(string name);
    }
}
