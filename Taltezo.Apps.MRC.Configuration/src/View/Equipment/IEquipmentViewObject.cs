using System;
using Taltezo.CommonNG.VesselModels.Enums;
using Taltezo.UI.WinForms.Drawing.Vessel;

namespace Taltezo.Apps.MRC.Configuration.View.Equipment
{
    /// <summary>
    /// Interface for an equipment view object.
    /// </summary>
    /// <seealso cref="Taltezo.UI.WinForms.Drawing.Vessel.IConfigurationViewObject" />
    /// <seealso cref="System.ICloneable" />
    public interface IEquipmentViewObject : IConfigurationViewObject, ICloneable
    {
        /// <summary>
        /// Gets the type of the equipment.
        /// </summary>
        EquipmentType EquipmentType { get; }

        /// <summary>
        /// Updates this instance with the specified source.
        /// </summary>
        /// <param name="source">The source.</param>
        void Update(IEquipmentViewObject source);
    }
}
