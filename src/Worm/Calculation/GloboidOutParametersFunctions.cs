/*
 * Computes points of a globoid worm's thread profile, its helical centre path, its outer contour
 * and its wheel sections, all as static helpers with no shared state. Profile points start in the
 * XZ plane on circles concentric with a central circle. They pass through the half-thickness and
 * profile-rotation transforms and are then carried to the spiral position that
 * CurrentSpiraleParamByAngle derives from the profile angle. WormDSectionPoint builds on the tool
 * form of CurrentWormPoint, and WormDSectionDiff measures its Y against a target.
 * PofileRotatoinAngleToOffsetD searches for the angle that zeroes that difference, and
 * WormWheelSectionPoint then uses that angle.
 */
using System;
using TFlex.Model.Model3D.Geometry;

using Point3D = TFlex.Gears.Plugin.PipePathPoint;
using U = TFlex.Gears.GeneralUtils.Utils;
using TFlex.Gears;

namespace TFlex.Gears.Worm.Calculation
{
	class GloboidOutParametersFunctions
	{
		#region WormFunction
		/// <summary>
		/// Places a point on a circle of the given radius in the XZ plane whose lowest point sits
		/// at Z = heightByZ, with the angle measured from that lowest point; isReverse mirrors X.
		/// For radius 10, angle π/2 and height 0 the point is (10, 0, 10), or (−10, 0, 10) when
		/// reversed.
		/// </summary>
		public static Point3D PointByCircleAndAngle(double radius, double angle, double heightByZ, bool isReverse)
		{
			double reverseKoef = 1;
			if(isReverse)
			{
				reverseKoef = -1;
			}

			return new Point3D(reverseKoef * radius * Math.Sin(angle), 0, radius - radius * Math.Cos(angle) + heightByZ);
		}

		public static Point3D PointByTwoCircleAndpressureAngle(
			double centralCircleRadius,
			double currentCircleRadius,
			double axialPressureAngle,
			bool isReverse)
		{
			// Equal radii give asin(sin α) = α and so an angle of 0. Example: central 40, current
			// 50, α = 0.349 rad gives |0.349 − asin(0.8·0.342)| = |0.349 − 0.277| = 0.072, which
			// becomes −0.072 below because 50 > 40. If the asin argument exceeds 1, the result is
			// NaN.
			double currentStepAngle = Math.Abs(axialPressureAngle - Math.Asin(centralCircleRadius / currentCircleRadius 
				* Math.Sin(axialPressureAngle)));

			if (currentCircleRadius > centralCircleRadius)
			{
				currentStepAngle = (-1) * currentStepAngle;
			}

			// A height of central − current puts the centre of every such circle at Z =
			// centralCircleRadius, so all of them are concentric with the central circle, which
			// passes through the origin. The example above gives (−3.60, 0, −9.87).
			return PointByCircleAndAngle(currentCircleRadius, currentStepAngle, centralCircleRadius - currentCircleRadius, isReverse);
		}

		public static Point3D WormToothOrSpaceProfilePoint(double centralCircleRadius, double currentCircleRadius,
			double axialPressureAngle, double halfThicknessAngle, bool isReverse)
		{
			double[] axis1 = { 0, 0, 0 }, axis2 = { 0, 0, 0 };
			double[,] trans = U.TransformationMatrix(U.RotationAxis.Y, halfThicknessAngle, axis1, axis2, 1);

			Point3D pointZeroThick = PointByTwoCircleAndpressureAngle(centralCircleRadius, currentCircleRadius,
				axialPressureAngle, isReverse);

			// Z is shifted by centralCircleRadius so that the halfThicknessAngle transform acts
			// about the central circle's centre rather than the origin; the shift is undone on
			// return.
			double[] startPointByZeroThick = { pointZeroThick.X, pointZeroThick.Y, pointZeroThick.Z - centralCircleRadius };
			double[] outPoint = U.TransformationCoordinate(trans, startPointByZeroThick);

			return new Point3D(outPoint[0], outPoint[1], outPoint[2] + centralCircleRadius);
		}

