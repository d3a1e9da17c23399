using System.Linq;
using System.Resources;
using System.Windows;
using TFlex.Gears.Plugin.Connector.Wheel;

namespace TFlex.Gears.Plugin.Connector.RollingBearing
{
	/// <summary>
	/// Сборка внутреннего кольца радиально-упорного подшипника.
	/// </summary>
	class InnerConeRollingBearingRing : ConeRollingBearingRing
	{
		/// <summary>
		/// Диаметр отверстия внутреннего кольца, d.
		/// </summary>
		internal double InnerDiameter_d { get; set; }

		/// <summary>
		/// Радиус наружной торцевой фаски кольца, r1.
		/// </summary>
		internal double FilletRadius_r1 { get; set; }

		/// <summary>
		/// Радиус внутренней фаски кольца, e.
		/// </summary>
		internal double InternalFilletRadius_e { get; set; }

		/// <summary>
		/// Диаметр направляющего заплечика наружного кольца, внешняя сторона, d2b.
		/// </summary>
		internal double OuterShoulderDiameter_d2bottom { get; set; }

		/// <summary>
		/// Диаметр направляющего заплечика наружного кольца, внутренняя сторона, d2t.
		/// </summary>
		internal double OuterShoulderDiameter_d2top { get; set; }

		/// <summary>
		/// Диаметр беговой дорожки внутреннего кольца с внутренней стороны, dF1.
		/// </summary>
		internal double TrackDiameter_dF1 { get; set; }

		/// <summary>
		/// Смещение беговой дорожки внутреннего кольца от края кольца со стороны отверстия, a1.
		/// </summary>
		internal double TrackOffset_a1 { get; set; }

		/// <summary>
		/// Угол наклона стенки желоба беговой дорожки с внутренней стороны, psi1.
		/// </summary>
		internal double TrackWallTilt_psi1 { get; set; }

		/// <summary>
		/// Диаметр беговой дорожки внутреннего кольца с внешней стороны, dF2.
		/// </summary>
		internal double TrackDiameter_dF2 { get; set; }

		/// <summary>
		/// Смещение беговой дорожки внутреннего кольца от края кольца с внешней стороны, a2.
		/// </summary>
		internal double TrackOffset_a2 { get; set; }

		/// <summary>
		/// Наклон стенки беговой дорожки с внешней стороны кольца, psi2.
		/// </summary>
		internal double TrackWallTilt_psi2 { get; set; }

