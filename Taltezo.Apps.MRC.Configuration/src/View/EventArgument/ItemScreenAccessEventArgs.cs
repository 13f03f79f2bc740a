/*
 * Bundles SystemConversionEventArgs with a vessel size and a reference point, all fixed at
 * construction.
 */
using System;
using Taltezo.Infrastructure.Geometry;

namespace Taltezo.Apps.MRC.Configuration.View.EventArgument
{
    public class ItemScreenAccessEventArgs : EventArgs
    {
        public ItemScreenAccessEventArgs(SystemConversionEventArgs args, SizeF3D vesselSize, ReferencePoint referencePoint)
        {
            ScreenArguments = args;
            VesselSize = vesselSize;
            ReferencePoint = referencePoint;
        }

        public SystemConversionEventArgs ScreenArguments { get; }
        public SizeF3D VesselSize { get; }
        public ReferencePoint ReferencePoint { get; }
    }
}
