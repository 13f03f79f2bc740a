/*
 * Bit flags naming vessel values to validate; combine them with OR, for example Loa | NrpX = 9.
 */
using System;

namespace Taltezo.Apps.MRC.Configuration.View.EventArgument
{
    /// <summary>
    /// An enumeration of validated vessel values.
    /// </summary>
    [Flags]
    public enum VesselValidationType
    {
        /// <summary>
        /// No bits set, meaning no value is selected.
        /// </summary>
        None = 0,
        Loa = 1,
        Beam = 2,
        Height = 4,
        NrpX = 8,
        NrpY = 16,
        NrpZ = 32,
        SurveyOriginX = 64,
        SurveyOriginY = 128,
        SurveyOriginZ = 256,
        Draught = 512
    }
}