		/// <summary>
		/// The profile point is passed through the RotationAxis.Y transform with
		/// −currentPofileRotatoinAngle and then placed at the spiral position for that same angle.
		/// With isTool false, the X transform gets angle 0 and the point is only offset by the
		/// spiral's X coordinate and the current reference radius. With isTool true, the radius is
		/// added to Z before the X transform, which uses the negated spiral angle.
		/// </summary>
		public static Point3D CurrentWormPoint(double plusminusLeftRight, WormDoublePair teethNumber_z,
			double referenceDiameterWorm, double centralCircleRadius, double axialPressureAngle,
			double halfThicknessAngle, bool isReverse, double currentPofileRotatoinAngle,
			double currentCircleRadius, bool isTool = false
			)
		{
			Point3D pointHalfThickness = WormToothOrSpaceProfilePoint(centralCircleRadius, currentCircleRadius,
				axialPressureAngle, halfThicknessAngle, isReverse);

			double[] axis1 = { 0, 0, 0 }, axis2 = { 0, 0, 0 };
			double[] startPointByHalfThickness = { pointHalfThickness.X, pointHalfThickness.Y, pointHalfThickness.Z };
			double[] pointByOrdinaty = U.TransformationCoordinate(
				U.TransformationMatrix(U.RotationAxis.Y, -currentPofileRotatoinAngle, axis2, axis1, 1),
				startPointByHalfThickness);

			GloboidSpiralParameters localParam = CurrentSpiraleParamByAngle(plusminusLeftRight, teethNumber_z,
				referenceDiameterWorm, centralCircleRadius, currentPofileRotatoinAngle);

			double[] axis3 = { 0, 0, 0 };

			double currentSpiraleRotatoinAngle = 0;
			double currentWormReferenceRadius = localParam.CurrentWormReferenceRadius;

			if (isTool)
			{
				currentSpiraleRotatoinAngle = -localParam.CurrentSpiraleRotatoinAngle;
				currentWormReferenceRadius = 0;
				pointByOrdinaty[2] = pointByOrdinaty[2] + localParam.CurrentWormReferenceRadius;
			}

			double[] outPoint = U.TransformationCoordinate(
				U.TransformationMatrix(U.RotationAxis.X, currentSpiraleRotatoinAngle, axis3, axis1, 1),
				pointByOrdinaty);

			return new Point3D(outPoint[0] + localParam.CurrentSpiraleAxisCoordinate, outPoint[1],
				outPoint[2] + currentWormReferenceRadius);
		}

		/// <summary>
		/// ТОчка на центральном обкате - спирали
		/// </summary>
		/// <param name="plusminusLeftRight">Направление левое-правое</param>
		/// <param name="teethNumber_z">Количество зубьев пары</param>
		/// <param name="referenceDiameterWorm">Делительный диаметр червяка</param>
		/// <param name="centralCircleRadius">Радиус центральной окружности</param>
		/// <param name="currentPofileRotatoinAngle">профильный угол - равен положению по X на центральной окружности в радианах</param>
		public static Point3D CurrentWormSpiralePoint(double plusminusLeftRight, WormDoublePair teethNumber_z,
			double referenceDiameterWorm, double centralCircleRadius,
			double currentPofileRotatoinAngle, out GloboidSpiralParameters param)
		{
			param = CurrentSpiraleParamByAngle(plusminusLeftRight, teethNumber_z, referenceDiameterWorm, centralCircleRadius,
				currentPofileRotatoinAngle);

			// param is returned through out so that callers also get the radius and angles behind
			// the point.
			return new Point3D(param.CurrentSpiraleAxisCoordinate, 
				param.CurrentSpiraleYCoordinate, 
				param.CurrentSpiraleZCoordinate);
		}

