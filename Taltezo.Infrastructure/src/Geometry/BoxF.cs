/*
 * Immutable box given by a 3D location and a size. It offers value equality, translation by an
 * offset and projection onto the XY and XZ planes as rectangles.
 */
using System;
using System.Drawing;

namespace Taltezo.Infrastructure.Geometry
{
    public struct BoxF : IEquatable<BoxF>
    {
        public static readonly BoxF Empty = new BoxF(PointF3D.Empty, SizeF3D.Empty);

        public BoxF(PointF3D location, SizeF3D size)
        {
            Location = location;
            Size = size;
        }

        public BoxF(float x, float y, float z, float length, float width, float height)
            : this(new PointF3D(x, y, z), new SizeF3D(length, width, height))
        {
        }

        public BoxF(BoxF source)
            : this(source.Location, source.Size)
        {
        }

        public PointF3D Location { get; }

        public SizeF3D Size { get; }

        public bool IsEmpty
        {
            // Both parts must be empty; a box at the empty location with a nonzero size is not
            // empty.
            get { return Location.IsEmpty && Size.IsEmpty; }
        }

        public RectangleF XYPlane
        {
            // Builds the rectangle from the XY projections of the location and the size; XZPlane
            // does the same for XZ.
            get { return new RectangleF(Location.XYPlane, Size.XYPlane); }
        }

        public RectangleF XZPlane
        {
            get { return new RectangleF(Location.XZPlane, Size.XZPlane); }
        }

        public static BoxF operator +(BoxF box, PointF3D offset)
        {
            // Moves the box by the offset and keeps its size.
            return new BoxF(box.Location + offset, box.Size);
        }

        public bool Equals(BoxF other)
        {
            return Location.Equals(other.Location) && Size.Equals(other.Size);
        }

        public override bool Equals(object obj)
        {
            return obj is BoxF && Equals((BoxF)obj);
        }

        public override int GetHashCode()
        {
            // XOR of the two part hashes keeps equal boxes at equal hashes, as Equals requires.
            return Location.GetHashCode() ^ Size.GetHashCode();
        }
    }
}
