/*
 * Event data for VesselShapeOpacityChanged; it carries no members.
 */
using System;

namespace Taltezo.CommonNG.VesselModels.Models
{
    public class VesselShapeOpacityChangedEventArgs : EventArgs
    {
    }
}
