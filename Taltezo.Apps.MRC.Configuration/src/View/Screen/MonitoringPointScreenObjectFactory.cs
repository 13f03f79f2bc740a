/*
 * Builds the screen object for a monitoring point view object and sets its design mode flag.
 */
using System;
using Taltezo.Apps.MRC.Configuration.Model.MonitoringPoint;
using Taltezo.Apps.MRC.Configuration.View.MonitoringPoint;

namespace Taltezo.Apps.MRC.Configuration.View.Screen
{
    public static class MonitoringPointScreenObjectFactory
    {
        /// <summary>
        /// DesignMode is set through the initializer right after construction.
        /// </summary>
        public static IMonitoringPointScreenObject CreateMonitoringPoint(
            IMonitoringPointViewObject viewObject,
            bool designMode)
        {
            // Only the plain monitoring point is supported; any other type throws before an object is built.
            if (MonitoringPointType.MonitoringPoint != viewObject.MonitoringPointType)
            {
                // The message names the unsupported type.
                throw new ArgumentException(
                    "Type " + viewObject.MonitoringPointType.ToString() + " is not supported.");
            }

            return new MonitoringPointScreenObject(viewObject as MonitoringPointViewObject)
            {
                DesignMode = designMode
            };
        }
    }
}
