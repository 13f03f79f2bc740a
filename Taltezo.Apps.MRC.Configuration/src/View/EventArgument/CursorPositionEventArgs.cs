/*
 * Reports a cursor position together with the reference point and vessel size it relates to.
 * ReferencePoint and VesselSize are fixed, but CursorPosition has a public setter, so any handler
 * can change the position that the raiser and later handlers see.
 */
using System;
using Taltezo.Infrastructure.Geometry;

namespace Taltezo.Apps.MRC.Configuration.View.EventArgument
{
    public class CursorPositionEventArgs : EventArgs
    {
        public CursorPositionEventArgs(PointF3D cursorPosition, ReferencePoint referencePoint, SizeF3D vesselSize)
        {
            CursorPosition = cursorPosition;
            ReferencePoint = referencePoint;
            VesselSize = vesselSize;
        }

        public PointF3D CursorPosition { get; set; }
        public ReferencePoint ReferencePoint { get;  }

        public SizeF3D VesselSize { get; }
    }
}