		/// <summary>
		/// Derives the spiral state from the profile angle φ alone: X = Rc·sin φ, spiral angle =
		/// ±2π·φ/step, radius = d/2 + Rc·(1 − cos φ), and Y and Z are that radius resolved by the
		/// spiral angle. Example: worm 1, wheel 40, d = 50, Rc = 100, φ = 0.05 give X = 5.00, angle
		/// 2.0 rad, radius 25.125, Y = 22.85, Z = −10.46.
		/// </summary>
		public static GloboidSpiralParameters CurrentSpiraleParamByAngle(double plusminusLeftRight, WormDoublePair teethNumber_z,
			double referenceDiameterWorm, double centralCircleRadius,
			double currentPofileRotatoinAngle)
		{
			GloboidSpiralParameters localParam = new GloboidSpiralParameters();
			localParam.CurrentPofileRotatoinAngle = currentPofileRotatoinAngle;

			localParam.CurrentSpiraleAxisCoordinate = CurrentSpiraleXcoordinate(
				centralCircleRadius, currentPofileRotatoinAngle);

			// plusminusLeftRight scales only the spiral angle, so it flips the sign of Y but
			// leaves X, the radius and Z unchanged.
			localParam.CurrentSpiraleRotatoinAngle = plusminusLeftRight * CurrentSpiraleRotatoinAngle(
				teethNumber_z, currentPofileRotatoinAngle);

			localParam.CurrentWormReferenceRadius = CurrentWormReferenceRadius(
				referenceDiameterWorm, centralCircleRadius, currentPofileRotatoinAngle);

			localParam.CurrentSpiraleYCoordinate = localParam.CurrentWormReferenceRadius
				* Math.Sin(localParam.CurrentSpiraleRotatoinAngle);

			localParam.CurrentSpiraleZCoordinate = localParam.CurrentWormReferenceRadius
				* Math.Cos(localParam.CurrentSpiraleRotatoinAngle);

			return localParam;
		}

		/// <summary>
		/// The profile angle is recovered from an axial X position as asin(X/Rc), so any |X|
		/// greater than Rc yields NaN throughout. Unlike CurrentSpiraleParamByAngle, this method
		/// does not fill in the Y and Z coordinates, and plusminusLeftRight comes last in its
		/// argument list.
		/// </summary>
		public static GloboidSpiralParameters CurrentSpiraleParamByXMovement(WormDoublePair teethNumber_z,
			double referenceDiameterWorm, double centralCircleRadius,
			double currentSpiraleAxisCoordinate, double plusminusLeftRight)
		{
			GloboidSpiralParameters localParam = new GloboidSpiralParameters();
			localParam.CurrentSpiraleAxisCoordinate = currentSpiraleAxisCoordinate;

			localParam.CurrentPofileRotatoinAngle = Math.Asin(currentSpiraleAxisCoordinate / centralCircleRadius);

			localParam.CurrentSpiraleRotatoinAngle = plusminusLeftRight * CurrentSpiraleRotatoinAngle(
				teethNumber_z, localParam.CurrentPofileRotatoinAngle);

			localParam.CurrentWormReferenceRadius = CurrentWormReferenceRadius(
				referenceDiameterWorm, centralCircleRadius, localParam.CurrentPofileRotatoinAngle);

			return localParam;
		}

		public static double CurrentWormReferenceRadius(double referenceDiameterWorm, double centralCircleRadius, double currentPofileRotatoinAngle)
		{
			// Grows from d/2 at φ = 0 by Rc·(1 − cos φ), the same arc rise that
			// PointByCircleAndAngle uses.
			return (0.5 * referenceDiameterWorm) + centralCircleRadius - (centralCircleRadius * Math.Cos(currentPofileRotatoinAngle));
		}


		/// <summary>
		/// Угол поворота схемы спирали в сечении с профильным углом "якобы положение по X на центральной окружности"
		/// </summary>
		/// <param name="teethNumber_z">Количество зубьев</param>
		/// <param name="currentPofileRotatoinAngle">Текущий профильный угол</param>
		public static double CurrentSpiraleRotatoinAngle(WormDoublePair teethNumber_z, double currentPofileRotatoinAngle)
		{
			double centralCIrcleStepAngle = CentralCircleStepAngle(teethNumber_z);
			// Dividing by the step angle 2π·z1/z2 reduces this to φ·z2/z1, so one wheel tooth step
			// on the central circle equals one full spiral turn.
			return Math.PI * 2 * currentPofileRotatoinAngle / centralCIrcleStepAngle;
		}


		/// <summary>
		/// Угловой шаг колеса по центральной окружности за один зуб колеса
		/// </summary>
		/// <param name="teethNumber_z">Количество зубьев</param>
		public static double CentralCircleStepAngle(WormDoublePair teethNumber_z)
		{
			// For a 2-tooth worm and a 50-tooth wheel this is 2π·2/50 ≈ 0.2513 rad.
			return 2 * Math.PI * teethNumber_z.Worm / teethNumber_z.Wheel;
		}


