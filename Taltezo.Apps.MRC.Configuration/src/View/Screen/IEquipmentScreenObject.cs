using System;
using Taltezo.CommonNG.VesselModels.Enums;
using Taltezo.UI.WinForms.Drawing.Vessel;

namespace Taltezo.Apps.MRC.Configuration.View.Screen
{
    /// <summary>
    /// Interface for an equipment screen object.
    /// </summary>
    /// <seealso cref="Taltezo.UI.WinForms.Drawing.Vessel.IConfigurationScreenObject" />
    /// <seealso cref="System.IDisposable" />
    public interface IEquipmentScreenObject : IConfigurationScreenObject, IDisposable
    {
        /// <summary>
        /// Gets the type of the equipment.
        /// </summary>
        EquipmentType EquipmentType { get; }
    }
}
