using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using Taltezo.Infrastructure.Geometry;
using Taltezo.Infrastructure.Vessel;

namespace Taltezo.UI.WinForms.Drawing.Vessel
{
    /// <summary>
    /// Draws the outlines read from a vessel text file. The file holds, one item a line, blank
    /// lines and lines starting with '#' ignored, numbers in metres with '.' as decimal point:
    /// <code>
    /// SIZE length beam height   (optional: the vessel size the drawing defines)
    /// TOP                       (then one "x y" line per point of the top view outline)
    /// SIDE                      (then one "x z" line per point of the side view outline)
    /// </code>
    /// x is measured aft from the bow, y from port, z down from the top; the bow is drawn at the
    /// right, where vessel X is largest. Each outline needs at least three points.
    /// </summary>
    public class TextBasedVesselShapeImplementation : VesselShapeImplementation
    {
        private readonly List<PointF> _top = new List<PointF>();
        private readonly List<PointF> _side = new List<PointF>();

        public TextBasedVesselShapeImplementation(TextBasedVesselShapeSpecification specification)
            : base(specification)
        {
            if (specification.ExternalSource == null)
            {
                throw new VesselSpecificationException("No vessel drawing given");
            }

            byte[] content;
            using (var stream = specification.ExternalSource.Stream)
            using (var copy = new MemoryStream())
            {
                stream.CopyTo(copy);
                content = copy.ToArray();
            }

            ushort sum = 0;
            foreach (byte b in content)
            {
                sum += b;
            }
            CheckSum = sum;

            Parse(content);
        }

        public override void DrawTopView(Graphics g)
        {
            RectangleF bounds = VesselScreenBounds.XYPlane;
            DrawOutline(g, Scale(_top, bounds, VesselWorldSize.Length, VesselWorldSize.Width));
        }

        public override void DrawSideView(Graphics g)
        {
            RectangleF bounds = VesselScreenBounds.XZPlane;
            DrawOutline(g, Scale(_side, bounds, VesselWorldSize.Length, VesselWorldSize.Height));
        }

        private void Parse(byte[] content)
        {
            List<PointF> section = null;
            int lineNumber = 0;
            using (var reader = new StreamReader(new MemoryStream(content)))
            {
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    lineNumber++;
                    line = line.Trim();
                    if (line.Length == 0 || line.StartsWith("#", StringComparison.Ordinal))
                    {
                        continue;
                    }

                    string[] fields = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                    switch (fields[0].ToUpperInvariant())
                    {
                        case "SIZE":
                            float[] size = Numbers(fields, 1, 3, lineNumber);
                            VesselWorldSize = new SizeF3D(size[0], size[1], size[2]);
                            DefinesVesselWorldSize = true;
                            break;
                        case "TOP":
                            section = _top;
                            break;
                        case "SIDE":
                            section = _side;
                            break;
                        default:
                            if (section == null)
                            {
                                throw new VesselSpecificationException("Line " + lineNumber + " of the vessel drawing is outside TOP and SIDE");
                            }
                            float[] point = Numbers(fields, 0, 2, lineNumber);
                            section.Add(new PointF(point[0], point[1]));
                            break;
                    }
                }
            }

            if (_top.Count < 3 || _side.Count < 3)
            {
                throw new VesselSpecificationException("The vessel drawing needs a TOP and a SIDE outline of at least three points each");
            }
        }

        private static float[] Numbers(string[] fields, int first, int count, int lineNumber)
        {
            if (fields.Length != first + count)
            {
                throw new VesselSpecificationException("Line " + lineNumber + " of the vessel drawing must hold " + count + " numbers");
            }

            var numbers = new float[count];
            for (int i = 0; i < count; i++)
            {
                if (!float.TryParse(fields[first + i], NumberStyles.Float, CultureInfo.InvariantCulture, out numbers[i]))
                {
                    throw new VesselSpecificationException("Line " + lineNumber + " of the vessel drawing: '" + fields[first + i] + "' is no number");
                }
            }
            return numbers;
        }

        private static PointF[] Scale(List<PointF> outline, RectangleF bounds, float worldWidth, float worldHeight)
        {
            var points = new PointF[outline.Count];
            for (int i = 0; i < points.Length; i++)
            {
                points[i] = new PointF(bounds.Right - outline[i].X * bounds.Width / worldWidth,
                                       bounds.Top + outline[i].Y * bounds.Height / worldHeight);
            }
            return points;
        }
    }
}
