/*
 * Contract for a named model object with an id, location, size, bounds and context name. It loads
 * from and saves to an IStorageContainer, passing positions through an IReferencePointTranslator.
 */
using Taltezo.Infrastructure.Geometry;

namespace Taltezo.CommonNG.VesselModels.Models
{
    public interface IConfigurationModelObject
    {
        int Id { get; }

        string Name { get; set; }

        string Description { get; }

        PointF3D Location { get; set; }

        SizeF3D Size { get; set; }

        BoxF Bounds { get; }

        string ContextName { get; }

        bool Load(IStorageContainer container, IReferencePointTranslator translator);

        bool Save(IStorageContainer container, IReferencePointTranslator translator);
    }
}
