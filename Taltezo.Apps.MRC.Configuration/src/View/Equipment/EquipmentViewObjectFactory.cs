using System.Collections.Generic;
using System.Globalization;
using Taltezo.CommonNG.VesselModels.Enums;
using Taltezo.Infrastructure.Geometry;


namespace Taltezo.Apps.MRC.Configuration.View.Equipment
{
    /// <summary>
    /// Used to obtain equipment objects from predefined glass models
    /// which contain dimensions of different vessel equipments.
    /// </summary>
    public class EquipmentViewObjectFactory
    {
        #region [Constructor and Static Class Members]
        /// <summary>
        /// Holds singleton instance.
        /// </summary>
        private static EquipmentViewObjectFactory _instance;

        /// <summary>
        /// List holding used id,s.
        /// </summary>
        private readonly SortedList<int, int> _idList = new SortedList<int, int>();

        /// <summary>
        /// Constructor is protected to enforce single instance via Singleton pattern.
        /// </summary>
        protected EquipmentViewObjectFactory()
        {
        }

        /// <summary>
        /// Accesses the EquipmentViewObjectFactory singleton.
        /// </summary>
        public static EquipmentViewObjectFactory Instance
        {
            // Created on first access. Every caller shares this one instance and therefore one
            // _idList.
            get { return _instance ?? (_instance = new EquipmentViewObjectFactory()); }
        }
        #endregion [Constructor and Static Class Members]

        #region [Public methods]

        /// <summary>
        /// Creates equipment view object based on the passed in type and location properties.
        /// </summary>
        /// <param name="type">Defines the type of the object to create.</param>
        /// <param name="location">Defines the location for the graphics object.</param>        
        public IEquipmentViewObject CreateEquipment(EquipmentType type, PointF3D location)
        {
            int id;
            // The id is only reserved inside the CreateEquipment call below, so nothing may create
            // equipment between these two calls.
            var name = CreateUniqueName(type, out id);
            return CreateEquipment(id, name, type, location);
        }

        /// <summary>
        /// Creates a temporary equipment view object.
        /// Id of the temporary view object is int.MinValue.
        /// </summary>
        /// <param name="type">Defines the type of the object to create.</param>
        /// <param name="location">Defines the location for the graphics object.</param> 
        public IEquipmentViewObject CreateTemporaryEquipment(EquipmentType type, PointF3D location)
        {
            // The four-argument overload still records this id in _idList. CreateUniqueName only
            // searches from 1 upward, so int.MinValue never takes the place of a generated id.
            const int temporaryId = int.MinValue;
            return CreateEquipment(temporaryId, "Temporary", type, location);
        }

        /// <summary>
        /// Converts the passed in temporary equipment.
        /// </summary>
        /// <param name="tempEquipment">Temporary equipment object.</param>
        /// <returns>A permanent equipment view object.</returns>
        public IEquipmentViewObject ConvertTemporaryToPermanent(IEquipmentViewObject tempEquipment)
        {
            int id;
            // A fresh id and name are taken rather than reusing the temporary ones. Type,
            // location, size and direction are copied into a new object, and the temporary object
            // is left unchanged.
            var name = CreateUniqueName(tempEquipment.EquipmentType, out id);
            // This public overload passes isTemporary false, so the new id is reserved here.
            return CreateEquipment(tempEquipment.EquipmentType, id, name, tempEquipment.Location, tempEquipment.Size,
                                   tempEquipment.Direction);
        }

        /// <summary>
        /// Frees (unreserver) the passed in equipment id.
        /// </summary>
        /// <param name="id"></param>
        public void FreeEquipmentId(int id)
        {
            // Freeing an id that is not reserved does nothing. A freed id is reused by the next
            // unique name if it is the lowest gap: freeing 2 from {1, 2, 3} makes the next name
            // end in 2.
            if (_idList.ContainsKey(id))
            {
                _idList.Remove(id);
            }
        }

