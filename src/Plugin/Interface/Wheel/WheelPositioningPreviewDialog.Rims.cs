/*
 * Builds the 2D preview of one wheel rim by appending points to consecutive plot series of a
 * PlotGraphicsControl, starting at the series index the caller passes. AddRim reads the rim's
 * outline from data.Preview2DRims and its dimensions from data.RimModelDatas, then picks a drawing
 * routine by whether the rim has a binding and by the gear type on it. The base series gets a
 * closed outline from the axis (Y = 0) up to the rim, and the next series gets the rim outline.
 * The following series hold tooth bands, pitch label lines, an inner-diameter line and a left-view
 * contour. Worm rims reshape their outline with arcs found by intersecting the outline's segments
 * with throat circles, and series colours are assigned after the points are added.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using OxyPlot;
using TFlex.Drawing;
using TFlex.Gears.Plugin.Connector.Wheel;

namespace TFlex.Gears.Plugin.Interface.Wheel
{
	internal partial class WheelPositioningPreviewDialog
	{
		/// <summary>
		/// Series slots are relative to entityIndexInPreview: +0 is the base outline and +1 the rim
		/// outline. With a binding, +2 is the tooth band, +3 the pitch label, +4 the inner-diameter
		/// line on compound rims, and the left-view contour comes after them; without a binding the
		/// contour sits at +2. Series indices are not range-checked here, so the caller must have
		/// created enough series, and the rim's point list must hold as many points as the chosen
		/// routine reads (up to index 5 for bevel rims, index 4 for internal cylindrical ones).
		/// </summary>
		private void AddRim(WheelTypeModelData data, int entityIndexInPreview, int rimIndex, PlotGraphicsControl plotGraphicsControl)
		{
			// Copies each OxyPlot DataPoint into a Point2D with the same X and Y; an empty input
			// gives an empty list.
			List<Point2D> ConvertDataPointsToPoint2Ds(List<DataPoint> input)
			{
				List<Point2D> result = new List<Point2D>();
				foreach (DataPoint dataPoint in input)
				{
					result.Add(new Point2D(dataPoint.X, dataPoint.Y));
				}
				return result;
			}

			// Turns a polyline into segments between consecutive points, so n points give n - 1
			// segments and fewer than two points give none. The worm helpers use a segment's index
			// to know where the outline meets a throat circle.
			List<LineSegment> GetBodyLineSegments(List<Point2D> inputPoints)
			{
				List<LineSegment> segments = new List<LineSegment>();
				for (int i = 0; i < inputPoints.Count - 1; i++)
				{
					segments.Add(new LineSegment(new Point2D(inputPoints[i].X, inputPoints[i].Y),
						new Point2D(inputPoints[i + 1].X, inputPoints[i + 1].Y)));
				}
				return segments;
			}

			// Offset of the left-view contour series from entityIndexInPreview. It stays 2 for
			// rims without a binding. The binding branch raises it past the tooth and label series
			// (to 4), and on compound rims also past the inner-diameter series (to 5), before
			// AddLeftViewRim runs.
			int leftViewContourIndex = 2;

			// Plain rim: the whole outline goes to series +1, while the base series gets a closed
			// box from the axis up to the rim, built from points 0 to 3. The box's top follows
			// P1.Y on the left and P2.Y on the right, so a slanted top edge is kept.
			void AddDummyRim()
			{
				for (int i = 0; i < data.Preview2DRims[rimIndex].Points.Count; i++)
				{
					plotGraphicsControl.Series[entityIndexInPreview + 1].Points.
						Add(new TFlex.Drawing.Point(data.Preview2DRims[rimIndex].Points[i].X, data.Preview2DRims[rimIndex].Points[i].Y));
				}
				// Five points with the last equal to the first, so the base box is drawn closed:
				// (P0.X, 0) up to (P0.X, P1.Y), across to (P3.X, P2.Y), down to (P3.X, 0) and
				// back.
				plotGraphicsControl.Series[entityIndexInPreview].Points.
							Add(new TFlex.Drawing.Point(data.Preview2DRims[rimIndex].Points[0].X, 0));
				plotGraphicsControl.Series[entityIndexInPreview].Points.
							Add(new TFlex.Drawing.Point(data.Preview2DRims[rimIndex].Points[0].X, data.Preview2DRims[rimIndex].Points[1].Y));
				plotGraphicsControl.Series[entityIndexInPreview].Points.
							Add(new TFlex.Drawing.Point(data.Preview2DRims[rimIndex].Points[3].X, data.Preview2DRims[rimIndex].Points[2].Y));
				plotGraphicsControl.Series[entityIndexInPreview].Points.
							Add(new TFlex.Drawing.Point(data.Preview2DRims[rimIndex].Points[3].X, 0));
				plotGraphicsControl.Series[entityIndexInPreview].Points.
							Add(new TFlex.Drawing.Point(data.Preview2DRims[rimIndex].Points[0].X, 0));
				// The left view is a rotation section between the heights P0.Y and P1.Y. It lands
				// in series +2, because leftViewContourIndex has not been raised on the path that
				// calls this routine.
				List<Point2D> profile = GetProfileRotationSection(data.Preview2DRims[rimIndex].Points[0].Y, data.Preview2DRims[rimIndex].Points[1].Y);
				for (int i = 0; i < profile.Count; i++)
				{
					plotGraphicsControl.Series[entityIndexInPreview + leftViewContourIndex].Points.
						Add(new TFlex.Drawing.Point(profile[i].X, profile[i].Y));
				}
			}

			// Handwheel rim: the rim's top is replaced by an arc of a circle with radius rL / 2, X
			// midway between P0.X and P3.X, and Y rL / 2 below P1.Y. For example, P0.X = 0, P3.X =
			// 20, P1.Y = 50 and rL = 20 give centre (10, 40), start (0, 40) and end (20, 40). The
			// start and end points lie on the circle only when P3.X - P0.X equals rL.
			void AddHandwheelRim()
			{
				double arcCentreY = data.Preview2DRims[rimIndex].Points[1].Y - (data.RimModelDatas[rimIndex].RimLength_rL / 2);
				Circle radiusCircle = new Circle(data.RimModelDatas[rimIndex].RimLength_rL / 2, (data.Preview2DRims[rimIndex].Points[0].X + data.Preview2DRims[rimIndex].Points[3].X) / 2, arcCentreY);
				Point2D startRadiusPoint = new Point2D(data.Preview2DRims[rimIndex].Points[0].X, data.Preview2DRims[rimIndex].Points[1].Y - data.RimModelDatas[rimIndex].RimLength_rL / 2);
				Point2D endRadiusPoint = new Point2D(data.Preview2DRims[rimIndex].Points[3].X, data.Preview2DRims[rimIndex].Points[1].Y - data.RimModelDatas[rimIndex].RimLength_rL / 2);
				// Sampled points between the start and end radius points, which form the rounded
				// top of the rim outline.
				List<Point2D> arcPoints = GetPointsOnCircle2(startRadiusPoint, endRadiusPoint, radiusCircle, true);
				// Rim outline: from P0 through the arc to P3 and back to P0. This closed loop
				// skips P1 and P2.
				plotGraphicsControl.Series[entityIndexInPreview + 1].Points.
					Add(new TFlex.Drawing.Point(data.Preview2DRims[rimIndex].Points[0].X, data.Preview2DRims[rimIndex].Points[0].Y));
				for (int i = 0; i < arcPoints.Count; i++)
				{
					plotGraphicsControl.Series[entityIndexInPreview + 1].Points.
						Add(new TFlex.Drawing.Point(arcPoints.ElementAt(i).X, arcPoints.ElementAt(i).Y));
				}
				plotGraphicsControl.Series[entityIndexInPreview + 1].Points.
							Add(new TFlex.Drawing.Point(data.Preview2DRims[rimIndex].Points[3].X, data.Preview2DRims[rimIndex].Points[3].Y));
				plotGraphicsControl.Series[entityIndexInPreview + 1].Points.
							Add(new TFlex.Drawing.Point(data.Preview2DRims[rimIndex].Points[0].X, data.Preview2DRims[rimIndex].Points[0].Y));
				// The base outline rises from the axis only to the arc's end points, at height
				// P1.Y - rL / 2, so it stays below the rounded top.
				plotGraphicsControl.Series[entityIndexInPreview].Points.
							Add(new TFlex.Drawing.Point(data.Preview2DRims[rimIndex].Points[0].X, 0));
				plotGraphicsControl.Series[entityIndexInPreview].Points.
							Add(new TFlex.Drawing.Point(startRadiusPoint.X, startRadiusPoint.Y));
				plotGraphicsControl.Series[entityIndexInPreview].Points.
							Add(new TFlex.Drawing.Point(endRadiusPoint.X, endRadiusPoint.Y));
				plotGraphicsControl.Series[entityIndexInPreview].Points.
							Add(new TFlex.Drawing.Point(data.Preview2DRims[rimIndex].Points[3].X, 0));
				plotGraphicsControl.Series[entityIndexInPreview].Points.
							Add(new TFlex.Drawing.Point(data.Preview2DRims[rimIndex].Points[0].X, 0));
				// As in the plain rim, the section spans P0.Y to P1.Y and is written to the
				// contour series at the current value of leftViewContourIndex.
				List<Point2D> profile = GetProfileRotationSection(data.Preview2DRims[rimIndex].Points[0].Y, data.Preview2DRims[rimIndex].Points[1].Y);
				for (int i = 0; i < profile.Count; i++)
				{
					plotGraphicsControl.Series[entityIndexInPreview + leftViewContourIndex].Points.
						Add(new TFlex.Drawing.Point(profile[i].X, profile[i].Y));
				}
			}

			// Bevel rim without a binding: the outline is copied to series +1, and the far side of
			// the base box depends on SimlifiedPreview.
			void AddBevelDummyRim()
			{
				for (int i = 0; i < data.Preview2DRims[rimIndex].Points.Count; i++)
				{
					plotGraphicsControl.Series[entityIndexInPreview + 1].Points.
						Add(new TFlex.Drawing.Point(data.Preview2DRims[rimIndex].Points[i].X, data.Preview2DRims[rimIndex].Points[i].Y));
				}
				// A full outline has at least six points, and its far corner is P5 at height P4.Y.
				// The simplified outline uses P3 at height P2.Y, as the plain rim does. For
				// example, with P4.Y = 30 and P5.X = 40 the full box reaches (40, 30) and then
				// drops to (40, 0).
				if (!data.RimModelDatas[rimIndex].SimlifiedPreview)
				{
					plotGraphicsControl.Series[entityIndexInPreview].Points.
						Add(new TFlex.Drawing.Point(data.Preview2DRims[rimIndex].Points[0].X, 0));
					plotGraphicsControl.Series[entityIndexInPreview].Points.
						Add(new TFlex.Drawing.Point(data.Preview2DRims[rimIndex].Points[0].X, data.Preview2DRims[rimIndex].Points[1].Y));
					plotGraphicsControl.Series[entityIndexInPreview].Points.
						Add(new TFlex.Drawing.Point(data.Preview2DRims[rimIndex].Points[5].X, data.Preview2DRims[rimIndex].Points[4].Y));
					plotGraphicsControl.Series[entityIndexInPreview].Points.
						Add(new TFlex.Drawing.Point(data.Preview2DRims[rimIndex].Points[5].X, 0));
					plotGraphicsControl.Series[entityIndexInPreview].Points.
						Add(new TFlex.Drawing.Point(data.Preview2DRims[rimIndex].Points[0].X, 0));
				}
				else
				{
					plotGraphicsControl.Series[entityIndexInPreview].Points.
							Add(new TFlex.Drawing.Point(data.Preview2DRims[rimIndex].Points[0].X, 0));
					plotGraphicsControl.Series[entityIndexInPreview].Points.
							Add(new TFlex.Drawing.Point(data.Preview2DRims[rimIndex].Points[0].X, data.Preview2DRims[rimIndex].Points[1].Y));
					plotGraphicsControl.Series[entityIndexInPreview].Points.
							Add(new TFlex.Drawing.Point(data.Preview2DRims[rimIndex].Points[3].X, data.Preview2DRims[rimIndex].Points[2].Y));
					plotGraphicsControl.Series[entityIndexInPreview].Points.
							Add(new TFlex.Drawing.Point(data.Preview2DRims[rimIndex].Points[3].X, 0));
					plotGraphicsControl.Series[entityIndexInPreview].Points.
							Add(new TFlex.Drawing.Point(data.Preview2DRims[rimIndex].Points[0].X, 0));
				}
				// The left view here spans P0.Y to P1.Y, unlike the bound bevel rim, which spans
				// P0.Y to P3.Y.
				List<Point2D> profile = GetProfileRotationSection(data.Preview2DRims[rimIndex].Points[0].Y, data.Preview2DRims[rimIndex].Points[1].Y);
				for (int i = 0; i < profile.Count; i++)
				{
					plotGraphicsControl.Series[entityIndexInPreview + leftViewContourIndex].Points.
						Add(new TFlex.Drawing.Point(profile[i].X, profile[i].Y));
				}
			}

			// External cylindrical gear on the rim: besides the plain outline and base box, it
			// draws a tooth band hanging from the top edge P1-P2 into series +2 and a pitch label
			// line into series +3.
			void AddExternalCylindricalRim()
			{
				for (int i = 0; i < data.Preview2DRims[rimIndex].Points.Count; i++)
				{
					plotGraphicsControl.Series[entityIndexInPreview + 1].Points.
						Add(new TFlex.Drawing.Point(data.Preview2DRims[rimIndex].Points[i].X, data.Preview2DRims[rimIndex].Points[i].Y));
				}
				plotGraphicsControl.Series[entityIndexInPreview].Points.
							Add(new TFlex.Drawing.Point(data.Preview2DRims[rimIndex].Points[0].X, 0));
				plotGraphicsControl.Series[entityIndexInPreview].Points.
							Add(new TFlex.Drawing.Point(data.Preview2DRims[rimIndex].Points[0].X, data.Preview2DRims[rimIndex].Points[1].Y));
				plotGraphicsControl.Series[entityIndexInPreview].Points.
							Add(new TFlex.Drawing.Point(data.Preview2DRims[rimIndex].Points[3].X, data.Preview2DRims[rimIndex].Points[2].Y));
				plotGraphicsControl.Series[entityIndexInPreview].Points.
							Add(new TFlex.Drawing.Point(data.Preview2DRims[rimIndex].Points[3].X, 0));
				plotGraphicsControl.Series[entityIndexInPreview].Points.
							Add(new TFlex.Drawing.Point(data.Preview2DRims[rimIndex].Points[0].X, 0));
				// Tooth height is the radial depth between the outer and foot diameters, and the
				// label sits at the pitch radius, which toothFootDiameter holds as pitch diameter
				// / 2. For example, rOD = 100, foot diameter 80 and pitch diameter 90 give
				// toothHeight = 10 and a label at Y = 45.
				double toothHeight = (data.RimModelDatas[rimIndex].RimOuterDiameter_rOD - data.RimModelDatas[rimIndex].RimCylindricalExternalToothFootDiameter) / 2;
				double toothFootDiameter = data.RimModelDatas[rimIndex].RimCylindricalExternalToothPitchDiameter / 2;
				LineSegment label = new LineSegment(new Point2D(data.Preview2DRims[rimIndex].Points[1].X, toothFootDiameter),
					new Point2D(data.Preview2DRims[rimIndex].Points[2].X, toothFootDiameter));
				// Both label ends are moved by CommonData.AxisOffset in the Outward direction of
				// LineSegment.StartOffset and EndOffset.
				Point2D startOffsetLabel = LineSegment.StartOffset(label,
					CommonData.AxisOffset, LineSegment.LineOffsetDirection.Outward);
				Point2D endOffsetLabel = LineSegment.EndOffset(label,
					CommonData.AxisOffset, LineSegment.LineOffsetDirection.Outward);
				// Closed band: from P1 lowered by toothHeight up to P1, along the top to P2, down
				// by toothHeight, and back to the start.
				plotGraphicsControl.Series[entityIndexInPreview + 2].Points.
							Add(new TFlex.Drawing.Point(data.Preview2DRims[rimIndex].Points[1].X, data.Preview2DRims[rimIndex].Points[1].Y - toothHeight));
				plotGraphicsControl.Series[entityIndexInPreview + 2].Points.
							Add(new TFlex.Drawing.Point(data.Preview2DRims[rimIndex].Points[1].X, data.Preview2DRims[rimIndex].Points[1].Y));
				plotGraphicsControl.Series[entityIndexInPreview + 2].Points.
							Add(new TFlex.Drawing.Point(data.Preview2DRims[rimIndex].Points[2].X, data.Preview2DRims[rimIndex].Points[2].Y));
				plotGraphicsControl.Series[entityIndexInPreview + 2].Points.
							Add(new TFlex.Drawing.Point(data.Preview2DRims[rimIndex].Points[2].X, data.Preview2DRims[rimIndex].Points[2].Y - toothHeight));
				plotGraphicsControl.Series[entityIndexInPreview + 2].Points.
							Add(new TFlex.Drawing.Point(data.Preview2DRims[rimIndex].Points[1].X, data.Preview2DRims[rimIndex].Points[1].Y - toothHeight));
				plotGraphicsControl.Series[entityIndexInPreview + 3].Points.
							Add(new TFlex.Drawing.Point(startOffsetLabel.X, startOffsetLabel.Y));
				plotGraphicsControl.Series[entityIndexInPreview + 3].Points.
							Add(new TFlex.Drawing.Point(endOffsetLabel.X, endOffsetLabel.Y));
			}

			// Internal cylindrical gear: the band is built on points 3 and 4 and grows upward from
			// them by the tooth height, instead of downward from the top edge.
			void AddInternalCylindricalRim()
			{
				for (int i = 0; i < data.Preview2DRims[rimIndex].Points.Count; i++)
				{
					plotGraphicsControl.Series[entityIndexInPreview + 1].Points.
						Add(new TFlex.Drawing.Point(data.Preview2DRims[rimIndex].Points[i].X, data.Preview2DRims[rimIndex].Points[i].Y));
				}
				plotGraphicsControl.Series[entityIndexInPreview].Points.
							Add(new TFlex.Drawing.Point(data.Preview2DRims[rimIndex].Points[0].X, 0));
				plotGraphicsControl.Series[entityIndexInPreview].Points.
							Add(new TFlex.Drawing.Point(data.Preview2DRims[rimIndex].Points[0].X, data.Preview2DRims[rimIndex].Points[1].Y));
				plotGraphicsControl.Series[entityIndexInPreview].Points.
							Add(new TFlex.Drawing.Point(data.Preview2DRims[rimIndex].Points[3].X, data.Preview2DRims[rimIndex].Points[2].Y));
				plotGraphicsControl.Series[entityIndexInPreview].Points.
							Add(new TFlex.Drawing.Point(data.Preview2DRims[rimIndex].Points[3].X, 0));
				plotGraphicsControl.Series[entityIndexInPreview].Points.
							Add(new TFlex.Drawing.Point(data.Preview2DRims[rimIndex].Points[0].X, 0));
				// Tooth height is half of (internal foot diameter - inner tooth diameter), and the
				// label sits at half the internal pitch diameter. For example, a foot diameter of
				// 120 and an inner tooth diameter of 100 give toothHeight = 10, so the band spans
				// P3.Y to P3.Y + 10.
				double toothHeight = (data.RimModelDatas[rimIndex].RimCylindricalInternalToothFootDiameter - data.RimModelDatas[rimIndex].RimInnerToothDiameter_rITD) / 2;
				double toothFootDiameter = data.RimModelDatas[rimIndex].RimCylindricalInternalToothPitchDiameter / 2;
				int upPointIndex = 3;
				int downPointIndex = 4;
				Point2D firstPoint = new Point2D(data.Preview2DRims[rimIndex].Points[upPointIndex].X, data.Preview2DRims[rimIndex].Points[upPointIndex].Y);
				Point2D secondPoint = new Point2D(data.Preview2DRims[rimIndex].Points[downPointIndex].X, data.Preview2DRims[rimIndex].Points[downPointIndex].Y);
				LineSegment label = new LineSegment(new Point2D(data.Preview2DRims[rimIndex].Points[upPointIndex].X, toothFootDiameter),
					new Point2D(data.Preview2DRims[rimIndex].Points[downPointIndex].X, toothFootDiameter));
				Point2D startOffsetLabel = LineSegment.StartOffset(label,
					CommonData.AxisOffset, LineSegment.LineOffsetDirection.Outward);
				Point2D endOffsetLabel = LineSegment.EndOffset(label,
					CommonData.AxisOffset, LineSegment.LineOffsetDirection.Outward);
				// After closing the band at firstPoint, the path drops to the axis under P3, runs
				// along the axis to P4.X and climbs back to P4. The one series therefore also
				// outlines the region under the band down to the axis.
				plotGraphicsControl.Series[entityIndexInPreview + 2].Points.
							Add(new TFlex.Drawing.Point(firstPoint.X, firstPoint.Y));
				plotGraphicsControl.Series[entityIndexInPreview + 2].Points.
							Add(new TFlex.Drawing.Point(firstPoint.X, firstPoint.Y + toothHeight));
				plotGraphicsControl.Series[entityIndexInPreview + 2].Points.
							Add(new TFlex.Drawing.Point(secondPoint.X, secondPoint.Y + toothHeight));
				plotGraphicsControl.Series[entityIndexInPreview + 2].Points.
							Add(new TFlex.Drawing.Point(secondPoint.X, secondPoint.Y));
				plotGraphicsControl.Series[entityIndexInPreview + 2].Points.
							Add(new TFlex.Drawing.Point(firstPoint.X, firstPoint.Y));
				plotGraphicsControl.Series[entityIndexInPreview + 2].Points.
							Add(new TFlex.Drawing.Point(firstPoint.X, 0));
				plotGraphicsControl.Series[entityIndexInPreview + 2].Points.
							Add(new TFlex.Drawing.Point(secondPoint.X, 0));
				plotGraphicsControl.Series[entityIndexInPreview + 2].Points.
							Add(new TFlex.Drawing.Point(secondPoint.X, secondPoint.Y));
				plotGraphicsControl.Series[entityIndexInPreview + 3].Points.
							Add(new TFlex.Drawing.Point(startOffsetLabel.X, startOffsetLabel.Y));
				plotGraphicsControl.Series[entityIndexInPreview + 3].Points.
							Add(new TFlex.Drawing.Point(endOffsetLabel.X, endOffsetLabel.Y));
			}

			// Bound bevel rim: the outline goes to +1, and the base box passes through P0 and P5
			// at their own heights. The tooth region, bounded by the cone lines, goes to +2, and a
			// label along the pitch cone goes to +3.
			void AddBevelRim()
			{
				for (int i = 0; i < data.Preview2DRims[rimIndex].Points.Count; i++)
				{
					plotGraphicsControl.Series[entityIndexInPreview + 1].Points.
						Add(new TFlex.Drawing.Point(data.Preview2DRims[rimIndex].Points[i].X, data.Preview2DRims[rimIndex].Points[i].Y));
				}
				plotGraphicsControl.Series[entityIndexInPreview].Points.
							Add(new TFlex.Drawing.Point(data.Preview2DRims[rimIndex].Points[0].X, 0));
				plotGraphicsControl.Series[entityIndexInPreview].Points.
							Add(new TFlex.Drawing.Point(data.Preview2DRims[rimIndex].Points[0].X, data.Preview2DRims[rimIndex].Points[0].Y));
				plotGraphicsControl.Series[entityIndexInPreview].Points.
							Add(new TFlex.Drawing.Point(data.Preview2DRims[rimIndex].Points[5].X, data.Preview2DRims[rimIndex].Points[5].Y));
				plotGraphicsControl.Series[entityIndexInPreview].Points.
							Add(new TFlex.Drawing.Point(data.Preview2DRims[rimIndex].Points[5].X, 0));
				plotGraphicsControl.Series[entityIndexInPreview].Points.
							Add(new TFlex.Drawing.Point(data.Preview2DRims[rimIndex].Points[0].X, 0));
				// The lower edge line runs through P1 and P2 (downPointIndex - 1 and
				// downPointIndex), and the upper one runs through P4 and P3. The cone lines cut
				// these two lines to give the tooth region's corners.
				int downPointIndex = 2;
				int upPointIndex = 3;
				Point2D downPoint = new Point2D(data.Preview2DRims[rimIndex].Points[downPointIndex - 1].X, data.Preview2DRims[rimIndex].Points[downPointIndex - 1].Y);
				Point2D downPoint2 = new Point2D(data.Preview2DRims[rimIndex].Points[downPointIndex].X, data.Preview2DRims[rimIndex].Points[downPointIndex].Y);
				Point2D upPoint = new Point2D(data.Preview2DRims[rimIndex].Points[upPointIndex].X, data.Preview2DRims[rimIndex].Points[upPointIndex].Y);
				Point2D upPoint2 = new Point2D(data.Preview2DRims[rimIndex].Points[upPointIndex + 1].X, data.Preview2DRims[rimIndex].Points[upPointIndex + 1].Y);
				ConstructionLine lowerEdgeLine = new ConstructionLine(downPoint, downPoint2);
				ConstructionLine upperEdgeLine = new ConstructionLine(upPoint2, upPoint);
				// Cone start positions on the axis. They stay 0 unless the gear is moved to the
				// wheel. In that case they are RimOriginXValue - LeadingOffsetX, or
				// RimOriginXValue + LeadingOffsetX + rL when the crown is reversed. For example,
				// origin 100, LeadingOffsetX 5 and rL 30 give 95 normally and 135 reversed.
				// Leading and trailing values are assigned the same expression in every branch.
				double leadingOffsetX = 0;
				double trailingOffsetX = 0;
				double directionalMultiplier = 1;
				if (data.RimModelDatas[rimIndex].TypeOfBindingWithGear == TypeOfBindingWithGear.MoveGearToWheel)
				{
					leadingOffsetX = -data.RimModelDatas[rimIndex].LeadingOffsetX + data.RimModelDatas[rimIndex].RimOriginXValue;
					trailingOffsetX = -data.RimModelDatas[rimIndex].LeadingOffsetX + data.RimModelDatas[rimIndex].RimOriginXValue;
					if (data.RimModelDatas[rimIndex].IsGearCrownReversed)
					{
						leadingOffsetX = data.RimModelDatas[rimIndex].LeadingOffsetX + data.RimModelDatas[rimIndex].RimLength_rL + data.RimModelDatas[rimIndex].RimOriginXValue;
						trailingOffsetX = data.RimModelDatas[rimIndex].LeadingOffsetX + data.RimModelDatas[rimIndex].RimLength_rL + data.RimModelDatas[rimIndex].RimOriginXValue;
					}
				}
				// The angle sign flip applies for any binding type, while the offsets above change
				// only when the gear is moved to the wheel.
				if (data.RimModelDatas[rimIndex].IsGearCrownReversed)
				{
					directionalMultiplier = -1;
				}
				// The cone lines start on the axis at the offset X and lean at 180 minus the
				// angle. When the crown is reversed, directionalMultiplier flips the sign of the angle. For example,
				// a pitch angle of 30 gives a line at 150 degrees normally and at 210 degrees when
				// reversed.
				ConstructionLine LeadingCone = new ConstructionLine(new Point2D(leadingOffsetX, 0), 180 - directionalMultiplier * data.RimModelDatas[rimIndex].ConePitchAngle_delta);
				ConstructionLine TrailingCone = new ConstructionLine(new Point2D(trailingOffsetX, 0), 180 - directionalMultiplier * data.RimModelDatas[rimIndex].ConeFootAngle_deltaF);
				// leadingPitch and trailingPitch are where the lower and upper edges meet
				// TrailingCone, which is built on the foot angle. The two periphery points are
				// where the edges meet LeadingCone, which is built on the pitch angle. Each out
				// parameter replaces the Point2D created just before it.
				Point2D leadingPitch = new Point2D();
				Point2D.LinesIntersection(lowerEdgeLine, TrailingCone, out leadingPitch);
				Point2D trailingPitch = new Point2D();
				Point2D.LinesIntersection(upperEdgeLine, TrailingCone, out trailingPitch);
				Point2D leadingPitchPeriphery = new Point2D();
				Point2D.LinesIntersection(lowerEdgeLine, LeadingCone, out leadingPitchPeriphery);
				Point2D trailingPitchPeriphery = new Point2D();
				Point2D.LinesIntersection(upperEdgeLine, LeadingCone, out trailingPitchPeriphery);
				// Point where the pitch-angle cone crosses the axis; it becomes the label's start
				// when the hint asks for the pitch cone top distance.
				Point2D AxisIntersectionPoint = new Point2D(LeadingCone.XValueIntersectionWithAxis, 0);
				// Tooth region: a closed quadrilateral from the lower edge's foot-cone crossing to
				// P2, then P3, then the upper edge's foot-cone crossing, and back to the start.
				plotGraphicsControl.Series[entityIndexInPreview + 2].Points.
							Add(new TFlex.Drawing.Point(leadingPitch.X, leadingPitch.Y));
				plotGraphicsControl.Series[entityIndexInPreview + 2].Points.
							Add(new TFlex.Drawing.Point(downPoint2.X, downPoint2.Y));
				plotGraphicsControl.Series[entityIndexInPreview + 2].Points.
							Add(new TFlex.Drawing.Point(upPoint.X, upPoint.Y));
				plotGraphicsControl.Series[entityIndexInPreview + 2].Points.
							Add(new TFlex.Drawing.Point(trailingPitch.X, trailingPitch.Y));
				plotGraphicsControl.Series[entityIndexInPreview + 2].Points.
							Add(new TFlex.Drawing.Point(leadingPitch.X, leadingPitch.Y));
				LineSegment label;
				Point2D courseStart;
				// Normally the label runs between the pitch cone's crossings with the two edges
				// and is moved outward at both ends. When WheelRimPitchConeTopDistance is the
				// active hint, the label starts exactly at the cone's axis crossing and only its
				// far end is offset.
				if (data.PreviewHint.GetHint() != WheelElementConstructionHint.WheelRimPitchConeTopDistance)
				{
					label = new LineSegment(leadingPitchPeriphery,
								trailingPitchPeriphery);
					courseStart = LineSegment.StartOffset(label,
								CommonData.AxisOffset, LineSegment.LineOffsetDirection.Outward);
				}
				else
				{
					label = new LineSegment(AxisIntersectionPoint,
								trailingPitchPeriphery);
					courseStart = AxisIntersectionPoint;
				}
				Point2D courseEnd = LineSegment.EndOffset(label,
							CommonData.AxisOffset, LineSegment.LineOffsetDirection.Outward);
				plotGraphicsControl.Series[entityIndexInPreview + 3].Points.
							Add(new TFlex.Drawing.Point(courseStart.X, courseStart.Y));
				plotGraphicsControl.Series[entityIndexInPreview + 3].Points.
							Add(new TFlex.Drawing.Point(courseEnd.X, courseEnd.Y));
			}

			// Worm-type rim with three cases. EntityIndex 1 draws the worm wheel with throat arcs.
			// A globoid worm draws the same shapes from its globoid dimensions. Any other case
			// draws a plain outline with a straight tooth band, like the external cylindrical rim.
			void AddWormRim()
			{
				// When the gear is moved to the wheel, the throat circles get X = rL / 2 and
				// rimLeadingY takes RimOriginXValue, which is later used as an X shift of the
				// outline. Otherwise both values are 0.
				double bindingGearOffsetX = 0;
				double rimLeadingY = 0;
				if (data.RimModelDatas[rimIndex].TypeOfBindingWithGear == TypeOfBindingWithGear.MoveGearToWheel)
				{
					bindingGearOffsetX = data.RimModelDatas[rimIndex].RimLength_rL / 2;
					rimLeadingY = data.RimModelDatas[rimIndex].RimOriginXValue;
				}
				if (data.RimModelDatas[rimIndex].EntityIndex == 1)
				{
					// The throat circles share the centre (bindingGearOffsetX, pointX), where
					// pointX = tip radius + throat form radius. Their radii are chosen so that
					// their lowest points lie on the tip, foot and pitch radii. For example, a tip
					// diameter of 200 and a throat radius of 20 give pointX = 120. A foot diameter
					// of 180 then gives a bottom-circle radius of 30 (lowest at 90), and a pitch
					// diameter of 190 gives a radius of 25 (lowest at 95).
					double pointX = data.RimModelDatas[rimIndex].WormWheelTipDiameter / 2 + data.RimModelDatas[rimIndex].WormWheelThroatFormRadius;
					Circle throatCircle = new Circle(data.RimModelDatas[rimIndex].WormWheelThroatFormRadius, bindingGearOffsetX, pointX);
					Circle throatBottomCircle = new Circle(pointX - data.RimModelDatas[rimIndex].WormWheelFootDiameter / 2, bindingGearOffsetX, pointX);
					Circle throatPitchCircle = new Circle(pointX - data.RimModelDatas[rimIndex].WormWheelPitchDiameter / 2, bindingGearOffsetX, pointX);
					// Each shape is computed on the outline passed through RegionTopBind with
					// -rimLeadingY. The result is then moved by (rimLeadingY, 0) with
					// Point2D.OffsetPoints.
					List<Point2D> wormBody = Point2D.OffsetPoints(GetWormWheelMainBody(RegionTopBind(data.Preview2DRims[rimIndex].Points, -rimLeadingY, 0), throatCircle),
						rimLeadingY, 0);
					List<Point2D> wormTooth = Point2D.OffsetPoints(GetWormWheelTooth(RegionTopBind(data.Preview2DRims[rimIndex].Points, -rimLeadingY, 0), throatCircle, throatBottomCircle),
						rimLeadingY, 0);
					List<Point2D> wormToothAxis = Point2D.OffsetPoints(GetWormWheelToothAxis(RegionTopBind(data.Preview2DRims[rimIndex].Points, -rimLeadingY, 0), throatPitchCircle),
						rimLeadingY, 0);
					for (int i = 0; i < wormBody.Count; i++)
					{
						plotGraphicsControl.Series[entityIndexInPreview + 1].Points.
							Add(new TFlex.Drawing.Point(wormBody[i].X, wormBody[i].Y));
					}
					for (int i = 0; i < wormTooth.Count; i++)
					{
						plotGraphicsControl.Series[entityIndexInPreview + 2].Points.
							Add(new TFlex.Drawing.Point(wormTooth[i].X, wormTooth[i].Y));
					}
					for (int i = 0; i < wormToothAxis.Count; i++)
					{
						plotGraphicsControl.Series[entityIndexInPreview + 3].Points.
							Add(new TFlex.Drawing.Point(wormToothAxis[i].X, wormToothAxis[i].Y));
					}
					// Compound rims also get a horizontal line at the inner radius rID / 2,
					// spanning P0.X to P3.X, in series +4. AddRim later paints that series in the
					// background colour.
					if (data.RimModelDatas[rimIndex].TypeOfRim == TypeOfRim.Compound)
					{
						plotGraphicsControl.Series[entityIndexInPreview + 4].Points.
							Add(new TFlex.Drawing.Point(data.Preview2DRims[rimIndex].Points[0].X, data.RimModelDatas[rimIndex].RimInnerDiameter_rID / 2));
						plotGraphicsControl.Series[entityIndexInPreview + 4].Points.
							Add(new TFlex.Drawing.Point(data.Preview2DRims[rimIndex].Points[3].X, data.RimModelDatas[rimIndex].RimInnerDiameter_rID / 2));
					}
				}
				else if (data.RimModelDatas[rimIndex].IsWormGearGloboid)
				{
					// Globoid case: the same construction from the globoid tip, throat form, foot
					// and pitch values, with no inner-diameter line.
					double pointX = data.RimModelDatas[rimIndex].GloboidWormTipDiameter / 2 + data.RimModelDatas[rimIndex].GloboidWormThroatFormRadius;
					Circle throatCircle = new Circle(data.RimModelDatas[rimIndex].GloboidWormThroatFormRadius, bindingGearOffsetX, pointX);
					Circle throatBottomCircle = new Circle(pointX - data.RimModelDatas[rimIndex].GloboidWormFootDiameter / 2, bindingGearOffsetX, pointX);
					Circle throatPitchCircle = new Circle(pointX - data.RimModelDatas[rimIndex].GloboidWormPitchDiameter / 2, bindingGearOffsetX, pointX);
					List<Point2D> wormBody = Point2D.OffsetPoints(GetWormWheelMainBody(RegionTopBind(data.Preview2DRims[rimIndex].Points, -rimLeadingY, 0), throatCircle),
						rimLeadingY, 0);
					List<Point2D> wormTooth = Point2D.OffsetPoints(GetWormWheelTooth(RegionTopBind(data.Preview2DRims[rimIndex].Points, -rimLeadingY, 0), throatCircle, throatBottomCircle),
						rimLeadingY, 0);
					List<Point2D> wormToothAxis = Point2D.OffsetPoints(GetWormWheelToothAxis(RegionTopBind(data.Preview2DRims[rimIndex].Points, -rimLeadingY, 0), throatPitchCircle),
						rimLeadingY, 0);
					for (int i = 0; i < wormBody.Count; i++)
					{
						plotGraphicsControl.Series[entityIndexInPreview + 1].Points.
							Add(new TFlex.Drawing.Point(wormBody[i].X, wormBody[i].Y));
					}
					for (int i = 0; i < wormTooth.Count; i++)
					{
						plotGraphicsControl.Series[entityIndexInPreview + 2].Points.
							Add(new TFlex.Drawing.Point(wormTooth[i].X, wormTooth[i].Y));
					}
					for (int i = 0; i < wormToothAxis.Count; i++)
					{
						plotGraphicsControl.Series[entityIndexInPreview + 3].Points.
							Add(new TFlex.Drawing.Point(wormToothAxis[i].X, wormToothAxis[i].Y));
					}
				}
				else
				{

					for (int i = 0; i < data.Preview2DRims[rimIndex].Points.Count; i++)
					{
						plotGraphicsControl.Series[entityIndexInPreview + 1].Points.
							Add(new TFlex.Drawing.Point(data.Preview2DRims[rimIndex].Points[i].X, data.Preview2DRims[rimIndex].Points[i].Y));
					}

					// Fallback: the tooth depth is half of (rOD - worm wheel foot diameter) and
					// the label lies at half the pitch diameter, as in the external cylindrical
					// rim.
					double toothHeight = (data.RimModelDatas[rimIndex].RimOuterDiameter_rOD - data.RimModelDatas[rimIndex].WormWheelFootDiameter) / 2;
					double pitchFootDiameter = data.RimModelDatas[rimIndex].WormWheelPitchDiameter / 2;
					plotGraphicsControl.Series[entityIndexInPreview + 2].Points.
								Add(new TFlex.Drawing.Point(data.Preview2DRims[rimIndex].Points[1].X, data.Preview2DRims[rimIndex].Points[1].Y - toothHeight));
					plotGraphicsControl.Series[entityIndexInPreview + 2].Points.
								Add(new TFlex.Drawing.Point(data.Preview2DRims[rimIndex].Points[1].X, data.Preview2DRims[rimIndex].Points[1].Y));
					plotGraphicsControl.Series[entityIndexInPreview + 2].Points.
								Add(new TFlex.Drawing.Point(data.Preview2DRims[rimIndex].Points[2].X, data.Preview2DRims[rimIndex].Points[2].Y));
					plotGraphicsControl.Series[entityIndexInPreview + 2].Points.
								Add(new TFlex.Drawing.Point(data.Preview2DRims[rimIndex].Points[2].X, data.Preview2DRims[rimIndex].Points[2].Y - toothHeight));
					plotGraphicsControl.Series[entityIndexInPreview + 2].Points.
								Add(new TFlex.Drawing.Point(data.Preview2DRims[rimIndex].Points[1].X, data.Preview2DRims[rimIndex].Points[1].Y - toothHeight));
					LineSegment label = new LineSegment(new Point2D(data.Preview2DRims[rimIndex].Points[1].X, pitchFootDiameter),
						new Point2D(data.Preview2DRims[rimIndex].Points[2].X, pitchFootDiameter));
					Point2D startOffsetLabel = LineSegment.StartOffset(label,
						CommonData.AxisOffset, LineSegment.LineOffsetDirection.Outward);
					Point2D endOffsetLabel = LineSegment.EndOffset(label,
						CommonData.AxisOffset, LineSegment.LineOffsetDirection.Outward);
					plotGraphicsControl.Series[entityIndexInPreview + 3].Points.
								Add(new TFlex.Drawing.Point(startOffsetLabel.X, startOffsetLabel.Y));
					plotGraphicsControl.Series[entityIndexInPreview + 3].Points.
								Add(new TFlex.Drawing.Point(endOffsetLabel.X, endOffsetLabel.Y));
				}
				// Base box for every worm case, following P0.Y and P3.Y rather than P1.Y and P2.Y.
				plotGraphicsControl.Series[entityIndexInPreview].Points.
							Add(new TFlex.Drawing.Point(data.Preview2DRims[rimIndex].Points[0].X, 0));
				plotGraphicsControl.Series[entityIndexInPreview].Points.
							Add(new TFlex.Drawing.Point(data.Preview2DRims[rimIndex].Points[0].X, data.Preview2DRims[rimIndex].Points[0].Y));
				plotGraphicsControl.Series[entityIndexInPreview].Points.
							Add(new TFlex.Drawing.Point(data.Preview2DRims[rimIndex].Points[3].X, data.Preview2DRims[rimIndex].Points[3].Y));
				plotGraphicsControl.Series[entityIndexInPreview].Points.
							Add(new TFlex.Drawing.Point(data.Preview2DRims[rimIndex].Points[3].X, 0));
				plotGraphicsControl.Series[entityIndexInPreview].Points.
							Add(new TFlex.Drawing.Point(data.Preview2DRims[rimIndex].Points[0].X, 0));
			}

			// Draws the left-view rotation section between the heights of two outline points into
			// the current contour series. AddRim passes 0 and 3 for bound bevel rims and 0 and 1
			// otherwise.
			void AddLeftViewRim(int innerPointIndex, int outerPointIndex)
			{
				List<Point2D> profile = GetProfileRotationSection(data.Preview2DRims[rimIndex].Points[innerPointIndex].Y,
								data.Preview2DRims[rimIndex].Points[outerPointIndex].Y);
				for (int i = 0; i < profile.Count; i++)
				{
					plotGraphicsControl.Series[entityIndexInPreview + leftViewContourIndex].Points.
						Add(new TFlex.Drawing.Point(profile[i].X, profile[i].Y));
				}
			}

			// Replaces the part of the outline between its first two crossings with throatCircle
			// by an arc. Segments are scanned in order, and a crossing of a segment's infinite
			// line is kept only if it lies on the segment. The first two crossings kept become
			// throatPoint1 and throatPoint2, each with its segment index. A null circle returns
			// the outline unchanged.
			List<Point2D> GetWormWheelMainBody(List<DataPoint> inputPoints, Circle throatCircle)
			{
				if (throatCircle == null)
				{
					return ConvertDataPointsToPoint2Ds(inputPoints);
				}

				List<Point2D> points = new List<Point2D>();
				List<LineSegment> lineSegments = GetBodyLineSegments(ConvertDataPointsToPoint2Ds(inputPoints));

				Point2D throatPoint1 = null;
				Point2D throatPoint2 = null;
				int throat1SegmentIndex = -1;
				int throat2SegmentIndex = -1;
				for (int i = 0; i < lineSegments.Count; i++)
				{
					// The scan stops once both crossings are known, so later segments are not
					// tested.
					if (throatPoint1 != null && throatPoint2 != null)
					{
						break;
					}
					Point2D point1, point2;
					Point2D.LineCircleIntersection(new ConstructionLine(lineSegments[i]), throatCircle, out point1, out point2);
					// point1 is checked before point2, so when both crossings fall on one segment
					// they are stored in the order LineCircleIntersection returns them.
					if (point1 != null)
					{
						if (lineSegments[i].IsPointOnLine(point1))
						{
							if (throatPoint1 == null)
							{
								throatPoint1 = point1;
								throat1SegmentIndex = i;
							}
							else
							{
								if (throatPoint2 != null)
								{
									break;
								}
								else
								{
									throatPoint2 = point1;
									throat2SegmentIndex = i;
								}
							}
						}
					}
					if (point2 != null)
					{
						if (lineSegments[i].IsPointOnLine(point2))
						{
							if (throatPoint1 == null)
							{
								throatPoint1 = point2;
								throat1SegmentIndex = i;
							}
							else
							{
								// If point1 already filled the second slot on this segment, a
								// further crossing from point2 ends the scan instead of
								// overwriting it.
								if (throatPoint2 != null)
								{
									break;
								}
								else
								{
									throatPoint2 = point2;
									throat2SegmentIndex = i;
								}
							}
						}
					}
				}

				// A circle that misses the outline or meets it only once leaves the outline as it
				// was.
				if (throatPoint1 == null || throatPoint2 == null)
				{
					return ConvertDataPointsToPoint2Ds(inputPoints);
				}

				List<Point2D> throatPoints = GetPointsOnCircle2(throatPoint1, throatPoint2, throatCircle, false);

				// Segments before the first crossing are copied as start and end pairs, so shared
				// corners appear twice in the result. The crossing segment adds only its start
				// point, and the arc follows from there.
				for (int i = 0; i < throat1SegmentIndex; i++)
				{
					points.Add(new Point2D(lineSegments[i].startPoint.X, lineSegments[i].startPoint.Y));
					points.Add(new Point2D(lineSegments[i].endPoint.X, lineSegments[i].endPoint.Y));
				}
				points.Add(new Point2D(lineSegments[throat1SegmentIndex].startPoint.X,
					lineSegments[throat1SegmentIndex].startPoint.Y));
				for (int i = 0; i < throatPoints.Count; i++)
				{
					points.Add(throatPoints[i]);
				}
				// After the arc, the second crossing segment adds only its end point, and the
				// remaining segments are copied in pairs. Segments between the two crossings are
				// dropped.
				points.Add(new Point2D(lineSegments[throat2SegmentIndex].endPoint.X,
					lineSegments[throat2SegmentIndex].endPoint.Y));
				for (int i = throat2SegmentIndex + 1; i < lineSegments.Count; i++)
				{
					points.Add(new Point2D(lineSegments[i].startPoint.X, lineSegments[i].startPoint.Y));
					points.Add(new Point2D(lineSegments[i].endPoint.X, lineSegments[i].endPoint.Y));
				}

				return points;
			}

			// Builds the closed tooth region between throatCircle and throatBottomCircle.
			// Crossings with each circle are found with the same scan rules as
			// GetWormWheelMainBody. The plain outline is returned when either circle is null or
			// crosses fewer than twice.
			List<Point2D> GetWormWheelTooth(List<DataPoint> inputPoints, Circle throatCircle, Circle throatBottomCircle)
			{
				if (throatCircle == null || throatBottomCircle == null)
				{
					return ConvertDataPointsToPoint2Ds(inputPoints);
				}

				List<Point2D> points = new List<Point2D>();
				List<LineSegment> lineSegments = GetBodyLineSegments(ConvertDataPointsToPoint2Ds(inputPoints));

				Point2D throatPoint1 = null;
				Point2D throatPoint2 = null;
				Point2D throatBottomPoint1 = null;
				Point2D throatBottomPoint2 = null;
				int throat1SegmentIndex = -1;
				int throat2SegmentIndex = -1;
				int throatBottom1SegmentIndex = -1;
				int throatBottom2SegmentIndex = -1;
				for (int i = 0; i < lineSegments.Count; i++)
				{
					if (throatPoint1 != null && throatPoint2 != null)
					{
						break;
					}
					Point2D point1, point2;
					Point2D.LineCircleIntersection(new ConstructionLine(lineSegments[i]), throatCircle, out point1, out point2);
					if (point1 != null)
					{
						if (lineSegments[i].IsPointOnLine(point1))
						{
							if (throatPoint1 == null)
							{
								throatPoint1 = point1;
								throat1SegmentIndex = i;
							}
							else
							{
								if (throatPoint2 != null)
								{
									break;
								}
								else
								{
									throatPoint2 = point1;
									throat2SegmentIndex = i;
								}
							}
						}
					}
					if (point2 != null)
					{
						if (lineSegments[i].IsPointOnLine(point2))
						{
							if (throatPoint1 == null)
							{
								throatPoint1 = point2;
								throat1SegmentIndex = i;
							}
							else
							{
								if (throatPoint2 != null)
								{
									break;
								}
								else
								{
									throatPoint2 = point2;
									throat2SegmentIndex = i;
								}
							}
						}
					}
				}
				// A second scan applies the same rules and stop conditions to the bottom circle,
				// with its own slots and segment indices.
				for (int i = 0; i < lineSegments.Count; i++)
				{
					if (throatBottomPoint1 != null && throatBottomPoint2 != null)
					{
						break;
					}
					Point2D point1, point2;
					Point2D.LineCircleIntersection(new ConstructionLine(lineSegments[i]), throatBottomCircle, out point1, out point2);
					if (point1 != null)
					{
						if (lineSegments[i].IsPointOnLine(point1))
						{
							if (throatBottomPoint1 == null)
							{
								throatBottomPoint1 = point1;
								throatBottom1SegmentIndex = i;
							}
							else
							{
								if (throatBottomPoint2 != null)
								{
									break;
								}
								else
								{
									throatBottomPoint2 = point1;
									throatBottom2SegmentIndex = i;
								}
							}
						}
					}
					if (point2 != null)
					{
						if (lineSegments[i].IsPointOnLine(point2))
						{
							if (throatBottomPoint1 == null)
							{
								throatBottomPoint1 = point2;
								throatBottom1SegmentIndex = i;
							}
							else
							{
								if (throatBottomPoint2 != null)
								{
									break;
								}
								else
								{
									throatBottomPoint2 = point2;
									throatBottom2SegmentIndex = i;
								}
							}
						}
					}
				}

				if (throatPoint1 == null || throatPoint2 == null || throatBottomPoint1 == null || throatBottomPoint2 == null)
				{
					return ConvertDataPointsToPoint2Ds(inputPoints);
				}

				List<Point2D> throatPoints;
				// Both arcs are sampled starting from the crossing with the larger X, so they run
				// the same way whichever crossing was found first.
				if (throatPoint1.X > throatPoint2.X)
				{
					throatPoints = GetPointsOnCircle2(throatPoint1, throatPoint2, throatCircle, false);
				}
				else
				{
					throatPoints = GetPointsOnCircle2(throatPoint2, throatPoint1, throatCircle, false);
				}

				List<Point2D> throatBottomPoints;
				if (throatBottomPoint1.X > throatBottomPoint2.X)
				{
					throatBottomPoints = GetPointsOnCircle2(throatBottomPoint1, throatBottomPoint2, throatBottomCircle, false);
				}
				else
				{
					throatBottomPoints = GetPointsOnCircle2(throatBottomPoint2, throatBottomPoint1, throatBottomCircle, false);
				}

				// The path is: start of the first bottom-crossing segment, the ends of segments up
				// to the first throat crossing, the throat arc, the ends of segments from the
				// second throat crossing up to the second bottom crossing, and then the bottom arc
				// in reverse to close the shape. The forward loops add points only when the bottom
				// crossing segment comes no later than the throat one.
				int segmentIndex = throatBottom1SegmentIndex;

				points.Add(new Point2D(lineSegments[segmentIndex].startPoint.X,
						lineSegments[segmentIndex].startPoint.Y));
				for (; segmentIndex < throat1SegmentIndex; segmentIndex++)
				{
					points.Add(new Point2D(lineSegments[segmentIndex].endPoint.X, lineSegments[segmentIndex].endPoint.Y));
				}
				for (int j = 0; j < throatPoints.Count; j++)
				{
					points.Add(throatPoints[j]);
				}
				segmentIndex = throat2SegmentIndex;
				for (; segmentIndex < throatBottom2SegmentIndex; segmentIndex++)
				{
					points.Add(new Point2D(lineSegments[segmentIndex].endPoint.X, lineSegments[segmentIndex].endPoint.Y));
				}
				for (int j = throatBottomPoints.Count - 1; j >= 0; j--)
				{
					points.Add(throatBottomPoints[j]);
				}

				return points;
			}

			// Builds the tooth's pitch line as an arc of throatPitchCircle between its first two
			// crossings with the outline, with each end moved along the circle by one step. The
			// outline is returned unchanged when the circle is null or crosses fewer than twice.
			// No segment indices are kept, since only the arc is returned.
			List<Point2D> GetWormWheelToothAxis(List<DataPoint> inputPoints, Circle throatPitchCircle)
			{
				if (throatPitchCircle == null)
				{
					return ConvertDataPointsToPoint2Ds(inputPoints);
				}

				List<Point2D> points = new List<Point2D>();
				List<LineSegment> lineSegments = GetBodyLineSegments(ConvertDataPointsToPoint2Ds(inputPoints));

				Point2D throatPitchPoint1 = null;
				Point2D throatPitchPoint2 = null;
				for (int i = 0; i < lineSegments.Count; i++)
				{
					if (throatPitchPoint1 != null && throatPitchPoint2 != null)
					{
						break;
					}
					Point2D point1, point2;
					Point2D.LineCircleIntersection(new ConstructionLine(lineSegments[i]), throatPitchCircle, out point1, out point2);
					if (point1 != null)
					{
						if (lineSegments[i].IsPointOnLine(point1))
						{
							if (throatPitchPoint1 == null)
							{
								throatPitchPoint1 = point1;
							}
							else
							{
								if (throatPitchPoint2 != null)
								{
									break;
								}
								else
								{
									throatPitchPoint2 = point1;
								}
							}
						}
					}
					if (point2 != null)
					{
						if (lineSegments[i].IsPointOnLine(point2))
						{
							if (throatPitchPoint1 == null)
							{
								throatPitchPoint1 = point2;
							}
							else
							{
								if (throatPitchPoint2 != null)
								{
									break;
								}
								else
								{
									throatPitchPoint2 = point2;
								}
							}
						}
					}
				}

				if (throatPitchPoint1 == null || throatPitchPoint2 == null)
				{
					return ConvertDataPointsToPoint2Ds(inputPoints);
				}

				Point2D startPoint;
				Point2D endPoint;

				// The crossing with the smaller X is moved with Clockwise (angle + step) and the
				// other with CounterClockwise (angle - step). The result therefore does not depend
				// on the order in which the crossings were found.
				if (throatPitchPoint1.X < throatPitchPoint2.X)
				{
					startPoint = GetOffsetPoint(throatPitchPoint1, throatPitchCircle, Circle.RotationOnCircle.Clockwise);
					endPoint = GetOffsetPoint(throatPitchPoint2, throatPitchCircle, Circle.RotationOnCircle.CounterClockwise);
				}
				else
				{
					startPoint = GetOffsetPoint(throatPitchPoint2, throatPitchCircle, Circle.RotationOnCircle.Clockwise);
					endPoint = GetOffsetPoint(throatPitchPoint1, throatPitchCircle, Circle.RotationOnCircle.CounterClockwise);
				}
				// Only the arc points go into the result; none of the outline's own points are
				// included.
				List<Point2D> throatPitchPoints = GetPointsOnCircle2(startPoint, endPoint, throatPitchCircle, false);
				for (int i = 0; i < throatPitchPoints.Count; i++)
				{
					points.Add(throatPitchPoints[i]);
				}

				return points;
			}

			// Moves a point along the circle by the angle step that GetRawAngleStep gives for
			// CommonData.AxisOffset. The point's angle comes from the line from the circle's
			// centre to the point; the step is added for Clockwise and subtracted otherwise.
			Point2D GetOffsetPoint(Point2D point, Circle circle, Circle.RotationOnCircle rotationOnCircle)
			{
				double step = GetRawAngleStep(circle, CommonData.AxisOffset);
				double angle = new ConstructionLine(new Point2D(circle.centerX, circle.centerY), point).Angle;
				if (rotationOnCircle == Circle.RotationOnCircle.Clockwise)
				{
					return circle.GetPointOnCircle(angle + step);
				}
				else
				{
					return circle.GetPointOnCircle(angle - step);
				}
			}
			// Bound rims are drawn by gear type. TypeOfGearOnRim.None and unlisted values add no
			// outline points, but their series still get colours and the left-view contour.
			if (data.RimModelDatas[rimIndex].HasBinding)
			{
				switch (data.RimModelDatas[rimIndex].TypeOfGearOnRim)
				{
					case TypeOfGearOnRim.Cylindrical:
						// The internal drawing is used only when the gear is internal and
						// EntityIndex is 1. Any other cylindrical case, including an internal gear
						// with another entity index, is drawn as external.
						if (!data.RimModelDatas[rimIndex].IsCylindricalGearExternal && data.RimModelDatas[rimIndex].EntityIndex == 1)
						{
							AddInternalCylindricalRim();
						}
						else
						{
							AddExternalCylindricalRim();
						}
						break;
					case TypeOfGearOnRim.Bevel:
						AddBevelRim();
						break;
					case TypeOfGearOnRim.Worm:
						AddWormRim();
						break;
					case TypeOfGearOnRim.Handwheel:
						AddHandwheelRim();
						break;
					case TypeOfGearOnRim.None:
						break;
					default:
						break;
				}
				// The tooth and label series are coloured even when the gear type drew nothing
				// into them.
				plotGraphicsControl.Series[entityIndexInPreview + 2].Color = CommonData.UnselectedColor;
				plotGraphicsControl.Series[entityIndexInPreview + 3].Color = CommonData.UnselectedColor;

				// Moves the contour slot past the tooth (+2) and label (+3) series to +4. On
				// compound rims it moves to +5, because +4 holds the inner-diameter line.
				leftViewContourIndex += 2;
				if (data.RimModelDatas[rimIndex].TypeOfRim == TypeOfRim.Compound)
				{
					plotGraphicsControl.Series[entityIndexInPreview + 4].Color = CommonData.BackgroundColor;
					leftViewContourIndex++;
				}
				// Bound bevel rims take the left view between P0.Y and P3.Y; other bound rims take
				// it between P0.Y and P1.Y.
				if (data.RimModelDatas[rimIndex].TypeOfGearOnRim == TypeOfGearOnRim.Bevel)
				{
					AddLeftViewRim(0, 3);
				}
				else
				{
					AddLeftViewRim(0, 1);
				}
			}
			else
			{
				// Without a binding, only bevel and handwheel rims get their own shapes, and every
				// other type, cylindrical and worm included, is drawn as a plain box. The contour
				// slot stays at +2 on this path.
				if (data.RimModelDatas[rimIndex].TypeOfGearOnRim == TypeOfGearOnRim.Bevel)
				{
					AddBevelDummyRim();
				}
				else if (data.RimModelDatas[rimIndex].TypeOfGearOnRim == TypeOfGearOnRim.Handwheel)
				{
					AddHandwheelRim();
				}
				else
				{
					AddDummyRim();
				}
			}
			// The rim outline and base box are coloured last, on both the bound and unbound paths.
			plotGraphicsControl.Series[entityIndexInPreview + 1].Color = CommonData.UnselectedColor;
			plotGraphicsControl.Series[entityIndexInPreview].Color = CommonData.UnselectedColor;
		}
	}
}
