using System;
using Taltezo.Infrastructure.Geometry;

namespace Taltezo.UI.WinForms.Drawing.Vessel
{
    /// <summary>
    /// An item of the vessel configuration as the editor sees it, in metres.
    /// </summary>
    public interface IConfigurationViewObject : ICloneable
    {
        int Id { get; }

        string Name { get; set; }

        PointF3D Location { get; set; }

        SizeF3D Size { get; set; }

        /// <summary>
        /// Heading in radians.
        /// </summary>
        float Direction { get; set; }

        EulerAngles Angle { get; set; }

        bool CanRelocate { get; }

        bool CanResize { get; }

        bool CanRotate { get; }

        bool CanDelete { get; }

        string ContextName { get; set; }

        string Description { get; set; }
    }
}
