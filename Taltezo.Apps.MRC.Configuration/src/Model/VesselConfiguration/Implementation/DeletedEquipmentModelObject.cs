/*
 * Stands in for a removed equipment entry and keeps only the context name and Id copied from the
 * deleted object, so the entry can still be matched to its storage container. All other properties
 * return fixed neutral values, and their setters discard input. Save overwrites the matching
 * container with an Invalid-type entry at zero location, size and orientation. Load always fails.
 */
using System;
using Taltezo.CommonNG.VesselModels.Enums;
using Taltezo.CommonNG.VesselModels.Models;
using Taltezo.Infrastructure.Geometry;

namespace Taltezo.Apps.MRC.Configuration.Model.VesselConfiguration.Implementation
{
    public class DeletedEquipmentModelObject : IEquipmentModelObject
    {
        public DeletedEquipmentModelObject(IConfigurationModelObject deletedObject)
        {
            // deletedObject must be non-null, and only these two values are kept from it.
            ContextName = deletedObject.ContextName;
            Id = deletedObject.Id;
        }

        public float Direction { get { return 0.0f; } set { } }

        public EquipmentType EquipmentType { get { return EquipmentType.Invalid; } }

        public bool IsDisabled { get { return false; } }

        public int Id { get; }

        public string Name { get { return "Deleted"; } set { } }

        public PointF3D Location { get { return PointF3D.Empty; } set { } }

        public SizeF3D Size { get { return SizeF3D.Empty; } set { } }
        public BoxF Bounds { get { return new BoxF(PointF3D.Default, SizeF3D.Default); } }

        public string ContextName { get; set; }

        public bool Load(IStorageContainer container, IReferencePointTranslator translator)
        {
            return false;
        }

        public bool Save(IStorageContainer container, IReferencePointTranslator translator)
        {
            // Writes only when the container's identifier matches ContextName, ignoring case. The
            // SetString and SetFloat results are not checked, so a match always returns true.
            if (container != null && string.Equals(container.Identifier, ContextName, StringComparison.OrdinalIgnoreCase))
            {
                container.SetString("Name", "Equipment");
                container.SetString("Type", "Invalid");
                container.SetString("Location", "0.0000 0.0000 0.0000");
                container.SetString("Size", "0.0000 0.0000 0.0000");
                container.SetFloat("Orientation", 0.0f, "0.000");
                return true;
            }
            return false;
        }

        public string Description { get; set; }
    }
}
