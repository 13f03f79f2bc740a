using System;
using System.Drawing;
using System.Globalization;

namespace Taltezo.Infrastructure.Geometry
{
    public struct SizeF3D : IEquatable<SizeF3D>
    {
        public static readonly SizeF3D Empty = new SizeF3D(float.NaN, float.NaN, float.NaN);

        public static readonly SizeF3D Default = new SizeF3D(0f, 0f, 0f);

        public SizeF3D(float length, float width, float height)
        {
            Length = length;
            Width = width;
            Height = height;
        }

        public float Length { get; }

        public float Width { get; }

        public float Height { get; }

        public bool IsEmpty
        {
            get { return float.IsNaN(Length) && float.IsNaN(Width) && float.IsNaN(Height); }
        }

        public bool IsValid
        {
            get { return !float.IsNaN(Length) && !float.IsNaN(Width) && !float.IsNaN(Height); }
        }

        public SizeF XYPlane
        {
            get { return new SizeF(Length, Width); }
        }

        public SizeF XZPlane
        {
            get { return new SizeF(Length, Height); }
        }

        public static SizeF3D operator +(SizeF3D left, SizeF3D right)
        {
            return new SizeF3D(left.Length + right.Length, left.Width + right.Width, left.Height + right.Height);
        }

        public static bool operator ==(SizeF3D left, SizeF3D right)
        {
            return left.Equals(right);
        }

        public static bool operator !=(SizeF3D left, SizeF3D right)
        {
            return !left.Equals(right);
        }

        public bool Equals(SizeF3D other)
        {
            return Length.Equals(other.Length) && Width.Equals(other.Width) && Height.Equals(other.Height);
        }

        public override bool Equals(object obj)
        {
            return obj is SizeF3D && Equals((SizeF3D)obj);
        }

        public override int GetHashCode()
        {
            return Length.GetHashCode() ^ (Width.GetHashCode() << 7) ^ (Height.GetHashCode() << 14);
        }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "{{Length={0}, Width={1}, Height={2}}}", Length, Width, Height);
        }
    }
}
