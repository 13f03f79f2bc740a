using Taltezo.CommonNG.VesselModels.Models;
using Taltezo.Infrastructure.Geometry;

namespace Taltezo.Apps.MRC.Configuration.Model.MonitoringPoint
{
    // This is the class for handling Monitoring point in MRC configuratino. This is a separate model objest
    // since it uses its own location string format.
    public class MrcMonitoringPointModelObject : MonitoringPointModelObject
    {
        public MrcMonitoringPointModelObject(string contextName)
            : base(contextName) 
        {
            
        }

        /// <summary>
        /// Three space-separated values with three decimals each, e.g. "1.500 -2.000 0.250".
        /// </summary>
        protected override string LocationStringFormat
        {
            get
            {
                return "{0:0.000} {1:0.000} {2:0.000}";
            }
        }
    }
}
