/*
 * Event data that carries a chosen SymbolShape, whether a custom vessel model is used, and a
 * ReportError flag. A handler returns its outcome in Result, which starts false.
 */
using SolteTor.Ui.Drawing;
using System;

namespace Taltezo.Apps.MRC.Configuration.Windowed.View.EventArgument
{
    public class VesselShapeTypeChangedEventArgs : EventArgs
    {
        /// <summary>
        /// The two-argument constructor sets ReportError to true, so error reporting stays on
        /// unless the three-argument form turns it off.
        /// </summary>
        public VesselShapeTypeChangedEventArgs(SymbolShape vesselShapeType, bool useCustomVesselModel)
        {
            VesselShapeType = vesselShapeType;
            UseCustomVesselModel = useCustomVesselModel;
            ReportError = true;
        }

        public VesselShapeTypeChangedEventArgs(SymbolShape vesselShapeType, bool useCustomVesselModel, bool reportError)
        {
            VesselShapeType = vesselShapeType;
            UseCustomVesselModel = useCustomVesselModel;
            ReportError = reportError;
        }

        public SymbolShape VesselShapeType { get; }
        public bool UseCustomVesselModel { get; }
        public bool ReportError { get; }
        public bool Result { get; set; }
    }
}
