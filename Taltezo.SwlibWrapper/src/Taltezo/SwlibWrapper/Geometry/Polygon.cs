using System;
using System.Collections.Generic;
using System.Drawing;

namespace Taltezo.SwlibWrapper.Geometry
{
    /// <summary>
    /// A polygon: the handle of its native element and its corner points.
    /// </summary>
    public class Polygon
    {
        public Polygon(IntPtr handle)
        {
            Handle = handle;
        }

        public IntPtr Handle { get; }

        public IList<PointF> Points { get; } = new List<PointF>();
    }
}
