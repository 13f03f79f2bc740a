/*
 * Manages the port lines shown on the communication page. Each interface entry becomes an
 * MrcSensorProperties, and monitoring point names come from an external container. Save writes
 * each entry in OutList to the child container named after its interface. Analog lines are
 * validated by their own port setup, and the type and interface choices offered are limited to
 * what the lines already are.
 */
using System.Collections.Generic;
using System.Linq;
using Taltezo.Apps.MRC.Configuration.Windowed.Model.DataEntity;
using Taltezo.Apps.MRC.Configuration.Windowed.Model.Submodel.DataEntity;
using Taltezo.Apps.MRC.MRCLibrary.Network;
using Taltezo.CommonNG.VesselModels.Models;
using Taltezo.UI.Core.AppInfo;

namespace Taltezo.Apps.MRC.Configuration.Windowed.Model.Submodel.Implementation
{
    /// <summary>
    /// The unit's port lines: every child of the interfaces container holds one "PortSetup" line.
    /// </summary>
    public class MrcCommunicationModel : CommunicationModel
    {
        private const string MonitoringPointsKey = "MonitoringPointsGeometry";

        public MrcCommunicationModel(TaltezoProduct p)
        {
            Product = p;
        }

        /// <summary>
        /// SetDirection is called only on serial setups; for any other setup the cast yields null
        /// and nothing happens.
        /// </summary>
        public override void CheckDirection(ISharedProperties properties)
        {
            (properties.PortSetup.Value as MrcSerialPortSetup)?.SetDirection();
        }

        protected override ISharedProperties BuildPropertyEntity(string group, string identifier)
        {
            // Only a null or empty identifier yields an MrcSensorProperties; any other identifier
            // yields null.
            return string.IsNullOrEmpty(identifier) ? new MrcSensorProperties() : null;
        }

        protected override void InitializeMonitoringPoints(IStorageContainer parent, IDictionary<string, IStorageContainer> externals)
        {
            // The collection is cleared first, so a missing externals map or a missing geometry
            // container leaves it empty rather than stale.
            MonitoringPointCollection.Clear();
            if (externals == null || !externals.TryGetValue(MonitoringPointsKey, out var monitoringPoints))
            {
                return;
            }

            // Children marked for deletion are skipped. Names are keyed by identifier, so a
            // repeated identifier keeps the last name.
            foreach (var mp in monitoringPoints.ChildContainers.Where(c => !c.MarkedForDeletion))
            {
                MonitoringPointCollection[mp.Identifier] = mp.GetString("Name");
            }
        }

        public override bool Save(IStorageContainer storageContainer, IDictionary<string, IStorageContainer> externals)
        {
            bool result = true;
            foreach (var properties in OutList)
            {
                // Lines whose child container is not found are skipped without affecting the
                // result. Each found line is saved and its result ANDed in.
                var container = storageContainer.GetChildContainer(properties.InterfaceName);
                if (container != null)
                {
                    result &= properties.Save(container, externals);
                }
            }
            return result;
        }

        public override bool ValidateInterface(ISharedProperties properties, out string message)
        {
            // Non-analog lines use the base validation. For analog lines the cast expects an
            // MrcSensorProperties, and HasErrors is set from its own port setup check.
            if (!(properties.PortSetup.Value is MrcAnalogPortSetup))
            {
                return base.ValidateInterface(properties, out message);
            }

            properties.HasErrors = !((MrcSensorProperties)properties).ValidatePortSetup(out message);
            return !properties.HasErrors;
        }

        public override ICollection<string> ConstructInterfaceList(InterfaceType type, ISharedProperties properties)
        {
            // Offers only the interface names of lines that already have the requested type.
            return OutList.Where(p => p.IOType == type).Select(p => p.InterfaceName).ToList();
        }

        public override IDictionary<InterfaceType, string> ConstructAvailableIOTypes(ISharedProperties properties)
        {
            // The only type offered is the line's current one, with its enum name as the text; for
            // example, Serial maps to "Serial".
            return new Dictionary<InterfaceType, string> { { properties.IOType, properties.IOType.ToString() } };
        }
    }
}
