/*
 * Builds the half cross-section of an outer ball-bearing ring as a closed contour: X runs across
 * the width from 0 to Length_B, and the third point coordinate is the radius. The raceway is cut
 * into the inner shoulder surface at D2/2, so the groove is traced in the 180° section, running
 * from x = B back to 0, and rises above the shoulder. When DesignVersion is 5, the outer surface
 * also gets a snap-ring groove and its right outer corner uses FilletRadius_r1. As in the inner
 * ring, each section starts where the previous one ended and the base method runs last.
 */
using System.Linq;
using TFlex.Gears.Plugin.Connector.Wheel;

namespace TFlex.Gears.Plugin.Connector.RollingBearing
{
	internal class OuterBallRadialRing : BallBearingRing
	{
		#region Parameters
		/// <summary>
		/// Диаметр по дорожке качения
		/// </summary>
		internal double TrackDiameter_D1 { get; set; }
		/// <summary>
		/// Радиус дорожки качения внешнего кольца
		/// </summary>
		internal double TrackRadius_R_outer { get; set; }
		/// <summary>
		/// Наружный диаметр
		/// </summary>
		internal double OuterDiameter_D { get; set; }
		/// <summary>
		/// Радиус галтели
		/// </summary>
		internal double FilletRadius_r1 { get; set; }
		/// <summary>
		/// Диаметр выступа
		/// </summary>
		internal double InnerShoulderDiameter_D2 { get; set; }
		/// <summary>
		/// Координата канавки под стопорное кольцо
		/// </summary>
		internal double SnapRingOffset_a { get; set; }
		/// <summary>
		/// Ширина канавки под стопорное кольцо
		/// </summary>
		internal double SnapRingGrooveWidth_b { get; set; }
		/// <summary>
		/// Диаметр дна канавки под стопорное кольцо
		/// </summary>
		internal double SnapRingGrooveInnerDiameter_D1 { get; set; }
		/// <summary>
		/// Радиус скругления канавки под стопорное кольцо
		/// </summary>
		internal double SnapRingGrooveRadius_r0 { get; set; }
		#endregion

