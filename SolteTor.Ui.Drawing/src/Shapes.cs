/*
 * Holds outline templates for map symbols as point lists, each closed back to its start point,
 * scales them to a requested size and paints them with GDI+. DrawShape asks GetShape for the
 * scaled points and the size to report, then fills and outlines that polygon on the caller's
 * Graphics, so placement and rotation come from whatever transform the Graphics already has.
 * GetShape copies the chosen static template and scales it about the origin, so every outline
 * keeps its top or bow at y = 0 and is centred on x = 0. SymbolShapeToDataString and
 * StringToSymbolShape convert the enum to and from text, and the jack-up names written by the
 * first are read back by the second's substring rules.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;

namespace SolteTor.Ui.Drawing
{
    /// <summary>
    /// Some common shapes for use in drawing like symbols.
    /// </summary>
    public class Shapes
    {
        /// <summary>
        /// Octagon 20 wide (x -10 to 10) and 20 long (y 0 to 20); GetShape draws it unscaled for
        /// Point, Rov and Transponder.
        /// </summary>
        private static readonly PointF[] Point =
                new[]
                {
                    new PointF(5, 0), new PointF(10, 5),
                    new PointF(10, 15), new PointF(5, 20),
                    new PointF(-5, 20), new PointF(-10, 15),
                    new PointF(-10, 5), new PointF(-5, 0), new PointF(5, 0)
                };

        /// <summary>
        /// Same octagon coordinates as Point, used unscaled for Wellhead and Seatrack.
        /// </summary>
        private static readonly PointF[] Wellhead =
                new[]
                {
                    new PointF(5, 0), new PointF(10, 5),
                    new PointF(10, 15), new PointF(5, 20),
                    new PointF(-5, 20), new PointF(-10, 15),
                    new PointF(-10, 5), new PointF(-5, 0),
                    new PointF(5, 0)
                };

        /// <summary>
        /// Hull outline 40 wide (x -20 to 20) and 180 long, narrow at the bow (y = 0) and square
        /// with rounded corners at the stern; GetShape divides by 40 and 180 to scale it.
        /// </summary>
        private static readonly PointF[] Ship =
                {
                    new PointF(-2.5f, 0.0f),
                    new PointF(-5.0f, 1.8f),
                    new PointF(-8.0f, 4.8f),
                    new PointF(-10.0f, 7.8f),
                    new PointF(-13.0f, 13.8f),
                    new PointF(-14.8f, 18.8f),
                    new PointF(-16.5f, 23.8f),
                    new PointF(-18.0f, 28.8f),
                    new PointF(-19.0f, 32.8f),
                    new PointF(-19.5f, 38.8f),
                    new PointF(-20.0f, 43.8f),
                    new PointF(-20.0f, 175.0f),
                    new PointF(-19.8f, 176.0f),
                    new PointF(-19.4f, 177.0f),
                    new PointF(-18.75f, 178.0f),
                    new PointF(-17.7f, 179.0f),
                    new PointF(-17.0f, 179.5f),
                    new PointF(-16.0f, 179.9f),
                    new PointF(-15.0f, 180.0f),
                    new PointF(0f, 180.0f),
                    new PointF(15.0f, 180.0f),
                    new PointF(16.0f, 179.9f),
                    new PointF(17.0f, 179.5f),
                    new PointF(17.7f, 179.0f),
                    new PointF(18.75f, 178.0f),
                    new PointF(19.4f, 177.0f),
                    new PointF(19.8f, 176.0f),
                    new PointF(20f, 175f),
                    new PointF(20f, 43.8f),
                    new PointF(19.5f, 38.8f),
                    new PointF(19f, 32.8f),
                    new PointF(18f, 28.8f),
                    new PointF(16.5f, 23.8f),
                    new PointF(14.8f, 18.8f),
                    new PointF(13f, 13.8f),
                    new PointF(10f, 7.8f),
                    new PointF(8f, 4.8f),
                    new PointF(5f, 1.8f),
                    new PointF(2.5f, 0f),
                    new PointF(-2.5f, 0f),
                };

        /// <summary>
        /// Outline 140 wide and 180 long made of two hull shapes at x -70 to -30 and 30 to 70,
        /// joined by a band between y = 45 and y = 160; the path traces the outside, then the inner
        /// edges through that band, and ends where it began.
        /// </summary>
        private static readonly PointF[] Rig =
                {
                    new PointF(-52.5f, 0f),
                    new PointF(-55.0f, 1.8f),
                    new PointF(-58.0f, 4.8f),
                    new PointF(-60.0f, 7.8f),
                    new PointF(-63.0f, 13.8f),
                    new PointF(-64.8f, 18.8f),
                    new PointF(-66.5f, 23.8f),
                    new PointF(-68.0f, 28.8f),
                    new PointF(-69.0f, 32.8f),
                    new PointF(-69.5f, 38.8f),
                    new PointF(-70.0f, 43.8f),
                    new PointF(-70.0f, 175.0f),
                    new PointF(-69.8f, 176.0f),
                    new PointF(-69.4f, 177.0f),
                    new PointF(-68.75f, 178.0f),
                    new PointF(-67.7f, 179.0f),
                    new PointF(-67.0f, 179.5f),
                    new PointF(-66.0f, 179.9f),
                    new PointF(-65.0f, 180.0f),
                    new PointF(-50f, 180f),
                    new PointF(-35f, 180f),
                    new PointF(-34.0f, 179.9f),
                    new PointF(-33.0f, 179.5f),
                    new PointF(-32.3f, 179.0f),
                    new PointF(-31.25f, 178.0f),
                    new PointF(-30.6f, 177.0f),
                    new PointF(-30.2f, 176.0f),
                    new PointF(-30f, 175f),
                    new PointF(-30f, 160f),
                    new PointF(30f, 160f),
                    new PointF(30f, 175f),
                    new PointF(30.2f, 176f),
                    new PointF(30.6f, 177f),
                    new PointF(31.25f, 178f),
                    new PointF(32.3f, 179f),
                    new PointF(33.0f, 179.5f),
                    new PointF(34.0f, 179.9f),
                    new PointF(35f, 180f),
                    new PointF(50f, 180f),
                    new PointF(65f, 180f),
                    new PointF(66.0f, 179.9f),
                    new PointF(67.0f, 179.5f),
                    new PointF(67.7f, 179.0f),
                    new PointF(68.75f, 178.0f),
                    new PointF(69.4f, 177.0f),
                    new PointF(69.8f, 176.0f),
                    new PointF(70f, 175f),
                    new PointF(70f, 43.8f),
                    new PointF(69.5f, 38.8f),
                    new PointF(69f, 32.8f),
                    new PointF(68f, 28.8f),
                    new PointF(66.5f, 23.8f),
                    new PointF(64.8f, 18.8f),
                    new PointF(63f, 13.8f),
                    new PointF(60f, 7.8f),
                    new PointF(58f, 4.8f),
                    new PointF(55f, 1.8f),
                    new PointF(52.5f, 0f),
                    new PointF(47.5f, 0f),
                    new PointF(45.0f, 1.8f),
                    new PointF(42.0f, 4.8f),
                    new PointF(40.0f, 7.8f),
                    new PointF(37.0f, 13.8f),
                    new PointF(35.2f, 18.8f),
                    new PointF(33.5f, 23.8f),
                    new PointF(32f, 28.8f),
                    new PointF(31f, 32.8f),
                    new PointF(30.5f, 38.8f),
                    new PointF(30f, 43.8f),
                    new PointF(30f, 45f),
                    new PointF(-30f, 45f),
                    new PointF(-30f, 43.8f),
                    new PointF(-30.5f, 38.8f),
                    new PointF(-31f, 32.8f),
                    new PointF(-32f, 28.8f),
                    new PointF(-33.5f, 23.8f),
                    new PointF(-35.2f, 18.8f),
                    new PointF(-37.0f, 13.8f),
                    new PointF(-40.0f, 7.8f),
                    new PointF(-42.0f, 4.8f),
                    new PointF(-45.0f, 1.8f),
                    new PointF(-47.5f, 0f),
                    new PointF(-52.5f, 0f),
                };

        /// <summary>
        /// Outline 180 wide (x -90 to 90) and 205 long with a pointed front at the origin and a
        /// narrower tail from y = 180 to 205; GetShape divides by 180 and 205.
        /// </summary>
        private static readonly PointF[] Jackup3Leg =
                {
                    new PointF(0f, 0f),
                    new PointF(25f, 10f),
                    new PointF(90f, 130f),
                    new PointF(90f, 160f),
                    new PointF(70f, 180f),
                    new PointF(25f, 180f),
                    new PointF(25f, 200f),
                    new PointF(20f, 200f),
                    new PointF(20f, 205f),
                    new PointF(-20f, 205f),
                    new PointF(-20f, 200f),
                    new PointF(-25f, 200f),
                    new PointF(-25f, 180f),
                    new PointF(-70f, 180f),
                    new PointF(-90f, 160f),
                    new PointF(-90f, 130f),
                    new PointF(-25f, 10f),
                    new PointF(0f, 0f),
                };

        /// <summary>
        /// Same size and tail as Jackup3Leg but with a flat front between x = -70 and 70 and cut
        /// corners, so the same 180 and 205 divisors apply.
        /// </summary>
        private static readonly PointF[] Jackup4Leg =
                {
                    new PointF(0f, 0f),
                    new PointF(70f, 0f),
                    new PointF(90f, 20f),
                    new PointF(90f, 160f),
                    new PointF(70f, 180f),
                    new PointF(25f, 180f),
                    new PointF(25f, 200f),
                    new PointF(20f, 200f),
                    new PointF(20f, 205f),
                    new PointF(-20f, 205f),
                    new PointF(-20f, 200f),
                    new PointF(-25f, 200f),
                    new PointF(-25f, 180f),
                    new PointF(-70f, 180f),
                    new PointF(-90f, 160f),
                    new PointF(-90f, 20f),
                    new PointF(-70f, 0f),
                    new PointF(0f, 0f),
                };

        /// <summary>
        /// Pointed-top outline within 20 by 20; GetShape scales it uniformly by width / 20.
        /// </summary>
        private static readonly PointF[] Buoy =
            {
                new PointF(0f, 0f),
                new PointF(10f, 10f),
                new PointF(10f, 10f),
                new PointF(10f, 15f),
                new PointF(5, 20),
                new PointF(-5, 20),
                new PointF(-10, 15),
                new PointF(-10, 10f),
                new PointF(0f, 0f)
            };

        /// <summary>
        /// The Point octagon followed by a diamond drawn inside it through (0, 0), (10, 10), (0,
        /// 20) and (-10, 10), then back along the top edge to (5, 0).
        /// </summary>
        private static readonly PointF[] Aton =
            {
                new PointF(5, 0), new PointF(10, 5),
                new PointF(10, 15), new PointF(5, 20),
                new PointF(-5, 20), new PointF(-10, 15),
                new PointF(-10, 5), new PointF(-5, 0), new PointF(0, 0),
                new PointF(10, 10), new PointF(0, 20), new PointF(-10, 10),
                new PointF(0, 0), new PointF(5, 0)
            };

        /// <summary>
        /// The vessel symbols are 20 wide (-10 to 10) and 20 long, with the bow at y = 0.
        /// </summary>
        private static readonly PointF[] Arrow =
            {
                new PointF(0, 0), new PointF(10, 8), new PointF(4, 8), new PointF(4, 20),
                new PointF(-4, 20), new PointF(-4, 8), new PointF(-10, 8), new PointF(0, 0)
            };

        /// <summary>
        /// 25 points on a circle of radius 10 centred at (0, 10), 15 degrees apart, starting at the
        /// top; for example i = 6 gives angle pi/2 and the point (10, 10), i = 12 gives (0, 20),
        /// and i = 24 returns to about (0, 0).
        /// </summary>
        private static readonly PointF[] Circle =
            Enumerable.Range(0, 25).Select(i => new PointF((float)(10 * Math.Sin(i * Math.PI / 12)),
                                                           (float)(10 - 10 * Math.Cos(i * Math.PI / 12)))).ToArray();

        /// <summary>
        /// Diamond 20 wide and 20 long with its top vertex at the origin.
        /// </summary>
        private static readonly PointF[] Diamond =
            {
                new PointF(0, 0), new PointF(10, 10), new PointF(0, 20), new PointF(-10, 10), new PointF(0, 0)
            };

        /// <summary>
        /// Triangle pointing up with its apex at the origin and a base 20 wide at y = 20.
        /// </summary>
        private static readonly PointF[] Triangle =
            {
                new PointF(0, 0), new PointF(10, 20), new PointF(-10, 20), new PointF(0, 0)
            };

        /// <summary>
        /// Square 20 by 20 spanning x -10 to 10 and y 0 to 20.
        /// </summary>
        private static readonly PointF[] Rectangle =
            {
                new PointF(-10, 0), new PointF(10, 0), new PointF(10, 20), new PointF(-10, 20), new PointF(-10, 0)
            };

        /// <summary>
        /// Draws the shape on the Graphics surface and returns its size.
        /// </summary>
        /// <returns>The size of the shape.</returns>
        public static SizeF DrawShape(SymbolShape shape, Graphics g, Color outlineColor, Color fillColor, int penWidth,
                                      float width,
                                      float height)
        {
            // GetShape fills this in through its ref parameter; it stays empty for shapes GetShape
            // has no case for.
            var size = SizeF.Empty;
            var shapePts = GetShape(shape, width, height, ref size);
            var b = new SolidBrush(fillColor);
            var pen = new Pen(outlineColor) {Width = penWidth};
            // Fill first so the outline is drawn on top of the filled area and stays visible.
            g.FillPolygon(b, shapePts);
            g.DrawPolygon(pen, shapePts);
            // Brush and pen wrap GDI+ handles, so they are disposed here after both drawing calls.
            b.Dispose();
            pen.Dispose();
            return size;
        }

        /// <summary>
        /// Returns a fresh scaled copy of the template for ts and writes the size to report into
        /// size; width and length are in the same units as the returned points. The x and y scale
        /// factors divide the requested size by the template's own extent, for example a Ship with
        /// width 20 and length 90 gives x = 0.5 and y = 0.5, so its stern corner (20, 175) becomes
        /// (10, 87.5). A zero width or length collapses the points onto the origin along that axis.
        /// </summary>
        public static PointF[] GetShape(SymbolShape ts, float width, float length, ref SizeF size)
        {
            PointF[] bp;
            // Scale defaults to 1 so a case that sets no factor leaves the template size
            // unchanged.
            var x = 1f;
            var y = 1f;
            switch (ts)
            {
                // Both axes use width / 20 and length is ignored, so the symbol stays square;
                // width 30 gives a factor of 1.5 and a 30 by 30 result.
                case SymbolShape.AtoN:
                    bp = new PointF[Aton.Length];
                    // Every case copies its template because TransformPoints below rewrites the
                    // array in place, and scaling the shared static array would change it for all
                    // later calls.
                    Aton.CopyTo(bp, 0);
                    x = width/20;
                    y = width/20;
                    size.Width = width;
                    size.Height = width;
                    break;

                // Width 90 and length 102.5 give factors 0.5 and 0.5, so the corner (90, 130)
                // becomes (45, 65).
                case SymbolShape.Jackup3Leg:
                    bp = new PointF[Jackup3Leg.Length];
                    Jackup3Leg.CopyTo(bp, 0);
                    x = width/180.0f;
                    y = length/205f;
                    size.Width = width;
                    size.Height = length;
                    break;
                case SymbolShape.Jackup4Leg:
                    bp = new PointF[Jackup4Leg.Length];
                    Jackup4Leg.CopyTo(bp, 0);
                    x = width/180.0f;
                    y = length/205f;
                    size.Width = width;
                    size.Height = length;
                    break;
                // Fixed 20 by 20 octagon; the width and length arguments have no effect here.
                case SymbolShape.Point:
                    bp = new PointF[Point.Length];
                    Point.CopyTo(bp, 0);
                    x = 1;
                    y = 1;
                    size.Width = 20;
                    size.Height = 20;
                    break;
                // Divides by the template's 140 width and 180 length, so width 70 and length 90
                // halve every coordinate.
                case SymbolShape.Rig:
                    bp = new PointF[Rig.Length];
                    Rig.CopyTo(bp, 0);
                    x = width/140f;
                    y = length/180f;
                    size.Width = width;
                    size.Height = length;
                    break;
                // Seatrack shares the Wellhead outline and its fixed 20 by 20 size.
                case SymbolShape.Wellhead:
                case SymbolShape.Seatrack:
                    bp = new PointF[Wellhead.Length];
                    x = 1.0f;
                    y = 1.0f;
                    size.Width = 20;
                    size.Height = 20;
                    Wellhead.CopyTo(bp, 0);
                    break;
                // Divides by the hull's 40 width and 180 length so the result spans exactly width
                // by length.
                case SymbolShape.Ship:
                    bp = new PointF[Ship.Length];
                    Ship.CopyTo(bp, 0);
                    x = width/40.0f;
                    y = length/180f;
                    size.Width = width;
                    size.Height = length;
                    break;
                // Uses width for both axes and both reported dimensions, so length is ignored and
                // the buoy keeps its proportions.
                case SymbolShape.Buoy:
                    bp = new PointF[Buoy.Length];
                    Buoy.CopyTo(bp, 0);
                    x = (width/20.0f);
                    y = width/20;
                    size.Width = width;
                    size.Height = width;
                    break;
                // Uses the Point octagon at scale 1, so its points stay within 20 by 20 while the
                // size written back is 40 by 40.
                case SymbolShape.Rov:
                    bp = new PointF[Point.Length];
                    Point.CopyTo(bp, 0);
                    x = 1.0f;
                    y = 1.0f;
                    size.Width = 40;
                    size.Height = 40;
                    break;
                // Same outline, scale and reported 40 by 40 size as Rov.
                case SymbolShape.Transponder:
                    bp = new PointF[Point.Length];
                    Point.CopyTo(bp, 0);
                    x = 1.0f;
                    y = 1.0f;
                    size.Width = 40;
                    size.Height = 40;
                    break;
                case SymbolShape.ArrowSymbol:
                case SymbolShape.CircleSymbol:
                case SymbolShape.DiamondSymbol:
                case SymbolShape.TriangleSymbol:
                case SymbolShape.Rectangle:
                    // The five basic symbols share 20 by 20 templates, so one scaling rule covers
                    // them; Rectangle is the final fallback of this chain.
                    var template = ts == SymbolShape.ArrowSymbol ? Arrow
                                 : ts == SymbolShape.CircleSymbol ? Circle
                                 : ts == SymbolShape.DiamondSymbol ? Diamond
                                 : ts == SymbolShape.TriangleSymbol ? Triangle : Rectangle;
                    bp = new PointF[template.Length];
                    template.CopyTo(bp, 0);
                    // Unlike AtoN and Buoy these scale each axis separately, so a 20 by 40 request
                    // gives a circle stretched into an ellipse.
                    x = width/20f;
                    y = length/20f;
                    size.Width = width;
                    size.Height = length;
                    break;
                default:
                    // Any value without a case, SymbolShape.Unknown among them, yields an empty
                    // array and leaves size untouched.
                    bp = new PointF[0];
                    break;
            }
            // Skips creating the Matrix when there is nothing to transform.
            if (bp.Length == 0)
            {
                return bp;
            }
            using (var m = new Matrix())
            {
                // Scaling only, with no translation, keeps the origin fixed, so the top or bow
                // stays at (0, 0) after scaling.
                m.Scale(x, y);
                m.TransformPoints(bp);
            }

            return bp;
        }

        /// <summary>
        /// Gives the text name stored for a shape; jack-ups get underscore names that
        /// StringToSymbolShape recognises by substring, and other shapes use names that match the
        /// enum member names in the cases shown.
        /// </summary>
        public static string SymbolShapeToDataString(SymbolShape shape)
        {
            switch (shape)
            {
                case SymbolShape.Jackup3Leg:
                    return "Jackup_3_Leg";
                case SymbolShape.Jackup4Leg:
                    return "Jackup_4_Leg";
                case SymbolShape.Point:
                    return "Point";
                case SymbolShape.Rig:
                    return "Rig";
                case SymbolShape.Ship:
                    return "Ship";
                case SymbolShape.Wellhead:
                    return "Wellhead";
                case SymbolShape.Seatrack:
                    return "Seatrack";
                case SymbolShape.Buoy:
                    return "Buoy";
                case SymbolShape.AtoN:
                    return "AtoN";
                case SymbolShape.Rov:
                    return "Rov";
                case SymbolShape.Transponder:
                    return "Transponder";
                // Unknown is written as "Point", so reading it back gives Point, not Unknown.
                case SymbolShape.Unknown:
                    return "Point";
                case SymbolShape.ArrowSymbol:
                case SymbolShape.CircleSymbol:
                case SymbolShape.DiamondSymbol:
                case SymbolShape.TriangleSymbol:
                case SymbolShape.Rectangle:
                    // These five use the enum member name itself, which StringToSymbolShape
                    // matches ignoring case.
                    return shape.ToString();
                default:
                    // Any enum value not listed above, including an undefined numeric value,
                    // throws instead of producing a name.
                    throw new ArgumentOutOfRangeException("shape",
                                                          shape, null);
            }
        }

        /// <summary>
        /// Parses a name written by SymbolShapeToDataString or an enum member name, ignoring case.
        /// </summary>
        public static SymbolShape StringToSymbolShape(string name)
        {
            // Null or empty text falls back to Point, not Unknown.
            if (String.IsNullOrEmpty(name))
            {
                return SymbolShape.Point;
            }
            // Names without "jack" in any casing are matched whole against the enum member names,
            // ignoring case.
            if (!name.ToLower().Contains("jack"))
            {
                // Enum.GetValues returns an untyped Array, so values are boxed to compare their
                // names and then cast back; with no match FirstOrDefault returns
                // default(SymbolShape), the value zero.
                return
                        Enum.GetValues(typeof (SymbolShape))
                            .Cast<Object>()
                            .Where(item => name.Equals(item.ToString(), StringComparison.OrdinalIgnoreCase))
                            .Cast<SymbolShape>()
                            .FirstOrDefault();
            }
            // "3" is tested before "4", so a jack-up name containing both digits maps to
            // Jackup3Leg; "Jackup_3_Leg" lands here.
            if (name.Contains("3"))
            {
                return SymbolShape.Jackup3Leg;
            }
            // For example "JACKUP_4_LEG" passes the lowercase "jack" test, has no "3", and returns
            // Jackup4Leg.
            if (name.Contains("4"))
            {
                return SymbolShape.Jackup4Leg;
            }
            // A jack-up name with neither digit gets the same whole-name match as other names; for
            // example "Jackup" matches no member and returns default(SymbolShape).
            return
                    Enum.GetValues(typeof (SymbolShape))
                        .Cast<Object>()
                        .Where(item => name.Equals(item.ToString(), StringComparison.OrdinalIgnoreCase))
                        .Cast<SymbolShape>()
                        .FirstOrDefault();
        }
    }
}
