using System;
using Taltezo.Apps.MRC.Configuration.View.EventArgument;
using Taltezo.CommonNG.VesselModels.Enums;
using Taltezo.CommonNG.VesselModels.Models;
using Taltezo.Infrastructure.Geometry;
using Taltezo.UI.WinForms.Drawing.Vessel;

namespace Taltezo.Apps.MRC.Configuration.View
{
    /// <summary>
    /// An interface for a vessel editor.
    /// </summary>
    public interface IVesselEditor : IViewEvents, IViewDelegates, IDisposable
    {
        /// <summary>
        /// Occurs when the vessel definition has changed.
        /// </summary>
        event EventHandler<VesselDefinitionEventArgs> VesselDefinitionChanged;

        /// <summary>
        /// Occurs when an equipment has changed.
        /// </summary>
        event EventHandler<VerifiableConfigurationItemEventArgs<IConfigurationViewObject>> EquipmentChanged;

        /// <summary>
        /// Occurs when an equipment has been added.
        /// </summary>
        event EventHandler<ConfigurationItemEventArgs<IConfigurationViewObject>> EquipmentAdded;

        /// <summary>
        /// Occurs when an equipment has been deleted.
        /// </summary>
        event EventHandler<ItemIdEventArgs> EquipmentDeleted;

        /// <summary>
        /// Occurs when an equipment is being validated.
        /// </summary>
        event EventHandler<ItemValidationEventArgs<IConfigurationViewObject>> EquipmentValidating;

        /// <summary>
        /// Occurs when the navigation reference point layout must be recalculated.
        /// </summary>
        event EventHandler<ItemScreenAccessEventArgs> NavReferencePointLayoutRecalculate;

        /// <summary>
        /// Occurs when the vessel shape has changed.
        /// </summary>
        event EventHandler<VesselShapeChangedEventArgs> VesselShapeChanged;

        /// <summary>
        /// Occurs when the vessel is being validated.
        /// </summary>
        event EventHandler<VesselValidationEventArgs> VesselValidating;

        /// <summary>
        /// Sets the selected equipment identifier.
        /// </summary>
        int SelectedEquipmentId { set; }

        /// <summary>
        /// Sets the navigation reference point.
        /// </summary>
        PointF3D NavReferencePoint { set; }

        /// <summary>
        /// Gets the vessel size override.
        /// </summary>
        IVesselSizeOverride VesselSizeOverride { get; }

        /// <summary>
        /// Adds an equipment object.
        /// </summary>
        void AddEquipmentObject(int id, string name, EquipmentType type, PointF3D location, SizeF3D size,
            float direction, string contextName, string description);

        /// <summary>
        /// Updates an equipment object.
        /// </summary>
        void UpdateEquipmentObject(PointF3D location, SizeF3D size, EquipmentType type, int id, string name,
            float direction, EulerAngles mountingAngle);

        /// <summary>
        /// Deletes an equipment object.
        /// </summary>
        /// <param name="id">The identifier.</param>
        void DeleteEquipmentObject(int id);

        /// <summary>
        /// Clears this instance.
        /// </summary>
        void Clear();

        /// <summary>
        /// Updates the vessel specification.
        /// </summary>
        void UpdateVesselSpecification(float loa, float beam, float depth, ref IVesselShapeSpecification vesselShape);

        /// <summary>
        /// Updates the reference point.
        /// </summary>
        void UpdateReferencePoint(PointF3D location, string name, RefPointOrientation orientation);

        /// <summary>
        /// Updates the navigation reference point.
        /// </summary>
        void UpdateNavigationReferencePoint(int id, string name, EquipmentType type, PointF3D location, SizeF3D size);
    }
}