		public static double CurrentSpiraleXcoordinate(double centralCircleRadius, double currentPofileRotatoinAngle)
		{
			return centralCircleRadius * Math.Sin(currentPofileRotatoinAngle);
		}
		#endregion WormFunction
		#region WormWheel
		/// <summary>
		/// Точка максимального диаметра
		/// </summary>
		public static Point3D WormMaxDiameterPoint(double wormReferenceTipDiameter_da, double tipWormRadius_RFa1_rg1, double wormHalfGirthAngle_vc)
		{
			// Gives a point on an arc of radius rg1 whose lowest point is at Z = da/2, taken at
			// the half girth angle. Example: da = 60, rg1 = 25, v = 0.5 rad give (11.99, 0,
			// 33.06).
			return new Point3D(tipWormRadius_RFa1_rg1 * Math.Sin(wormHalfGirthAngle_vc),
				0,
				tipWormRadius_RFa1_rg1 - (tipWormRadius_RFa1_rg1 * Math.Cos(wormHalfGirthAngle_vc)) + (0.5 * wormReferenceTipDiameter_da));
		}

		public static Point3D WormBottomPointForRadius(double wormReferenceTipDiameter_da, double tipWormRadius_RFa1_rg1, double wormHalfGirthAngle_vc)
		{
			Point3D tipWormPoint = WormMaxDiameterPoint(wormReferenceTipDiameter_da, tipWormRadius_RFa1_rg1, wormHalfGirthAngle_vc);
			// The arc's slope at that point is tan(v), so this is where its tangent line meets X =
			// 0. The example above gives Z = 33.06 − 11.99·0.5463 ≈ 26.51.
			return new Point3D(0, 0, tipWormPoint.Z - (tipWormPoint.X * Math.Tan(wormHalfGirthAngle_vc)));
		}

		public static Point3D WormRimWidth(double wormReferenceTipDiameter_da, double tipWormRadius_RFa1_rg1, double wormHalfGirthAngle_vc, double wormRimWidth_b1)
		{
			Point3D tipWormPoint = WormMaxDiameterPoint(wormReferenceTipDiameter_da, tipWormRadius_RFa1_rg1, wormHalfGirthAngle_vc);
			// Pairs half the rim width b1 on X with the Z of the maximum-diameter point.
			return new Point3D(0.5 * wormRimWidth_b1, 0, tipWormPoint.Z);
		}
		#endregion WormWheel
		#region WormWheel
		
		/// <summary>
		/// Unless isZerolSection is true, the profile angle offset is first solved so that the
		/// section point's Y equals offsetD; otherwise the offset stays 0. The point is then moved
		/// by −CentreDistance_a in Z and passed through the RotationAxis.Y transform with
		/// zerolValuePofileRotatoinAngle. findAngle reports the offset that was used.
		/// </summary>
		public static TFlex.Model.Model3D.Geometry.Point3D WormWheelSectionPoint(double plusminusLeftRight, GloboidGeometricalParameters geomParam, double centralCircleRadius,
			double referenceWheelHlafThicknessAngle, bool isReverse,
			double zerolValuePofileRotatoinAngle, double currentCircleRadius,
			double offsetD, double nullStep, out double findAngle, bool isZerolSection = false)
		{
			findAngle = 0;

			if (!isZerolSection)
			{
				findAngle = PofileRotatoinAngleToOffsetD(plusminusLeftRight, geomParam, centralCircleRadius,
				    referenceWheelHlafThicknessAngle, isReverse, zerolValuePofileRotatoinAngle,
					currentCircleRadius, offsetD, nullStep);
			}

			TFlex.Model.Model3D.Geometry.Point3D dSectionPoint = WormDSectionPoint(plusminusLeftRight, geomParam, centralCircleRadius,
				referenceWheelHlafThicknessAngle, isReverse, zerolValuePofileRotatoinAngle,
				currentCircleRadius, findAngle);

			dSectionPoint.Z = dSectionPoint.Z - geomParam.CentreDistance_a;

			double[] startPointByHalfThickness = { dSectionPoint.X, dSectionPoint.Y, dSectionPoint.Z };

			double[] axis1 = { 0, 0, 0 }, axis2 = { 0, 0, 0 };

			double[] pointByOrdinaty = U.TransformationCoordinate(
				 U.TransformationMatrix(U.RotationAxis.Y, zerolValuePofileRotatoinAngle, axis2, axis1, 1),
				 startPointByHalfThickness);

			// Any NaN or infinite coordinate, for example from an out-of-range asin or a search
			// that did not settle, is replaced by 0, so each returned coordinate is finite.
			if(double.IsNaN(pointByOrdinaty[0]) || double.IsInfinity(pointByOrdinaty[0]))
			{
				pointByOrdinaty[0] = 0;
			}

			if(double.IsNaN(pointByOrdinaty[1]) || double.IsInfinity(pointByOrdinaty[1]))
			{
				pointByOrdinaty[1] = 0;
			}

			if(double.IsNaN(pointByOrdinaty[2]) || double.IsInfinity(pointByOrdinaty[2]))
			{
				pointByOrdinaty[2] = 0;
			}

			return new TFlex.Model.Model3D.Geometry.Point3D(pointByOrdinaty[0], pointByOrdinaty[1], pointByOrdinaty[2]);
		}