		public override void CalculateOutParamenters()
		{
			// Inner shoulder line at radius D2/2.
			var line1 = new ConstructionLine(new Point2D(0, InnerShoulderDiameter_D2 / 2), new Point2D(Length_B, InnerShoulderDiameter_D2 / 2));
			// Raceway circle centred R below the track radius D1/2, so its highest point lies on
			// the track diameter.
			var line2 = new Circle(TrackRadius_R_outer, Length_B / 2, TrackDiameter_D1 / 2 - TrackRadius_R_outer);
			// Keeps the crossing left of B/2. Example: B=10, D2=40, D1=42, R=3 gives centre (5,
			// 18) and (x-5)^2 = 9 - 4, so x ≈ 2.764 at y = 20.
			var intersect = Point2D.LineCircleIntersectionWithConstrain(line1, line2, 0, Length_B / 2, 0, InnerShoulderDiameter_D2 / 2);
			var OG = new Point2D(Length_B / 2, TrackDiameter_D1 / 2 - TrackRadius_R_outer);
			var OG2 = new ConstructionLine(OG, intersect);
			var V2G = new ConstructionLine(new Point2D(Length_B / 2, 0), OG);
			// Tangent at the crossing, perpendicular to the radius OG2; where it meets the
			// vertical through B/2 is the groove apex, about y = 22.5 in the example.
			var upper = Point2D.GetPerpendicularThroughtAPoint(OG2, intersect);
			Point2D intersectOther = new Point2D();
			Point2D.LinesIntersection(V2G, upper, out intersectOther);
			// A fresh Parameters object on each call; all sections are created before any
			// ElementAt index is used.
			Parameters = new RotationEntityOutParameters();
			for (int i = 0; i < RollingBearingConstants.RingPartsNumber; i++)
			{
				Parameters.RotationEntitySections.Add(new RouteSection());
			}
			//Параметры сечений под углом 0°
			Parameters.RotationEntitySections.ElementAt(0).Section.Add(new PipePathPoint(0, 0, OuterDiameter_D / 2));
			// Snap-ring groove on the outer surface between x = B - a - b and x = B - a, going
			// down to SnapRingGrooveInnerDiameter_D1 / 2; with B=10, a=2, b=1 it spans x = 7..8.
			if (this.DesignVersion == 5)
			{
				Parameters.RotationEntitySections.ElementAt(0).Section.Add(new PipePathPoint(Length_B - SnapRingOffset_a - SnapRingGrooveWidth_b, 0, OuterDiameter_D / 2));
				Parameters.RotationEntitySections.ElementAt(0).Section.Add(new PipePathPoint(Length_B - SnapRingOffset_a - SnapRingGrooveWidth_b, 0, SnapRingGrooveInnerDiameter_D1 / 2));
				Parameters.RotationEntitySections.ElementAt(0).Section.Add(new PipePathPoint(Length_B - SnapRingOffset_a, 0, SnapRingGrooveInnerDiameter_D1 / 2));
				Parameters.RotationEntitySections.ElementAt(0).Section.Add(new PipePathPoint(Length_B - SnapRingOffset_a, 0, OuterDiameter_D / 2));
				// Points 2 and 3 are the two bottom corners of the groove, rounded with r0 only
				// after all four groove points exist.
				Parameters.RotationEntitySections.ElementAt(0).Section.ElementAt(2).Rounding = SnapRingGrooveRadius_r0;
				Parameters.RotationEntitySections.ElementAt(0).Section.ElementAt(3).Rounding = SnapRingGrooveRadius_r0;
			}
			// Closes the outer edge at x = B in both variants.
			Parameters.RotationEntitySections.ElementAt(0).Section.Add(new PipePathPoint(Length_B, 0, OuterDiameter_D / 2));
			//Параметры сечений под углом 45°
			Parameters.RotationEntitySections.ElementAt(1).Section.Add(new PipePathPoint(Length_B, 0, OuterDiameter_D / 2));
			Parameters.RotationEntitySections.ElementAt(1).Section.Add(new PipePathPoint(Length_B, 0, OuterDiameter_D / 2));
			//Параметры сечений под углом 90°
			Parameters.RotationEntitySections.ElementAt(2).Section.Add(new PipePathPoint(Length_B, 0, OuterDiameter_D / 2));
			Parameters.RotationEntitySections.ElementAt(2).Section.Add(new PipePathPoint(Length_B, 0, InnerShoulderDiameter_D2 / 2));
			//Параметры сечений под углом 135°
			Parameters.RotationEntitySections.ElementAt(3).Section.Add(new PipePathPoint(Length_B, 0, InnerShoulderDiameter_D2 / 2));
			Parameters.RotationEntitySections.ElementAt(3).Section.Add(new PipePathPoint(Length_B, 0, InnerShoulderDiameter_D2 / 2));
			//Параметры сечений под углом 180°
			Parameters.RotationEntitySections.ElementAt(4).Section.Add(new PipePathPoint(Length_B, 0, InnerShoulderDiameter_D2 / 2));
			// Traced right to left, so the mirrored crossing B - x (7.236 in the example) comes
			// before the apex and x itself comes after it.
			Parameters.RotationEntitySections.ElementAt(4).Section.Add(new PipePathPoint(Length_B - intersect.X, 0, InnerShoulderDiameter_D2 / 2));
			Parameters.RotationEntitySections.ElementAt(4).Section.Add(new PipePathPoint(Length_B / 2, 0, intersectOther.Y));
			// Rounding the apex with the raceway radius turns the two tangents back into the arc.
			Parameters.RotationEntitySections.ElementAt(4).Section.ElementAt(2).Rounding = TrackRadius_R_outer;
			Parameters.RotationEntitySections.ElementAt(4).Section.Add(new PipePathPoint(intersect.X, 0, InnerShoulderDiameter_D2 / 2));
			Parameters.RotationEntitySections.ElementAt(4).Section.Add(new PipePathPoint(0, 0, InnerShoulderDiameter_D2 / 2));
			//Параметры сечений под углом 225°
			Parameters.RotationEntitySections.ElementAt(5).Section.Add(new PipePathPoint(0, 0, InnerShoulderDiameter_D2 / 2));
			// Zero-length sections like this one, and those at 45°, 135° and 315°, mark the
			// corners that the roundings below refer to.
			Parameters.RotationEntitySections.ElementAt(5).Section.Add(new PipePathPoint(0, 0, InnerShoulderDiameter_D2 / 2));
			//Параметры сечений под углом 270°
			Parameters.RotationEntitySections.ElementAt(6).Section.Add(new PipePathPoint(0, 0, InnerShoulderDiameter_D2 / 2));//анклин
			Parameters.RotationEntitySections.ElementAt(6).Section.Add(new PipePathPoint(0, 0, OuterDiameter_D / 2));
			//Параметры сечений под углом 315°
			Parameters.RotationEntitySections.ElementAt(7).Section.Add(new PipePathPoint(0, 0, OuterDiameter_D / 2));//анклин!
			Parameters.RotationEntitySections.ElementAt(7).Section.Add(new PipePathPoint(0, 0, OuterDiameter_D / 2));
			//скругления галтелей
			if (this.DesignVersion == 5)
			{
				// Section 1 is the corner at (B, D/2), on the groove side of the outer surface;
				// version 5 gives it FilletRadius_r1 and every other version gives it
				// FilletRadius_r.
				Parameters.AddRounding(1, FilletRadius_r1);
			}
			else
			{
				Parameters.AddRounding(1, FilletRadius_r);
			}
			// Section 7 is the corner at (0, D/2).
			Parameters.AddRounding(7, FilletRadius_r); //обратить внимание! на здесь анклин
													   //неописанные скругления
			Parameters.AddRounding(3, UnspecifiedRadius_uR);
			// Sections 3 and 5 are the corners where the faces meet the inner shoulder at D2/2.
			Parameters.AddRounding(5, UnspecifiedRadius_uR);

			// Called last, after the contour and roundings are complete.
			base.CalculateOutParamenters();
		}
	}
}
