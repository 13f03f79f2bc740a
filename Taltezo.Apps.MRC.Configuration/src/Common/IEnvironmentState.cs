using Taltezo.Infrastructure.Geometry;
using Taltezo.UI.WinForms.Drawing.Vessel;

namespace Taltezo.Apps.MRC.Configuration.Common
{
    /// <summary>
    /// An interface that provides environment arguments for each item.
    /// </summary>
    /// <typeparam name="T">The subtype of equipment used in a calculation</typeparam>
    public interface IEnvironmentState<T> where T : IConfigurationScreenObject
    {
        /// <summary>
        /// Gets the boundaries of the rendering view in screen coordinates.
        /// </summary>
        BoxF ViewBounds { get; }

        /// <summary>
        /// Gets the boundaries of the rendering view in client coordinates.
        /// </summary>
        BoxF ClientBounds { get; }

        /// <summary>
        /// Gets the current action to be performed.
        /// </summary>
        ConfigurationEditorItemAction CurrentAction { get; }

        /// <summary>
        /// Gets information about the status of the item addition process.
        /// </summary>
        AddConfigurationItemStatus<T> ConfigurationItemAddition { get; }
    }
}