		/// <summary>
		/// Searches for the offset, added to zerolValuePofileRotatoinAngle, at which
		/// WormDSectionDiff is zero, starting from nullStep. The second start value comes from
		/// f(x0) and a difference quotient over 1e-4, and every later pass is a secant step through
		/// the last two points. The loop stops when |f| at the new point is at most 1e-8 or after
		/// 997 passes (i from 2 to 998). It returns the newest point whether or not the tolerance
		/// was reached.
		/// </summary>
		public static double PofileRotatoinAngleToOffsetD(double plusminusLeftRight, GloboidGeometricalParameters geomParam, double centralCircleRadius,
			double halfThicknessAngle, bool isReverse,
			double zerolValuePofileRotatoinAngle, double currentCircleRadius,
			double offsetD, double nullStep)
		{
			const int big = 1000;
			const double eps = 1e-8;
			const double step = 1e-4;
			int maximumIterations = big;
			double accuracy = eps;
			double x0 = nullStep;
			double step_ = step;
			double diff = 1;

			double ddiffy = (WormDSectionDiff(plusminusLeftRight, geomParam, centralCircleRadius, halfThicknessAngle, isReverse,
				zerolValuePofileRotatoinAngle, currentCircleRadius, offsetD, x0) -
				WormDSectionDiff(plusminusLeftRight, geomParam, centralCircleRadius, halfThicknessAngle, isReverse,
				zerolValuePofileRotatoinAngle, currentCircleRadius, offsetD, x0 + step_)) / step_;

			double[] x = { 0, 0, 0 };

			x[0] = x0;
			x[1] = x[0] - WormDSectionDiff(plusminusLeftRight, geomParam, centralCircleRadius, halfThicknessAngle, isReverse,
				zerolValuePofileRotatoinAngle, currentCircleRadius, offsetD, x[0]) / ddiffy;
			
			// A NaN diff fails the comparison and also ends the loop.
			for (int i = 2; ((diff > accuracy) && (i <= maximumIterations - 2)); i++)
			{
				x[2] = x[1] - WormDSectionDiff(plusminusLeftRight, geomParam, centralCircleRadius, halfThicknessAngle, isReverse,
					zerolValuePofileRotatoinAngle, currentCircleRadius, offsetD, x[1]) 
					* (x[1] - x[0]) / (WormDSectionDiff(plusminusLeftRight, geomParam, centralCircleRadius, halfThicknessAngle, isReverse,
					zerolValuePofileRotatoinAngle, currentCircleRadius, offsetD, x[1]) 
					- WormDSectionDiff(plusminusLeftRight, geomParam, centralCircleRadius, halfThicknessAngle, isReverse,
					zerolValuePofileRotatoinAngle, currentCircleRadius, offsetD, x[0]));

				diff = Math.Abs(WormDSectionDiff(plusminusLeftRight, geomParam, centralCircleRadius, halfThicknessAngle,
					isReverse,
					zerolValuePofileRotatoinAngle, currentCircleRadius, offsetD, x[2]));

				// The shift keeps x[1] as the newest estimate, and that is the value returned.
				x[0] = x[1];
				x[1] = x[2];
				x[2] = 0;
			}

			return x[1];
		}

