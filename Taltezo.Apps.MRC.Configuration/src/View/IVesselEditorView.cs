using System;
using Taltezo.Apps.MRC.Configuration.Common;
using Taltezo.Apps.MRC.Configuration.View.EventArgument;
using Taltezo.CommonNG.VesselModels.Enums;
using Taltezo.UI.WinForms.Drawing.Vessel;

namespace Taltezo.Apps.MRC.Configuration.View
{
    /// <summary>
    /// An interface for a vessel editor view.
    /// </summary>
    public interface IVesselEditorView : IViewBase, IConfigurationEditorView, IViewEvents, IViewDelegates
    {
        /// <summary>
        /// Occurs when a screen object has been selected.
        /// </summary>
        event EventHandler<ItemIdEventArgs> ScreenObjectSelected;

        /// <summary>
        /// Occurs when a screen object has been deselected.
        /// </summary>
        event EventHandler<ItemIdEventArgs> ScreenObjectDeselected;

        /// <summary>
        /// Occurs when the location of a screen object has changed.
        /// </summary>
        event EventHandler<ConfigurationItemEventArgs<IConfigurationScreenObject>> ScreenObjectLocationChanged;

        /// <summary>
        /// Occurs when the size of a screen object has changed.
        /// </summary>
        event EventHandler<ConfigurationItemEventArgs<IConfigurationScreenObject>> ScreenObjectSizeChanged;

        /// <summary>
        /// Occurs when the direction of a screen object has changed.
        /// </summary>
        event EventHandler<ConfigurationItemEventArgs<IConfigurationScreenObject>> ScreenObjectDirectionChanged;

        /// <summary>
        /// Occurs when a screen object has been added.
        /// </summary>
        event EventHandler<ConfigurationItemEventArgs<IConfigurationScreenObject>> ScreenObjectAdded;

        /// <summary>
        /// Occurs when a screen object has been deleted.
        /// </summary>
        event EventHandler<ItemIdEventArgs> ScreenObjectDeleted;

        /// <summary>
        /// Occurs when the navigation reference point layout must be recalculated.
        /// </summary>
        event EventHandler<ItemScreenAccessEventArgs> NavReferencePointLayoutRecalculate;

        /// <summary>
        /// Gets or sets the maximum number of items.
        /// </summary>
        int MaxItems { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the tool bar is shown.
        /// </summary>
        bool ShowToolBar { get; set; }

        /// <summary>
        /// Activates the addition of equipment of the specified type.
        /// </summary>
        /// <param name="equipmentType">The equipment type.</param>
        void ActivateAddEquipment(EquipmentType equipmentType);

        /// <summary>
        /// Adds an equipment object.
        /// </summary>
        /// <param name="equipment">The equipment.</param>
        void AddEquipmentObject(IConfigurationScreenObject equipment);

        /// <summary>
        /// Updates an equipment object.
        /// </summary>
        /// <param name="equipment">The equipment.</param>
        void UpdateEquipmentObject(IConfigurationScreenObject equipment);

        /// <summary>
        /// Deletes an equipment object.
        /// </summary>
        /// <param name="id">The identifier.</param>
        void DeleteEquipmentObject(int id);

        /// <summary>
        /// Changes the current equipment.
        /// </summary>
        /// <param name="id">The identifier.</param>
        void ChangeCurrentEquipment(int id);

        /// <summary>
        /// Gets or sets the display name of the vessel point.
        /// </summary>
        string VesselPointDisplayName { get; set; }
    }
}
