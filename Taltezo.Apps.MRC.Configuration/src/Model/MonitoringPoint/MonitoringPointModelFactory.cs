namespace Taltezo.Apps.MRC.Configuration.Model.MonitoringPoint
{
    /// <summary>
    /// Creates the monitoring point model objects of the MRC configuration.
    /// </summary>
    public class MonitoringPointModelFactory
    {
        private static MonitoringPointModelFactory _instance;

        public static MonitoringPointModelFactory Instance
        {
            get { return _instance ?? (_instance = new MonitoringPointModelFactory()); }
        }

        public IMonitoringPointModelObject NewMonitoringPoint(string contextName)
        {
            return new MrcMonitoringPointModelObject(contextName);
        }
    }
}