        public void FreeAllEquipmentIds()
        {
            // After this, numbering restarts at 1 even for objects that already exist with those
            // ids.
            _idList.Clear();
        }

        /// <summary>
        /// Creates a geometric object of the specified type and location.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <param name="name">The name.</param>
        /// <param name="type">Defines the type of the object to create.</param>
        /// <param name="location">Defines the location for the graphics object.</param>
        /// <returns>A geometric object.</returns>
        private IEquipmentViewObject CreateEquipment(int id, string name, EquipmentType type, PointF3D location)
        {
            // _idList is used as a set with key equal to value. The check is needed because
            // SortedList.Add throws ArgumentException on a duplicate key, which happens when an id
            // is created again.
            if (!_idList.ContainsKey(id))
                _idList.Add(id, id);

            // A type not listed in the switch leaves this null, so callers receive null.
            IEquipmentViewObject equipment = null;
            // These constructors take no size or direction, so each class applies its own
            // defaults.
            switch (type)
            {
                case EquipmentType.Crane:
                    equipment = new Crane(location, id, name);
                    break;
                case EquipmentType.CenterOfGravity:
                    equipment = new CgViewObject(location, id, name);
                    break;
                case EquipmentType.MoonPool:
                    equipment = new MoonPool(location, id, name);
                    break;
                case EquipmentType.Helideck:
                    equipment = new Helideck(location, id, name);
                    break;
                case EquipmentType.Aframe:
                    equipment = new Aframe(location, id, name);
                    break;
                case EquipmentType.MRU:
                    equipment = new MRUViewObject(location, id, name);
                    break;
                case EquipmentType.Seapath:
                    equipment = new SeapathViewObject(location, id, name);
                    break;
                case EquipmentType.NavigationReferencePoint:
                    equipment = new NavigationReferenceViewObject(location, id, name);
                    break;
                case EquipmentType.GnssAntenna:
                    equipment = new GnssAntennaViewObject(location, id, name);
                    break;
                case EquipmentType.DgnssAntenna:
                    equipment = new DgnssAntennaViewObject(location, id, name);
                    break;
                case EquipmentType.Torch:
                    equipment = new TorchViewObject(location, id, name);
                    break;
                case EquipmentType.HiPapTransducer:
                    equipment = new HiPapTransducerViewObject(location, id, name);
                    break;
                case EquipmentType.Interrogator:
                    equipment = new InterrogatorViewObject(location, id, name);
                    break;
                case EquipmentType.NMEAString:
                    equipment = new NmeaViewObject(location, id, name);
                    break;
                case EquipmentType.Proprietary:
                    equipment = new ProprietaryViewObject(location, id, name);
                    break;
            }
            return equipment;
        }

        /// <summary>
        /// Creates a geometric object of the specified type and location.
        /// </summary>
        /// <param name="type">Defines the type of the object to create.</param>
        /// <param name="id">The id.</param>
        /// <param name="name">The name.</param>
        /// <param name="location">Defines the location for the graphics object.</param>
        /// <param name="size">The dimensions.</param>
        /// <param name="direction">The direction.</param>
        /// <returns></returns>
        public IEquipmentViewObject CreateEquipment(EquipmentType type, int id, string name, PointF3D location, SizeF3D size, float direction)
        {
            return CreateEquipment(type, id, name, location, size, direction, false);
        }

        /// <summary>
        /// Creates a temporary equipment that does not occupy any Ids.
        /// </summary>
        /// <param name="type">Defines the type of the object to create.</param>
        /// <param name="id">The id.</param>
        /// <param name="name">The name.</param>
        /// <param name="location">Defines the location for the graphics object.</param>
        /// <param name="size">The dimensions.</param>
        /// <param name="direction">The direction.</param>
        /// <returns></returns>
        public IEquipmentViewObject CreateTemporaryEquipment(EquipmentType type, int id, string name, PointF3D location, SizeF3D size, float direction)
        {
            return CreateEquipment(type, id, name, location, size, direction, true);
        }