		/// <summary>
		/// Рассчитать выходные параметры.
		/// </summary>
		public override void CalculateOutParamenters()
		{
			// направляющий заплечик, внутренняя сторона
			var topShoulderLine = new ConstructionLine(
				new Point2D(0, OuterShoulderDiameter_d2top / 2),
				0);

			// беговая дорожка, внутренняя сторона
			var topTrackLine = new ConstructionLine(
				new Point2D(TrackOffset_a1, TrackDiameter_dF1 / 2),
				90 - TrackWallTilt_psi1);

			// The shoulder line is horizontal and the track line rises at 90 - psi1 degrees, so
			// the corner where the shoulder meets the track wall is their intersection; with psi1
			// = 0 the wall is vertical and the corner sits at x = a1.
			Point2D topBorderTrackPoint;
			Point2D.LinesIntersection(topShoulderLine, topTrackLine, out topBorderTrackPoint);

			// направляющий заплечик, внешняя сторона
			var bottomShoulderLine = new ConstructionLine(
				new Point2D(0, OuterShoulderDiameter_d2bottom / 2),
				0);

			// беговая дорожка, внешняя сторона
			var bottomTrackLine = new ConstructionLine(
				new Point2D(Length_B - TrackOffset_a2, TrackDiameter_dF2 / 2),
				90 - TrackWallTilt_psi2);

			// Same construction on the far face: the track wall starts at x = B - a2 and the
			// shoulder runs at d2b / 2.
			Point2D bottomBorderTrackPoint;
			Point2D.LinesIntersection(bottomShoulderLine, bottomTrackLine, out bottomBorderTrackPoint);

			// A new parameter set is built on every call, so the sections never keep points from
			// an earlier calculation.
			Parameters = new RotationEntityOutParameters();

			// One empty section per ring part is created first, because the code below fills
			// sections 0 to 7 by index.
			for (int i = 0; i < RollingBearingConstants.RingPartsNumber; i++)
				Parameters.RotationEntitySections.Add(new RouteSection());

			// направляющий заплечик
			Parameters.RotationEntitySections.ElementAt(0).Section.Add(
				new PipePathPoint(0, 0, OuterShoulderDiameter_d2top / 2));

			// The section order is top shoulder, top track corner, track start, track end, bottom
			// track corner, bottom shoulder; the Rounding indices 1 and 4 below depend on it.
			Parameters.RotationEntitySections.ElementAt(0).Section.Add(
				new PipePathPoint(topBorderTrackPoint.X, 0, topBorderTrackPoint.Y));

			// Rounds the corner between the top shoulder and the track wall with radius e.
			Parameters.RotationEntitySections.ElementAt(0).Section.ElementAt(1).Rounding = InternalFilletRadius_e;

			// внутреннее кольцо без заплечика
			Parameters.RotationEntitySections.ElementAt(0).Section.Add(
				new PipePathPoint(TrackOffset_a1, 0, TrackDiameter_dF1 / 2));

			Parameters.RotationEntitySections.ElementAt(0).Section.Add(
				new PipePathPoint(Length_B - TrackOffset_a2, 0, TrackDiameter_dF2 / 2));

			Parameters.RotationEntitySections.ElementAt(0).Section.Add(
				new PipePathPoint(bottomBorderTrackPoint.X, 0, bottomBorderTrackPoint.Y));

			// Index 4 is the bottom track corner added just above.
			Parameters.RotationEntitySections.ElementAt(0).Section.ElementAt(4).Rounding = InternalFilletRadius_e;

			// внешняя сторона
			Parameters.RotationEntitySections.ElementAt(0).Section.Add(
				new PipePathPoint(Length_B, 0, OuterShoulderDiameter_d2bottom / 2));

			// торец внешней стороны
			Parameters.RotationEntitySections.ElementAt(1).Section.Add(
				new PipePathPoint(Length_B, 0, OuterShoulderDiameter_d2bottom / 2));

			// Each end face section repeats the same point twice, so it has two points but zero
			// length.
			Parameters.RotationEntitySections.ElementAt(1).Section.Add(
				new PipePathPoint(Length_B, 0, OuterShoulderDiameter_d2bottom / 2));

			// отверстие кольца, внешняя сторона
			Parameters.RotationEntitySections.ElementAt(2).Section.Add(
				new PipePathPoint(Length_B, 0, OuterShoulderDiameter_d2bottom / 2));

			// This runs from the outer shoulder radius down to the bore radius at x = B.
			Parameters.RotationEntitySections.ElementAt(2).Section.Add(
				new PipePathPoint(Length_B, 0, InnerDiameter_d / 2));

			// торец отверстия
			Parameters.RotationEntitySections.ElementAt(3).Section.Add(
				new PipePathPoint(Length_B, 0, InnerDiameter_d / 2));

			Parameters.RotationEntitySections.ElementAt(3).Section.Add(
				new PipePathPoint(Length_B, 0, InnerDiameter_d / 2));

			// отверстие, между торцами
			Parameters.RotationEntitySections.ElementAt(4).Section.Add(
				new PipePathPoint(Length_B, 0, InnerDiameter_d / 2));

			// The bore runs the full width, from x = B back to x = 0, at radius d / 2.
			Parameters.RotationEntitySections.ElementAt(4).Section.Add(
				new PipePathPoint(0, 0, InnerDiameter_d / 2));

			// торец отверстия
			Parameters.RotationEntitySections.ElementAt(5).Section.Add(
				new PipePathPoint(0, 0, InnerDiameter_d / 2));

			Parameters.RotationEntitySections.ElementAt(5).Section.Add(
				new PipePathPoint(0, 0, InnerDiameter_d / 2));

			// отверстие, внутренняя сторона
			Parameters.RotationEntitySections.ElementAt(6).Section.Add(
				new PipePathPoint(0, 0, InnerDiameter_d / 2));

			// Closes the outline back to the top shoulder point at x = 0 where section 0 starts.
			Parameters.RotationEntitySections.ElementAt(6).Section.Add(
				new PipePathPoint(0, 0, OuterShoulderDiameter_d2top / 2));

			// торец внутренней стороны
			Parameters.RotationEntitySections.ElementAt(7).Section.Add(
				new PipePathPoint(0, 0, OuterShoulderDiameter_d2top / 2));

			Parameters.RotationEntitySections.ElementAt(7).Section.Add(
				new PipePathPoint(0, 0, OuterShoulderDiameter_d2top / 2));

			// These indices refer to the section order above: 3 and 5 are the bore end faces, and
			// 1 and 7 are the outer end faces.
			Parameters.AddRounding(3, FilletRadius_r1);
			Parameters.AddRounding(5, FilletRadius_r);
			Parameters.AddRounding(1, InternalFilletRadius_e);
			Parameters.AddRounding(7, InternalFilletRadius_e);

			// The base calculation runs only after every section and rounding is in place.
			base.CalculateOutParamenters();
		}
	}
}
