using System.Text.RegularExpressions;
using Taltezo.CommonNG.VesselModels.Enums;
using Taltezo.CommonNG.VesselModels.Models;
using Taltezo.Infrastructure.i18n;

namespace Taltezo.Apps.MRC.Configuration.Model.VesselConfiguration.Implementation
{
    /// <summary>
    /// Equipment stored in its own context: Type, Name and Direction beside the lever arm and size
    /// that the base model object keeps. Without an identification factory the id is the number
    /// that ends the context name, so "Equipment3" has id 3.
    /// </summary>
    public abstract class EquipmentModelObject : BaseModelObject, IEquipmentModelObject
    {
        protected EquipmentModelObject(string contextName, EquipmentType type, IdentificationFactory idFactory)
            : base(contextName)
        {
            EquipmentType = type;
            Id = idFactory?.NextIdentifier(type) ?? int.Parse("0" + Regex.Match(contextName, @"\d*$").Value, ENFormat.FrameworkCulture);
            CanChangeSize = true;
            CanChangeDirection = true;
        }

        public EquipmentType EquipmentType { get; private set; }

        public float Direction { get; set; }

        public bool IsDisabled { get; protected set; }

        public bool CanChangeSize { get; protected set; }

        public bool CanChangeDisabled { get; protected set; }

        public bool CanChangeDirection { get; protected set; }

        public override bool Load(IStorageContainer container, IReferencePointTranslator translator)
        {
            if (!base.Load(container, translator))
            {
                return false;
            }
            Name = container.GetString("Name", EquipmentType.ToString(), out _);
            Direction = container.GetFloat("Direction", 0f, out _);
            return true;
        }

        public override bool Save(IStorageContainer container, IReferencePointTranslator translator = null)
        {
            return base.Save(container, translator)
                && container.SetString("Type", EquipmentType.ToString())
                && container.SetString("Name", Name)
                && container.SetString("Direction", Direction.ToString("0.0", ENFormat.FrameworkCulture));
        }
    }
}
