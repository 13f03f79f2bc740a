using Taltezo.Infrastructure.Geometry;

namespace Taltezo.CommonNG.VesselModels.Models
{
    /// <summary>
    /// Base for model objects stored in the container named by ContextName. Bounds is the box at
    /// Location with the object's Size.
    /// </summary>
    public abstract class CommonBaseModelObject : IConfigurationModelObject
    {
        protected CommonBaseModelObject(string contextName)
        {
            ContextName = contextName;
        }

        public int Id { get; protected set; }

        public string Name { get; set; }

        public string Description { get; set; }

        public string ContextName { get; private set; }

        public virtual PointF3D Location { get; set; }

        protected SizeF3D _size;

        public virtual SizeF3D Size
        {
            get { return _size; }
            set { _size = value; }
        }

        public BoxF Bounds
        {
            get { return new BoxF(Location, Size); }
        }

        public abstract bool Load(IStorageContainer container, IReferencePointTranslator translator);

        public abstract bool Save(IStorageContainer container, IReferencePointTranslator translator);
    }
}
