/*
 * Draws a crane that slews around a pivot. The top view shows a rotated boom rectangle inside a
 * dotted slew circle. The side view shows a fixed crane outline, squashed and flipped horizontally
 * to show the same rotation from the side. CalculateCraneRotation turns Direction into a scale
 * factor, a mirror flag and an edge-on flag; both the side drawing and RecomputeBounds read it, so
 * the bounds follow the drawn shape. The bitmap footprint and the selection box both use twice
 * Length in plan, and the selection box is cached and refreshed on each read.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using Taltezo.Apps.MRC.Configuration.View.Equipment;
using Taltezo.Infrastructure.Calculations;
using Taltezo.Infrastructure.Geometry;
using Taltezo.UI.WinForms.Drawing.Vessel;

namespace Taltezo.Apps.MRC.Configuration.View.Screen
{
	public class CraneScreenObject : BaseEquipmentScreenObject
	{
		private ISelectionBox _selection;
		/// <summary>
		/// Template outline in design units, with x from -10 to 50 and y from 0 to 60; the base is
		/// at y = 0 and the jib tip near (50,60). The side drawing maps 50 units to the bitmap
		/// width and 60 units to its height. The detour from (46,40) down to (46,0) and back draws
		/// a single vertical line inside the outline.
		/// </summary>
		private readonly PointF[] _crane =
			{
				new PointF(4.0f, 21.0f),
				new PointF(7.0f, 13.0f),
				new PointF(10.0f, 0.0f),
				new PointF(-10.0f, 0.0f),
				new PointF(-5.0f, 25.0f),
				new PointF(-2.0f, 27.5f),
				new PointF(0.0f, 35.0f),
				new PointF(29.0f, 58.5f),
				new PointF(33.0f, 60.0f),
				new PointF(34.5f, 58.0f),
				new PointF(30.0f, 54.0f),
				new PointF(28.0f, 55.0f),
				new PointF(4.0f, 35.0f),
				new PointF(2.0f, 30.0f),
				new PointF(37.0f, 60.0f),
				new PointF(50.0f, 60.0f),
				new PointF(47.0f, 40.0f),
				new PointF(46.0f, 40.0f),
				new PointF(46.0f, 0.0f),
				new PointF(46.0f, 40.0f),
				new PointF(45.0f, 40.0f),
				new PointF(41.0f, 53.0f)
			};
		public CraneScreenObject(Crane viewObject)
			: base(viewObject)
		{
		}

		/// <summary>
		/// In plan, the size is Length × 2 on both axes, so it is square and does not depend on
		/// Width.
		/// </summary>
		protected override SizeF3D SizeOnBitmap
		{
			get
			{
				SizeF3D size = Size;
				return new SizeF3D(size.Length * 2f, size.Length * 2f, size.Height);
			}
		}
		
		protected override void DrawTopViewToBitmap(Graphics gTop, SizeF topSize)
		{
			using (Pen topPen = (Pen)ForegroundPen.Clone())
			{
				topPen.DashStyle = DashStyle.Dot;
				topPen.DashPattern = new[] { 5.0f, 6.5f };
				topPen.Width = 1f;

				// The container keeps the antialias settings and the transform from leaking into
				// later drawing, because EndContainer restores the caller's state.
				GraphicsContainer gContainer = gTop.BeginContainer();
				gTop.SmoothingMode = SmoothingMode.AntiAlias;
				gTop.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;

				using (Matrix translateAndRotateMatrix = new Matrix())
				{
					translateAndRotateMatrix.Translate(topSize.Width / 2f, topSize.Height / 2f);
					float angle = Convert.ToSingle(StxMath.RadToDeg(Direction));
					translateAndRotateMatrix.Rotate(angle);
					gTop.Transform = translateAndRotateMatrix;

					// With the origin on the pivot, the dotted circle has radius topSize.Width.
					// The boom rectangle reaches outward from the pivot by the same length and is
					// centered on the rotated axis.
					gTop.DrawEllipse(topPen, -topSize.Width, -topSize.Width, topSize.Width * 2, topSize.Width*2);
					gTop.FillRectangle(BackgroundBrush, 0f, -topSize.Height / 2f, topSize.Width, topSize.Height);
					gTop.DrawRectangle(ForegroundPen, 0f, -topSize.Height / 2f, topSize.Width, topSize.Height);

				}

				gTop.EndContainer(gContainer);
			}
		}

		protected override void DrawSideViewToBitmap(Graphics gSide, SizeF sideSize)
        {
	        GraphicsContainer gContainer = gSide.BeginContainer();
	        gSide.SmoothingMode = SmoothingMode.AntiAlias;
	        gSide.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            
            // The origin moves to the bottom center so the outline grows upward from its base.
            gSide.TranslateTransform(sideSize.Width / 2f, sideSize.Height);

            CraneRotation rotation = CalculateCraneRotation();
            // Seen edge-on, only a post 2 px wide and the full height is drawn.
            if (rotation.ParalellView)
            {
                //draw paralell view
                gSide.FillRectangle(BackgroundBrush, new RectangleF(-1f, -sideSize.Height, 2f, sideSize.Height));
                gSide.DrawRectangle(ForegroundPen, -1f, -sideSize.Height, 2f, sideSize.Height);
            }
            else
            {
                using (Matrix mirrorXMatrix = new Matrix(-1f, 0f, 0f, 1f, 0f, 0f))
                {
                    // The array is cloned because TransformPoints overwrites it in place, and the
                    // template must stay unchanged.
                    PointF[] craneToDraw = (PointF[])_crane.Clone();

                    using (Matrix scaleAndRotateMatrix = new Matrix())
                    {
                        // Matrix calls prepend, so points are mirrored first (when asked), then
                        // scaled, then rotated 180°. The rotation negates y, so design y 60 lands
                        // at -height, the top edge. It also negates x, which the mirror cancels:
                        // (50,60) ends at (-width·f, -height) when unmirrored and at (width·f,
                        // -height) when mirrored.
                        scaleAndRotateMatrix.Rotate(180f);
                        scaleAndRotateMatrix.Scale(sideSize.Width / 50.0f * rotation.RotationScaleFactor, sideSize.Height / 60f);
                        if (rotation.PerformMirroring)
                        {
                            scaleAndRotateMatrix.Multiply(mirrorXMatrix);
                        }

                        scaleAndRotateMatrix.TransformPoints(craneToDraw);
                        gSide.FillPolygon(BackgroundBrush, craneToDraw);
                        gSide.DrawPolygon(ForegroundPen, craneToDraw);
                    }
                }
            }

            gSide.EndContainer(gContainer);

			// This is drawn after EndContainer, so the label uses the caller's untranslated
			// coordinates.
			if (DesignMode)
				DrawNameLabelToSideBitmap(gSide, sideSize);
        }
			
		/// <summary>
		/// The box is created once, with move, size and rotate support copied from the view object
		/// at that moment. Later reads only refresh Location and Size.
		/// </summary>
		protected override ISelectionBox SelectionBox
		{
			get
			{
				SizeF3D newSize = new SizeF3D(Size.Length * 2f, Size.Length * 2f, Size.Height);
				if (_selection == null)
				{
                    _selection = new SelectionBox(this, Location, newSize)
					{
						SupportsMove = ViewObject.CanRelocate,
						SupportsSizing = ViewObject.CanResize,
						SupportsRotation = ViewObject.CanRotate
					};
				}
				else
				{
					_selection.Location = Location;
					_selection.Size = newSize;
				}

				return _selection;
			}
		}

		public override bool Selectable
		{
			get { return true; }
		}

		protected override void RecomputeBounds(Region3D currentBounds)
		{
			PointF3D loc = Location;
			SizeF3D sz = Size;

			// The box is placed off Location by half the Width along Y and half the Height down Z,
			// then rotated about Location itself by Direction.
			PointF3D newCenter = new PointF3D(loc.X, loc.Y - (sz.Width / 2f), loc.Z - (sz.Height/2f));
            PointF3D rotationCenter = new PointF3D(loc.X, loc.Y, loc.Z);
			currentBounds.Redefine(newCenter, sz);
            currentBounds.RotateAt(0f, Direction, rotationCenter);

            CraneRotation rotation = CalculateCraneRotation();
            Matrix mirrorXMatrix = new Matrix(-1f, 0f, 0f, 1f, 0f, 0f);

            // The X–Z squash is built around the pivot: move to it, mirror, scale x by the factor,
            // move back. It mirrors when PerformMirroring is false, matching the side drawing,
            // where the 180° rotation flips x unless the mirror matrix undoes it.
            Matrix scaleAndRotateMatrix = new Matrix();
            scaleAndRotateMatrix.Translate(loc.X, loc.Z);
            scaleAndRotateMatrix.Scale(rotation.RotationScaleFactor, 1.0f);
            if (!rotation.PerformMirroring)
            {
                scaleAndRotateMatrix.Multiply(mirrorXMatrix);
            }

            scaleAndRotateMatrix.Translate(-loc.X, -loc.Z);
            currentBounds.Transform(scaleAndRotateMatrix);

            scaleAndRotateMatrix.Dispose();
            mirrorXMatrix.Dispose();

		}

        /// <summary>
        /// Maps the angle to a horizontal factor that falls linearly from 1 at 0° and 180° to 0 at
        /// 90° and 270°. Angles within 90° of 0° or 360° are mirrored. For 30°: (90 − 30)/90 ≈
        /// 0.667, mirrored. For 120°: (120 − 90)/90 ≈ 0.333, not mirrored.
        /// </summary>
        private CraneRotation CalculateCraneRotation()
        {
            CraneRotation rotation = new CraneRotation();

            float angle = Convert.ToSingle(StxMath.RadToDeg(Direction));

            // Angles of 360° or more that are not multiples of 90 match no branch and keep the
            // default: factor 0, no mirror, not edge-on.
            if (Math.Abs(angle % 90) > float.Epsilon)
            {
                if (angle < 90)
                {
                    rotation = new CraneRotation((90.0f - angle) / 90.0f, true, false);
                }
                else if (angle < 180)
                {
                    rotation = new CraneRotation((angle - 90.0f) / 90.0f, false, false);
                }
                else if (angle < 270)
                {
                    rotation = new CraneRotation((270.0f - angle) / 90.0f, false, false);
                }
                else if (angle < 360)
                {
                    rotation = new CraneRotation((angle - 270.0f) / 90.0f, true, false);
                }
            }
            else
            {
                // For exact multiples of 90, 90° and 270° give the edge-on view, 0° gives full
                // width mirrored, and any other multiple gives full width unmirrored.
                if (Math.Abs(angle - 90) < float.Epsilon ||
                    Math.Abs(angle - 270) < float.Epsilon)
                {
                    rotation = new CraneRotation(0f, false, true);
                }
                else
                {
                    rotation = Math.Abs(angle) < float.Epsilon ? 
                        new CraneRotation(1f, true, false) : 
                        new CraneRotation(1f, false, false);
                }
            }

            return rotation;
        }

        /// <summary>
        /// Immutable result of CalculateCraneRotation, read by the side drawing and by
        /// RecomputeBounds.
        /// </summary>
        private struct CraneRotation
        {
            public CraneRotation(float rotationScaleFactor, bool performMirroring, bool paralellView)
            {
                RotationScaleFactor = rotationScaleFactor;
                PerformMirroring = performMirroring;
                ParalellView = paralellView;
            }

            public float RotationScaleFactor { get; }

            public bool PerformMirroring { get; }

            public bool ParalellView { get; }
        }

	}

}
