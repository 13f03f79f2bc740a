using System;
using System.Drawing;
using System.Globalization;

namespace Taltezo.Infrastructure.Geometry
{
    public struct PointF3D : IEquatable<PointF3D>
    {
        public static readonly PointF3D Empty = new PointF3D(float.NaN, float.NaN, float.NaN);

        public static readonly PointF3D Default = new PointF3D(0f, 0f, 0f);

        public PointF3D(float x, float y, float z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public PointF3D(PointF3D source)
            : this(source.X, source.Y, source.Z)
        {
        }

        public float X { get; }

        public float Y { get; }

        public float Z { get; }

        public bool IsEmpty
        {
            get { return float.IsNaN(X) && float.IsNaN(Y) && float.IsNaN(Z); }
        }

        public bool IsValid
        {
            get { return !float.IsNaN(X) && !float.IsNaN(Y) && !float.IsNaN(Z); }
        }

        public PointF XYPlane
        {
            get { return new PointF(X, Y); }
        }

        public PointF XZPlane
        {
            get { return new PointF(X, Z); }
        }

        public static PointF3D operator +(PointF3D left, PointF3D right)
        {
            return new PointF3D(left.X + right.X, left.Y + right.Y, left.Z + right.Z);
        }

        public static PointF3D operator -(PointF3D left, PointF3D right)
        {
            return new PointF3D(left.X - right.X, left.Y - right.Y, left.Z - right.Z);
        }

        public static bool operator ==(PointF3D left, PointF3D right)
        {
            return left.Equals(right);
        }

        public static bool operator !=(PointF3D left, PointF3D right)
        {
            return !left.Equals(right);
        }

        public bool Equals(PointF3D other)
        {
            return X.Equals(other.X) && Y.Equals(other.Y) && Z.Equals(other.Z);
        }

        public override bool Equals(object obj)
        {
            return obj is PointF3D && Equals((PointF3D)obj);
        }

        public override int GetHashCode()
        {
            return X.GetHashCode() ^ (Y.GetHashCode() << 7) ^ (Z.GetHashCode() << 14);
        }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "{{X={0}, Y={1}, Z={2}}}", X, Y, Z);
        }
    }
}