        /// <summary>
        /// Creates a geometric object of the specified type and location.
        /// </summary>
        /// <param name="type">Defines the type of the object to create.</param>
        /// <param name="id">The id.</param>
        /// <param name="name">The name.</param>
        /// <param name="location">Defines the location for the graphics object.</param>
        /// <param name="size">The dimensions.</param>
        /// <param name="direction">The direction.</param>
        /// <param name="isTemporary">Indicate whether object is temporary or not.</param>
        /// <returns></returns>
        private IEquipmentViewObject CreateEquipment(EquipmentType type, int id, string name, PointF3D location, SizeF3D size, float direction, bool isTemporary)
        {
            IEquipmentViewObject equipmentViewObject = null;
            // Temporary objects skip reservation, so the caller-supplied id may equal one already
            // in use and is not blocked for later names.
            if (!isTemporary && !_idList.ContainsKey(id))
                _idList.Add(id, id);

            // Gravity and NavigationReference ignore size and direction here. MoonPool, Aframe,
            // Gnss, Dgnss, HiPapTransducer, Nmea and Proprietary ignore direction.
            switch (type)
            {
                case EquipmentType.Crane:
                    equipmentViewObject = new Crane(location, size, direction, id, name);
                    break;
                case EquipmentType.CenterOfGravity:
                    equipmentViewObject = new CgViewObject(location, id, name);
                    break;
                case EquipmentType.MoonPool:
                    equipmentViewObject = new MoonPool(location, size, id, name);
                    break;
                case EquipmentType.Helideck:
                    equipmentViewObject = new Helideck(location, size, direction, id, name);
                    break;
                case EquipmentType.Aframe:
                    equipmentViewObject = new Aframe(location, size, id, name);
                    break;
                case EquipmentType.MRU:
                    equipmentViewObject = new MRUViewObject(location, size, id, name, direction);
                    break;
                case EquipmentType.Seapath:
                    equipmentViewObject = new SeapathViewObject(location, size, id, name, direction);
                    break;
                case EquipmentType.NavigationReferencePoint:
                    equipmentViewObject = new NavigationReferenceViewObject(location, id, name);
                    break;
                case EquipmentType.GnssAntenna:
                    equipmentViewObject = new GnssAntennaViewObject(location, size, id, name);
                    break;
                case EquipmentType.DgnssAntenna:
                    equipmentViewObject = new DgnssAntennaViewObject(location, size, id, name);
                    break;
                case EquipmentType.Torch:
                    equipmentViewObject = new TorchViewObject(location, size, direction, id, name);
                    break;
                case EquipmentType.HiPapTransducer:
                    equipmentViewObject = new HiPapTransducerViewObject(location, size, id, name);
                    break;
                case EquipmentType.Interrogator:
                    equipmentViewObject = new InterrogatorViewObject(location, size, direction, id, name);
                    break;
                case EquipmentType.NMEAString:
                    equipmentViewObject = new NmeaViewObject(location, size, id, name);
                    break;
                case EquipmentType.Proprietary:
                    equipmentViewObject = new ProprietaryViewObject(location, size, id, name);
                    break;
            }
            return equipmentViewObject;
        }

        /// <summary>
        /// Creates a unique name.
        /// </summary>
        /// <param name="type">Defines the type of the object to create.</param>
        /// <param name="id">The id.</param>
        private string CreateUniqueName(EquipmentType type, out int id)
        {
            // Ids are searched from 1 upward, so the smallest free positive id is chosen. With ids
            // {1, 2, 4} reserved the result is 3. This method does not reserve the id; the
            // CreateEquipment call that receives it does.
            id = 1;
            while (_idList.ContainsKey(id))
            {
                id++;
            }
            // Concatenating the enum gives its member name, so MoonPool with id 3 becomes
            // "MoonPool3". The invariant culture keeps the digits the same on every machine
            // locale.
            return type + id.ToString(CultureInfo.InvariantCulture);
        }
        #endregion [Public methods]
    }
}
