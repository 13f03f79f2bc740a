/*
 * Keeps the vessel's monitoring points for editing. LoadMonitoringPoints records how many child
 * containers the source holds before the base class fills the point list. Lookups and deletions
 * then work on that list by id, and SaveMonitoringPoints writes every entry back, deleted ones
 * included. Deletion replaces an entry with a wrapper instead of removing it, so the save step
 * still visits that point's node.
 */
using System.Linq;
using Taltezo.Apps.MRC.Configuration.Model.MonitoringPoint;
using Taltezo.Apps.MRC.Configuration.Model.VesselConfiguration.Implementation;
using Taltezo.CommonNG.VesselModels.Models;
using Taltezo.UI.Core.AppInfo;

namespace Taltezo.Apps.MRC.Configuration.Windowed.Model
{
    public class MonitoringPointModel : BaseVesselModel, IMonitoringPointModel
    {
        public MonitoringPointModel(TaltezoProduct p) : base(p)
        {
        }

        public bool IsStatisticsDisabled => true;

        public int MaxMonitoringPoints { get; private set; }

        public override bool LoadMonitoringPoints(IStorageContainer container, IReferencePointTranslator translator)
        {
            // The limit is the count of all child containers, whatever their content; for example,
            // a container with 8 children allows 8 points.
            MaxMonitoringPoints = container.ChildContainers.Count();
            return base.LoadMonitoringPoints(container, translator);
        }

        public IConfigurationModelObject MonitoringPointById(int id)
        {
            // An unknown id returns null, because TryGetValue leaves the out value at its default.
            _monitoringPointList.TryGetValue(id, out IConfigurationModelObject mp);
            return mp;
        }

        public bool DeleteMonitoringPoint(int id)
        {
            if (!_monitoringPointList.TryGetValue(id, out IConfigurationModelObject mp))
                return false;
            // The entry keeps its key, wrapped so that the save step can tell it is deleted.
            _monitoringPointList[id] = new DeletedMonitoringPointModelObject(mp);
            return true;
        }

        public bool SaveMonitoringPoints(IStorageContainer container, IReferencePointTranslator translator)
        {
            bool ret = true;
            foreach (var mp in _monitoringPointList.Values)
            {
                var node = container.GetChildContainer(mp.ContextName, true);
                // Only entries not wrapped as deleted get Enable set to 1. Every entry is saved
                // even after a failure; the results are ANDed, so a single false makes the whole
                // call return false.
                if (!(mp is DeletedMonitoringPointModelObject))
                    node.SetInteger("Enable", 1);
                ret &= mp.Save(node, translator);
            }
            return ret;
        }
    }
}
