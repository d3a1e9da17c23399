/*
 * Builds the half cross-section of an inner ball-bearing ring as a closed contour: X runs across
 * the width from 0 to Length_B, and the third point coordinate is the radius.
 * CalculateOutParamenters first finds where the raceway arc meets the shoulder line. It then fills
 * sections 0 to 7 of a new Parameters object in order: shoulder with raceway, right face, bore,
 * left face. Each section starts at the point where the previous one ended, corner roundings are
 * added afterwards, and the base method runs last.
 */
using System.Linq;
using TFlex.Gears.Plugin.Connector.Wheel;

namespace TFlex.Gears.Plugin.Connector.RollingBearing
{
	internal class InnerBallRadialRing : BallBearingRing
	{
		#region Parameters
		/// <summary>
		/// Диаметр по дорожке качения
		/// </summary>
		internal double TrackDiameter_d1 { get; set; }
		/// <summary>
		/// Радиус дорожки качения внутреннего кольца
		/// </summary>
		internal double TrackRadius_R_inner { get; set; }
		/// <summary>
		/// Диаметр выступа
		/// </summary>
		internal double OuterShoulderDiameter_d2 { get; set; }
		/// <summary>
		/// Внутренний диаметр
		/// </summary>
		internal double InnerDiameter_d { get; set; }
		#endregion

		public override void CalculateOutParamenters()
		{
			// Shoulder line at radius d2/2 across the whole width.
			var line1 = new ConstructionLine(new Point2D(0, OuterShoulderDiameter_d2 / 2), new Point2D(Length_B, OuterShoulderDiameter_d2 / 2));
			// Raceway circle of radius R centred at x = B/2, lying R above the track radius d1/2,
			// so its lowest point touches the track diameter.
			var circle2 = new Circle(TrackRadius_R_inner, Length_B / 2, TrackDiameter_d1 / 2 + TrackRadius_R_inner);
			// The bounds 0..B/2 in x keep the left of the two crossings. Example: B=10, d2=30,
			// d1=28, R=3 gives centre (5, 17) and (x-5)^2 = 9 - 4, so x ≈ 2.764 at y = 15.
			var intersect = Point2D.LineCircleIntersectionWithConstrain(line1, circle2, 0, Length_B / 2, 0, OuterShoulderDiameter_d2 / 2);
			var OG = new Point2D(Length_B / 2, TrackDiameter_d1 / 2 + TrackRadius_R_inner);
			var OG2 = new ConstructionLine(OG, intersect);
			var V2G = new ConstructionLine(new Point2D(Length_B / 2, 0), OG);
			// Tangent to the raceway circle at the crossing, built as the perpendicular to the
			// radius OG2.
			var upper = Point2D.GetPerpendicularThroughtAPoint(OG2, intersect);
			Point2D intersectOther = new Point2D();
			// The tangent meets the vertical through B/2 at the apex of the groove polyline; in
			// the example the tangent slope is about -1.118, giving y ≈ 12.5.
			Point2D.LinesIntersection(V2G, upper, out intersectOther);
			// Parameters is replaced on every call, and one empty section is created per ring part
			// before any ElementAt index is used.
			Parameters = new RotationEntityOutParameters();
			for (int i = 0; i < RollingBearingConstants.RingPartsNumber; i++)
			{
				Parameters.RotationEntitySections.Add(new RouteSection());
			}
			//Параметры сечений под углом 0°
			Parameters.RotationEntitySections.ElementAt(0).Section.Add(new PipePathPoint(0, 0, OuterShoulderDiameter_d2 / 2));
			Parameters.RotationEntitySections.ElementAt(0).Section.Add(new PipePathPoint(intersect.X, 0, OuterShoulderDiameter_d2 / 2));
			// The groove is stored as two tangent lines meeting at this apex, and rounding that
			// corner with the raceway radius R restores the arc, tangent to the shoulder at both
			// crossings.
			Parameters.RotationEntitySections.ElementAt(0).Section.Add(new PipePathPoint(Length_B / 2, 0, intersectOther.Y));
			// Set only after the third point is added, since index 2 must already exist.
			Parameters.RotationEntitySections.ElementAt(0).Section.ElementAt(2).Rounding = TrackRadius_R_inner;
			// Mirror of the left crossing about B/2, e.g. 10 - 2.764 = 7.236.
			Parameters.RotationEntitySections.ElementAt(0).Section.Add(new PipePathPoint(Length_B - intersect.X, 0, OuterShoulderDiameter_d2 / 2));
			Parameters.RotationEntitySections.ElementAt(0).Section.Add(new PipePathPoint(Length_B, 0, OuterShoulderDiameter_d2 / 2));
			//Параметры сечений под углом 45°
			Parameters.RotationEntitySections.ElementAt(1).Section.Add(new PipePathPoint(Length_B, 0, OuterShoulderDiameter_d2 / 2));
			// The odd-angle sections hold two equal points and so have zero length; they stand at
			// the corners and take the corner roundings below.
			Parameters.RotationEntitySections.ElementAt(1).Section.Add(new PipePathPoint(Length_B, 0, OuterShoulderDiameter_d2 / 2));
			//Параметры сечений под углом 90°
			Parameters.RotationEntitySections.ElementAt(2).Section.Add(new PipePathPoint(Length_B, 0, OuterShoulderDiameter_d2 / 2));
			Parameters.RotationEntitySections.ElementAt(2).Section.Add(new PipePathPoint(Length_B, 0, InnerDiameter_d / 2));
			//Параметры сечений под углом 135°
			Parameters.RotationEntitySections.ElementAt(3).Section.Add(new PipePathPoint(Length_B, 0, InnerDiameter_d / 2));
			Parameters.RotationEntitySections.ElementAt(3).Section.Add(new PipePathPoint(Length_B, 0, InnerDiameter_d / 2));
			//Параметры сечений под углом 180°
			Parameters.RotationEntitySections.ElementAt(4).Section.Add(new PipePathPoint(Length_B, 0, InnerDiameter_d / 2));
			Parameters.RotationEntitySections.ElementAt(4).Section.Add(new PipePathPoint(0, 0, InnerDiameter_d / 2));
			//Параметры сечений под углом 225°
			Parameters.RotationEntitySections.ElementAt(5).Section.Add(new PipePathPoint(0, 0, InnerDiameter_d / 2));
			Parameters.RotationEntitySections.ElementAt(5).Section.Add(new PipePathPoint(0, 0, InnerDiameter_d / 2));
			//Параметры сечений под углом 270°
			Parameters.RotationEntitySections.ElementAt(6).Section.Add(new PipePathPoint(0, 0, InnerDiameter_d / 2));//анклин
			Parameters.RotationEntitySections.ElementAt(6).Section.Add(new PipePathPoint(0, 0, OuterShoulderDiameter_d2 / 2));
			//Параметры сечений под углом 315°
			Parameters.RotationEntitySections.ElementAt(7).Section.Add(new PipePathPoint(0, 0, OuterShoulderDiameter_d2 / 2));//анклин!
			Parameters.RotationEntitySections.ElementAt(7).Section.Add(new PipePathPoint(0, 0, OuterShoulderDiameter_d2 / 2));
									
			//скругления галтелей
			Parameters.AddRounding(3, FilletRadius_r);
			Parameters.AddRounding(5, FilletRadius_r);//обратить внимание! на здесь анклин
			//неописанные скругления
			Parameters.AddRounding(1, UnspecifiedRadius_uR);
			Parameters.AddRounding(7, UnspecifiedRadius_uR);

			// Called last, once every section and rounding is set.
			base.CalculateOutParamenters();
		}
	}
}
