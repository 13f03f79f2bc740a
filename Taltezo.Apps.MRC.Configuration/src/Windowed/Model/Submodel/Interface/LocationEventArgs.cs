/*
 * Event payload that pairs a name with a 3D point; both are set once in the constructor, exposed
 * read-only, and not checked for null.
 */
using Taltezo.Apps.MRC.Configuration.Windowed.Model.Submodel.Interface;
using Taltezo.Infrastructure.Geometry;

namespace Taltezo.Apps.MRC.Configuration.Windowed.Model.Submodel.Interface
{
    using System;

    public class LocationEventArgs : EventArgs
    {
        public LocationEventArgs(string name, PointF3D location)
        {
            this.Name = name;
            this.Location = location;
        }

        public PointF3D Location { get; }

        public string Name { get; }
    }
}
