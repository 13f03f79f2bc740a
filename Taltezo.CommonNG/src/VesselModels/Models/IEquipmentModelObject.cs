/*
 * Model object for a piece of equipment, adding its type, a direction value and a disabled flag.
 */
using Taltezo.CommonNG.VesselModels.Enums;

namespace Taltezo.CommonNG.VesselModels.Models
{
    public interface IEquipmentModelObject : IConfigurationModelObject
    {
        EquipmentType EquipmentType { get; }

        float Direction { get; set; }

        bool IsDisabled { get; }

        /// <summary>
        /// Hides the base Save so that the translator can be left out; it defaults to null.
        /// </summary>
        new bool Save(IStorageContainer container, IReferencePointTranslator translator = null);
    }
}