		public static double WormDSectionDiff(double plusminusLeftRight, GloboidGeometricalParameters geomParam, double centralCircleRadius,
			double halfThicknessAngle, bool isReverse,
			double zerolValuePofileRotatoinAngle, double currentCircleRadius,
			double offsetD, double currentPofileRotatoinAngle)
		{
			TFlex.Model.Model3D.Geometry.Point3D worksPoint = WormDSectionPoint(plusminusLeftRight, geomParam, centralCircleRadius,
				halfThicknessAngle, isReverse, zerolValuePofileRotatoinAngle,
				currentCircleRadius, currentPofileRotatoinAngle);

			// Zero exactly when the section point's Y equals offsetD, which makes this the
			// function that PofileRotatoinAngleToOffsetD solves.
			return worksPoint.Y - offsetD;
		}

		public static TFlex.Model.Model3D.Geometry.Point3D WormDSectionPoint(double plusminusLeftRight, GloboidGeometricalParameters geomParam, double centralCircleRadius,
			double halfThicknessAngle, bool isReverse,
			double zerolValuePofileRotatoinAngle, double currentCircleRadius,
			double currentPofileRotatoinAngle)
		{
			// Uses the tool form of CurrentWormPoint at the combined angle zerol + current, so the
			// spiral radius is added before its X transform.
			Point3D currentPof_0_5 = CurrentWormPoint(plusminusLeftRight, geomParam.TeethNumber_z,
				geomParam.Diameter.ReferenceDiameter_d.Worm, centralCircleRadius,
				geomParam.Angle.AxialPressureAngle_alfax, halfThicknessAngle, isReverse,
				zerolValuePofileRotatoinAngle + currentPofileRotatoinAngle, currentCircleRadius, true);

			GloboidSpiralParameters localSpiraleParam = CurrentSpiraleParamByAngle(plusminusLeftRight,
				geomParam.TeethNumber_z, geomParam.Diameter.ReferenceDiameter_d.Worm,
				centralCircleRadius, zerolValuePofileRotatoinAngle);

			// Together with the two checks below, this reproduces atan2(Y, Z) of the spiral point
			// at the zerol angle, folding the spiral angle into the range −π to π. Example: a
			// spiral angle of 4 rad gives acos(0.654) = 0.858. Because Z < 0 it becomes 2.283, and
			// because Y < 0 it becomes −2.283, which equals 4 − 2π.
			double rotateAngle = Math.Acos(Math.Abs(localSpiraleParam.CurrentSpiraleZCoordinate) /
				localSpiraleParam.CurrentWormReferenceRadius);

			if (localSpiraleParam.CurrentSpiraleZCoordinate < 0)
			{
				rotateAngle = Math.PI - Math.Abs(rotateAngle);
			}

			if (localSpiraleParam.CurrentSpiraleYCoordinate < 0)
			{
				rotateAngle = rotateAngle * (-1);
			}

			double[] startPointByHalfThickness = { currentPof_0_5.X, currentPof_0_5.Y, currentPof_0_5.Z };

			double[] axis1 = { 0, 0, 0 }, axis2 = { 0, 0, 0 };

			// The tool point is passed through the RotationAxis.X transform with that folded
			// angle.
			double[] pointByOrdinaty = U.TransformationCoordinate(
			U.TransformationMatrix(U.RotationAxis.X, rotateAngle, axis2, axis1, 1),
			startPointByHalfThickness);


			return new TFlex.Model.Model3D.Geometry.Point3D(pointByOrdinaty[0], pointByOrdinaty[1], pointByOrdinaty[2]);
		}


		/// <summary>
		/// 6.5.4. ОПРЕДЕЛЕНИЕ ДОПУСКОВ ПО ТОЛЩИНЕ В ТОРЦОВОМ СЕЧЕНИИ		
		/// </summary>
		public static WormDoublePair CalcTransverseDeviations(WormDoublePair thicknessNormalTolerance,
			double referenceLeadAngle_gamma)
		{
			// Turns normal tolerances into transverse ones by dividing both members by cos of the
			// lead angle. Example: 0.1 at γ = 0.0873 rad (cos 0.9962) gives 0.1004.
			return new WormDoublePair
			{
				Worm = thicknessNormalTolerance.Worm / Math.Cos(referenceLeadAngle_gamma),
				Wheel = thicknessNormalTolerance.Wheel / Math.Cos(referenceLeadAngle_gamma)
			};
		}


		#endregion WormWheel
	}
}
