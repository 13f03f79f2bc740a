using System;
using System.Collections.Generic;
using System.Globalization;
using Taltezo.Apps.MRC.Configuration.Model.MonitoringPoint;
using Taltezo.Infrastructure.Geometry;

namespace Taltezo.Apps.MRC.Configuration.View.MonitoringPoint
{
    /// <summary>
    /// This class is used to create <see cref="IMonitoringPointViewObject"/> objects. It is a singleton class.
    /// </summary>
    /// <remarks>
    /// Object of different types may be created. The type is given by <see cref="Taltezo.Apps.MRC.Configuration.Model.MonitoringPoint.MonitoringPointType"/> enum. If type for which no object factory knows produce is given, an <see cref="System.ArgumentException"/> exception is thrown.
    /// </remarks>
    public class MonitoringPointViewObjectFactory
    {
        private static MonitoringPointViewObjectFactory _instance;
        private readonly SortedList<int, int> _idList = new SortedList<int, int>();

        /// <summary>
        /// Singleton pattern. This constructor prevents anyone from instantiating this class by using new MonitoringPointViewObjectFactory()
        /// </summary>
        protected MonitoringPointViewObjectFactory()
        {
        }

        /// <summary>
        /// Singleton pattern. Returns a static instance of this class.
        /// </summary>
        public static MonitoringPointViewObjectFactory Instance
        {
            get { return _instance ?? (_instance = new MonitoringPointViewObjectFactory()); }
        }

        /// <summary>
        /// Creates a <see cref="IMonitoringPointViewObject"/> with given type.
        /// </summary>
        /// <param name="type">The type of <see cref="IMonitoringPointViewObject"/> to be created.</param>
        /// <exception cref="System.ArgumentException">If the type is not recognized/known.</exception>
        /// <returns>A newly created view object.</returns>
        public IMonitoringPointViewObject CreateMonitoringPoint(MonitoringPointType type)
        {
            int id;
            string name = CreateUniqueName(out id);

            return CreateMonitoringPoint(type, id, name);
        }

        public IMonitoringPointViewObject CreateTemporaryMonitoringPoint(MonitoringPointType type)
        {
            // Every temporary point shares int.MinValue as its id. Numbering starts at 1, so this
            // id never blocks a generated number.
            return CreateMonitoringPoint(type, int.MinValue, "TemporaryMonitoringPoint");
        }

        private IMonitoringPointViewObject CreateMonitoringPoint(MonitoringPointType type, int id, string name)
        {
            // SortedList.Add throws on a duplicate key, so the id is added only when absent.
            if (!_idList.ContainsKey(id))
            {
                _idList.Add(id, id);
            }

            if (type == MonitoringPointType.MonitoringPoint)
            {
                return new MonitoringPointViewObject(id, name);
            }

            // By this point the id has already been registered.
            throw new ArgumentException("Type " + type + " is not supported.");
        }

        /// <summary>
        /// This only finds a number and does not reserve it. The number is reserved when the point
        /// is created, so two calls made in a row return the same id.
        /// </summary>
        private string CreateUniqueName(out int id)
        {
            // This takes the lowest free number from 1 upward. For example, with ids {1, 2, 4} in
            // use, it returns 3 and "MP3".
            id = 1;
            while (_idList.ContainsKey(id))
            {
                id++;
            }

            // The invariant culture keeps the name's digits the same under any locale.
            return "MP" + id.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Creates a <see cref="IMonitoringPointViewObject"/> with given type, id, name, location and size.
        /// </summary>
        /// <param name="type">The type of <see cref="IMonitoringPointViewObject"/> to be created.</param>
        /// <param name="id">An Id bigger than 0.</param>
        /// <param name="name">An arbitrary name given to the monitoring point.</param>
        /// <param name="location">The monitoring point's location in space.</param>
        /// <param name="size">The monitoring point's size.</param>
        /// <exception cref="System.ArgumentException">If the type is not recognized/known.</exception>
        /// <returns>A newly created view object.</returns>
        public IMonitoringPointViewObject CreateMonitoringPoint(MonitoringPointType type, int id, string name, PointF3D location, SizeF3D size)
        {
            // An id supplied by the caller is registered so that generated names skip it later. An
            // id already in the list is kept as it is, without an error.
            if (!_idList.ContainsKey(id))
            {
                _idList.Add(id, id);
            }

            if (type == MonitoringPointType.MonitoringPoint)
            {
                return new MonitoringPointViewObject(id, name, location, size);
            }

            throw new ArgumentException("Type " + type + " is not supported.");
        }

        public IMonitoringPointViewObject ConvertTemporaryToPermanent(IMonitoringPointViewObject tempMonitoringPoint)
        {
            int id;
            string name = CreateUniqueName(out id);

            // The new point keeps the temporary point's location and size but gets a fresh number
            // and name.
            return CreateMonitoringPoint(tempMonitoringPoint.MonitoringPointType, id, name, tempMonitoringPoint.Location, tempMonitoringPoint.Size);
        }

        public void FreeMonitoringPointId(int id)
        {
            // Freeing an unknown id does nothing.
            if (!_idList.ContainsKey(id)) return;
            _idList.Remove(id);
        }

        public void FreeAllMonitoringPointIds()
        {
            // After this, numbering starts again at MP1.
            _idList.Clear();
        }
    }
}
