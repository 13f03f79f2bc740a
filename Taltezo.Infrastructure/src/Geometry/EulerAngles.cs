using System;
using System.Globalization;
using System.Linq;
using Taltezo.Infrastructure.Calculations;
using Taltezo.Infrastructure.i18n;

namespace Taltezo.Infrastructure.Geometry
{
    public class EulerAngles
    {
        public static readonly EulerAngles Zero = new EulerAngles();

        public static readonly EulerAngles Empty = new EulerAngles(double.NaN, double.NaN, double.NaN);

        public EulerAngles()
            : this(0.0, 0.0, 0.0)
        {
        }

        public EulerAngles(double roll, double pitch, double yaw)
        {
            Roll = roll;
            Pitch = pitch;
            Yaw = yaw;
        }

        public double Roll { get; }

        public double Pitch { get; }

        public double Yaw { get; }

        public static bool IsValid(EulerAngles angles)
        {
            return angles != null && !double.IsNaN(angles.Roll) && !double.IsNaN(angles.Pitch) && !double.IsNaN(angles.Yaw);
        }

        public static EulerAngles Parse(string text)
        {
            var bracket = text.LastIndexOf('[');
            var unit = bracket < 0 ? "rad" : text.Substring(bracket + 1).TrimEnd(']', ' ').ToLowerInvariant();
            var parts = (bracket < 0 ? text : text.Remove(bracket))
                .Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(p => double.Parse(p, NumberStyles.Float, ENFormat.FrameworkCulture))
                .Concat(new[] { double.NaN, double.NaN, double.NaN }).Take(3).ToArray();
            if (unit != "deg" && unit != "rad")
                throw new FormatException("Not roll, pitch and yaw in [deg] or [rad]: " + text);
            return unit == "deg"
                ? new EulerAngles(StxMath.DegToRad(parts[0]), StxMath.DegToRad(parts[1]), StxMath.DegToRad(parts[2]))
                : new EulerAngles(parts[0], parts[1], parts[2]);
        }

        public bool Equals(EulerAngles other, double toleranceRad)
        {
            return other != null && Math.Abs(Roll - other.Roll) <= toleranceRad && Math.Abs(Pitch - other.Pitch) <= toleranceRad
                   && Math.Abs(Yaw - other.Yaw) <= toleranceRad;
        }

        public override bool Equals(object obj)
        {
            var other = obj as EulerAngles;
            return other != null && Roll.Equals(other.Roll) && Pitch.Equals(other.Pitch) && Yaw.Equals(other.Yaw);
        }

        public override int GetHashCode()
        {
            return Roll.GetHashCode() ^ (Pitch.GetHashCode() << 7) ^ (Yaw.GetHashCode() << 14);
        }

        public string ToString(AngleUnit unit)
        {
            return ToString("0.######", unit);
        }

        public string ToString(string format, AngleUnit unit)
        {
            Func<double, string> text = unit == AngleUnit.Degrees
                ? (Func<double, string>)(a => ENFormat.DoubleToString(StxMath.RadToDeg(a), format))
                : a => ENFormat.DoubleToString(a, format);
            return string.Format("{0} {1} {2} [{3}]", text(Roll), text(Pitch), text(Yaw), unit == AngleUnit.Degrees ? "deg" : "rad");
        }

        public override string ToString()
        {
            return ToString(AngleUnit.Degrees);
        }
    }
}
