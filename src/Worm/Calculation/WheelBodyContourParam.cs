/*
 * Builds the cross-section outline of the worm-wheel rim in the YZ plane and three concentric arc
 * boundaries (top, bottom, middle) derived from the throat radius and the wheel diameters. It also
 * provides numeric searches that find the worm radius at which a generated wheel profile point
 * reaches one of those boundaries. WormWheelBodyContourCalc must run first, because the
 * SectionLine objects it fills are what CurrentWheelBoudaryRadius and ArcBoundary evaluate at a
 * given dValue. RadiusIntresectionEvolAndTrochoid uses a stepping search with step refinement,
 * while WormRadiusToRGEquation, ExtremumWheelProfile and BoudaryRadiusForWheelSurfaceGeneration
 * use the same secant scheme. Each search gets its profile points from
 * WheelTransverseProfilesParam or BasicAxialProfilesParam, and DistanceToWheelCenter turns those
 * points into radii.
 */
using System;
using System.Collections.Generic;
using TFlex.Drawing;
using TFlex.Gears.Plugin;
using TFlex.Model.Model3D.Geometry;

namespace TFlex.Gears.Worm.Calculation
{
    /// <summary>
    /// Параметры расчета границ сечения тела колеса
    /// </summary>
    internal class WheelBodyContourParam
    {
        /// <summary>
        /// The points form a closed loop whose last entry repeats the first. It has 8 points
        /// without a chamfer and 10 with one, since each chamfered corner adds one point.
        /// </summary>
        public List<PipePathPoint> WormWheelBodyContourPoints { get; set; } = new List<PipePathPoint>(); //точки контура тела червячного колеса

        public SectionLine TopSectionLine { get; set; } = new SectionLine() { };//Параметры линии верхнего сечения
        public SectionLine BottomSectionLine { get; set; } = new SectionLine() { };//Параметры линии нижнего сечения
        public SectionLine MiddleSectionLine { get; set; } = new SectionLine() { };//Параметры линии центрального сечения

        /// <summary>
        /// Walks the outline from +Y to −Y. It rises from Z = 0 at half the rim width to the
        /// outside radius de2/2, follows the throat arc across the middle, and comes back down to Z
        /// = 0. Afterwards it fills the three SectionLine boundaries. middleOffset shifts only the
        /// middle line outward.
        /// </summary>
        public static WheelBodyContourParam WormWheelBodyContourCalc(GeometricalParameters geomParam, double middleOffset)
        {
            WheelBodyContourParam wbParam = new WheelBodyContourParam();

            wbParam.WormWheelBodyContourPoints.Add(new PipePathPoint(0, 0.5 * geomParam.FaceWidth.WheelRimWidth_b2R.Value, 0));  //Начало контура и начало фаски

            // With a chamfer, the +Y corner is cut by going down Offset2 in Z at the rim face and
            // then in Offset1 in Y along the outside radius. The −Y block mirrors this with
            // LeftChamfer.
            if (geomParam.FaceWidth.WheelChamfer.IsChamfer)//Предписанная фаска
            {
                wbParam.WormWheelBodyContourPoints.Add(new PipePathPoint(
                    0, 0.5 * geomParam.FaceWidth.WheelRimWidth_b2R.Value, 0.5 * geomParam.DiameterAndRadius.OutsideDiameter_de2.Value - geomParam.FaceWidth.WheelChamfer.RightChamfer.Offset2));

                wbParam.WormWheelBodyContourPoints.Add(new PipePathPoint(
                    0, 0.5 * geomParam.FaceWidth.WheelRimWidth_b2R.Value - geomParam.FaceWidth.WheelChamfer.RightChamfer.Offset1, 0.5 * geomParam.DiameterAndRadius.OutsideDiameter_de2.Value));
            }
            else//Без фаски
            {
                wbParam.WormWheelBodyContourPoints.Add(new PipePathPoint(0, 0.5 * geomParam.FaceWidth.WheelRimWidth_b2R.Value, 0.5 * geomParam.DiameterAndRadius.OutsideDiameter_de2.Value));
            }

            //~~~~~~~~~~~~~~ Radius wheel profile ~~~~~~~~~~~~~~~~~~~~//
            double bFormRadiusOffset = geomParam.DiameterAndRadius.ThroatFormRadius_rg2.Value - 0.5 * (geomParam.DiameterAndRadius.OutsideDiameter_de2.Value - geomParam.DiameterAndRadius.TipDiameter_da.Wheel);
            // The throat circle has radius rg2 and touches da2/2, so its centre sits at da2/2 +
            // rg2. At Z = de2/2 that centre is bFormRadiusOffset away, and the circle spans
            // ±sqrt(rg2² − offset²) in Y. Example: rg2 = 30, de2 = 200, da2 = 190 gives an offset
            // of 25 and Y = ±16.58. An offset larger than rg2 yields NaN.
            double yCoordinateBottomPoint = Math.Sqrt(Math.Pow(geomParam.DiameterAndRadius.ThroatFormRadius_rg2.Value, 2) - Math.Pow(bFormRadiusOffset, 2));

            wbParam.WormWheelBodyContourPoints.Add(new PipePathPoint(0, yCoordinateBottomPoint, 0.5 * geomParam.DiameterAndRadius.OutsideDiameter_de2.Value));  // Начало дуги

            // cos of this angle equals bFormRadiusOffset / rg2. This makes rg2 / cos the distance
            // from the arc centre to the point where the tangents at both arc ends cross.
            double helpAlfa_bottom = Math.Asin(yCoordinateBottomPoint / geomParam.DiameterAndRadius.ThroatFormRadius_rg2.Value);
            double zOffset = geomParam.DiameterAndRadius.ThroatFormRadius_rg2.Value / Math.Cos(helpAlfa_bottom) - bFormRadiusOffset;

            // This vertex is where those two tangents meet. It is carried with Rounding = rg2 so
            // that the corner stands for the throat arc. In the example, 30/(25/30) = 36 and 36 −
            // 25 = 11, so Z = 100 − 11 = 89.
            wbParam.WormWheelBodyContourPoints.Add(
                new PipePathPoint(0, 0, 0.5 * geomParam.DiameterAndRadius.OutsideDiameter_de2.Value - zOffset) { Rounding = geomParam.DiameterAndRadius.ThroatFormRadius_rg2.Value }); // Конец дуги

            wbParam.WormWheelBodyContourPoints.Add(new PipePathPoint(0, -yCoordinateBottomPoint, 0.5 * geomParam.DiameterAndRadius.OutsideDiameter_de2.Value));  //Стык дуги и фаски

            //~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~//

            if (geomParam.FaceWidth.WheelChamfer.IsChamfer)//Предписанная фаска
            {
                wbParam.WormWheelBodyContourPoints.Add(new PipePathPoint(
                    0, -0.5 * geomParam.FaceWidth.WheelRimWidth_b2R.Value + geomParam.FaceWidth.WheelChamfer.LeftChamfer.Offset1, 0.5 * geomParam.DiameterAndRadius.OutsideDiameter_de2.Value));

                wbParam.WormWheelBodyContourPoints.Add(new PipePathPoint(
                    0, -0.5 * geomParam.FaceWidth.WheelRimWidth_b2R.Value, 0.5 * geomParam.DiameterAndRadius.OutsideDiameter_de2.Value - geomParam.FaceWidth.WheelChamfer.LeftChamfer.Offset2));
            }
            else
            {
                wbParam.WormWheelBodyContourPoints.Add(new PipePathPoint(0, -0.5 * geomParam.FaceWidth.WheelRimWidth_b2R.Value, 0.5 * geomParam.DiameterAndRadius.OutsideDiameter_de2.Value));
            }

            // Returns to Z = 0 at −b2R/2, so the section reaches down to the wheel axis.
            wbParam.WormWheelBodyContourPoints.Add(new PipePathPoint(0, -0.5 * geomParam.FaceWidth.WheelRimWidth_b2R.Value, 0)); //Конец фаски и конец контура

            // Adds the first point again so the path closes.
            wbParam.WormWheelBodyContourPoints.Add(wbParam.WormWheelBodyContourPoints[0]); //Соединение фаски и начало контура

            //~~~~~~~~~~~~~~ Верхняя граница сечения ~~~~~~~~~~~~~~~~~~~~//

            wbParam.TopSectionLine.TypeWheelBoundary = SectionLine.TypeBoundary.TopLineWheel;
            // The top boundary is the throat circle itself. Both intersections lie on the outside
            // radius, and its lowest point is at da2/2.
            wbParam.TopSectionLine.Radius = geomParam.DiameterAndRadius.ThroatFormRadius_rg2.Value;
            wbParam.TopSectionLine.RadiusItersectionPositive.Z = 0.5 * geomParam.DiameterAndRadius.OutsideDiameter_de2.Value;
            wbParam.TopSectionLine.RadiusItersectionPositive.Y = yCoordinateBottomPoint;
            wbParam.TopSectionLine.RadiusItersectionNegative.Z = 0.5 * geomParam.DiameterAndRadius.OutsideDiameter_de2.Value;
            wbParam.TopSectionLine.RadiusItersectionNegative.Y = -yCoordinateBottomPoint;
            wbParam.TopSectionLine.RadiusBottomPoint.Y = 0;
            wbParam.TopSectionLine.RadiusBottomPoint.Z = 0.5 * geomParam.DiameterAndRadius.TipDiameter_da.Wheel;

            // When the arc meets the outside radius inside the rim half-width, the boundary past
            // |Y| = yCoordinateBottomPoint is the flat outside radius. CurrentWheelBoudaryRadius
            // switches to that flat value there.
            if (yCoordinateBottomPoint < 0.5 * geomParam.FaceWidth.WheelRimWidth_b2R.Value)
            {
                wbParam.TopSectionLine.IsStraightLineSections = true;
            }
            else
            {
                wbParam.TopSectionLine.IsStraightLineSections = false;
            }

            //~~~~~~~~~~~~~~ Нижняя граница сечения ~~~~~~~~~~~~~~~~~~~~//

            wbParam.BottomSectionLine.TypeWheelBoundary = SectionLine.TypeBoundary.BottomLineWheel;
            // The bottom boundary is concentric with the throat circle but deeper by the tooth
            // height (da2 − df2)/2. Example: rg2 = 30, da2 = 190, df2 = 180 gives radius 35,
            // lowest point at 90 and intersection Y = ±sqrt(35² − 25²) = ±24.49.
            wbParam.BottomSectionLine.Radius = geomParam.DiameterAndRadius.ThroatFormRadius_rg2.Value + 0.5 * (geomParam.DiameterAndRadius.TipDiameter_da.Wheel - geomParam.DiameterAndRadius.RootDiameter_df.Wheel);
            // This is the distance from the shared centre to the outside radius: 35 − 10 = 25 in
            // the example, the same as for the top line.
            double bBottomLineOffset = wbParam.BottomSectionLine.Radius - 0.5 * (geomParam.DiameterAndRadius.OutsideDiameter_de2.Value - geomParam.DiameterAndRadius.RootDiameter_df.Wheel);
            double yCoordinateTopBottomPoint = Math.Sqrt(Math.Pow(wbParam.BottomSectionLine.Radius, 2) - Math.Pow(bBottomLineOffset, 2));
            wbParam.BottomSectionLine.RadiusItersectionPositive.Z = 0.5 * geomParam.DiameterAndRadius.OutsideDiameter_de2.Value;
            wbParam.BottomSectionLine.RadiusItersectionPositive.Y = yCoordinateTopBottomPoint;
            wbParam.BottomSectionLine.RadiusItersectionNegative.Z = 0.5 * geomParam.DiameterAndRadius.OutsideDiameter_de2.Value;
            wbParam.BottomSectionLine.RadiusItersectionNegative.Y = -yCoordinateTopBottomPoint;
            wbParam.BottomSectionLine.RadiusBottomPoint.Y = 0;
            wbParam.BottomSectionLine.RadiusBottomPoint.Z = 0.5 * geomParam.DiameterAndRadius.RootDiameter_df.Wheel;
            if (yCoordinateTopBottomPoint < 0.5 * geomParam.FaceWidth.WheelRimWidth_b2R.Value)
            {
                wbParam.BottomSectionLine.IsStraightLineSections = true;
            }
            else
            {
                wbParam.BottomSectionLine.IsStraightLineSections = false;
            }

            //~~~~~~~~~~~~~~ Центральная граница сечения ~~~~~~~~~~~~~~~~~~~~//

            wbParam.MiddleSectionLine.TypeWheelBoundary = SectionLine.TypeBoundary.MiddleLineWheel;
            // The middle boundary uses the bottom radius less middleOffset, with every Z raised by
            // middleOffset, so it keeps the same centre. Example: middleOffset = 2 gives radius 33
            // and centre distance 35 − 10 − 2 = 23. That places Y at ±23.66, intersections at Z =
            // 102 and the lowest point at 92.
            wbParam.MiddleSectionLine.Radius = geomParam.DiameterAndRadius.ThroatFormRadius_rg2.Value + 0.5 * (geomParam.DiameterAndRadius.TipDiameter_da.Wheel - geomParam.DiameterAndRadius.RootDiameter_df.Wheel) - middleOffset;
            double bMiddleLineOffset = wbParam.BottomSectionLine.Radius - 0.5 * (geomParam.DiameterAndRadius.OutsideDiameter_de2.Value + 2 * middleOffset - geomParam.DiameterAndRadius.RootDiameter_df.Wheel);
            double yCoordinateTopMiddlePoint = Math.Sqrt(Math.Pow(wbParam.MiddleSectionLine.Radius, 2) - Math.Pow(bMiddleLineOffset, 2));
            wbParam.MiddleSectionLine.RadiusItersectionPositive.Z = 0.5 * geomParam.DiameterAndRadius.OutsideDiameter_de2.Value + middleOffset;
            wbParam.MiddleSectionLine.RadiusItersectionPositive.Y = yCoordinateTopMiddlePoint;
            wbParam.MiddleSectionLine.RadiusItersectionNegative.Z = 0.5 * geomParam.DiameterAndRadius.OutsideDiameter_de2.Value + middleOffset;
            wbParam.MiddleSectionLine.RadiusItersectionNegative.Y = -yCoordinateTopMiddlePoint;
            wbParam.MiddleSectionLine.RadiusBottomPoint.Y = 0;
            wbParam.MiddleSectionLine.RadiusBottomPoint.Z = 0.5 * geomParam.DiameterAndRadius.RootDiameter_df.Wheel + middleOffset;

            if (yCoordinateTopMiddlePoint < 0.5 * geomParam.FaceWidth.WheelRimWidth_b2R.Value)
            {
                wbParam.MiddleSectionLine.IsStraightLineSections = true;
            }
            else
            {
                wbParam.MiddleSectionLine.IsStraightLineSections = false;
            }

            return wbParam;
        }

        /// <summary>
        /// Result of the evolute/trochoid search. IsInWheelBoudary starts true and is always
        /// overwritten before return.
        /// </summary>
        internal class WormEvolAndTrochoidResult
        {
            public double FindWormRadius { get; set; }
            public double FindWheelRadius { get; set; }
            public bool IsInWheelBoudary { get; set; } = true;
        }

        /// <summary>
        /// Steps the worm radius away from previousBoundaryRadius until the angle of the evolute
        /// point matches the trochoid angle. It then reports that radius and the wheel radius
        /// reached there. Each time the mismatch stops shrinking the direction flips and the step
        /// shrinks tenfold. The search ends when the mismatch is within 1e-12 or after 9999 steps.
        /// </summary>
        public static WormEvolAndTrochoidResult RadiusIntresectionEvolAndTrochoid(SideType wormSideType, TypeModelData typeModelData, GeometricalParameters geomParam, WheelOffsetParam offsetParam, SectionLine wheelSectionLine, double previousBoundaryRadius, double dValue)
        {
            WormEvolAndTrochoidResult result = new WormEvolAndTrochoidResult();

            // This is the boundary radius at this dValue, used only for the final inside/outside
            // test.
            double nowWheelBoundaryRadius_RGe_REps = CurrentWheelBoudaryRadius(wheelSectionLine, dValue);

            result.FindWormRadius = previousBoundaryRadius;

            double yCoordinateByTool_YG = previousBoundaryRadius;

            // The step base is the worm tooth height. With da1 − df1 = 10 it is 5, so the first
            // step is 5/50 = 0.1, then 0.01 after one reversal, then 0.001, and so on.
            double simulationBoundary = 0.5 * (geomParam.DiameterAndRadius.TipDiameter_da.Worm - geomParam.DiameterAndRadius.RootDiameter_df.Worm);

            int maxIterationCount = 10000;
            double inputAccuracy = 1e-12;

            double[] wormRadius = new double[maxIterationCount];
            wormRadius[0] = yCoordinateByTool_YG;

            double[] different = new double[maxIterationCount];
            double[] wheelRadius = new double[maxIterationCount];
            double[] checkWheelRadius = new double[maxIterationCount];

            WheelDSectionParam dSections = new WheelDSectionParam();
            // Evaluates one trial radius into slot p of the arrays. It stores the angle mismatch,
            // the wheel radius from the polar coordinate, and a distance to the wheel centre. That
            // distance uses the cutter's centre distance only for a non-zero offset computed by
            // source worm cutter.
            void DifferentEvolAndTrochoid(double wormRadiusOrToolRadius, int p)
            {
                dSections = WheelTransverseProfilesParam.WormWheelProfilesCalcParam(wormSideType, CurveTypeCalculation.EvolTrochoidEquation, typeModelData, geomParam, offsetParam, dValue, wormRadiusOrToolRadius).DSections;

                different[p] = dSections.REpsilonTetaCircularCoordinateWheel_D.Angle - dSections.TrochoidAngle_Theta_t2D;

                wheelRadius[p] = dSections.REpsilonTetaCircularCoordinateWheel_D.X;

                if ((offsetParam.ForNonZeroOffsetCalculation) && (typeModelData.InternalSwitchCalc.OffsetCalculationType == OffsetCalculationType.BySourceWormCutter))
                {
                    checkWheelRadius[p] = DistanceToWheelCenter(typeModelData, geomParam, offsetParam.GeomParamByWormCutter.CentreDistance_a, dSections.XYRDAxialProfileWheelCoordinate_xyRD);
                }
                else
                {
                    checkWheelRadius[p] = DistanceToWheelCenter(typeModelData, geomParam, geomParam.CentreDistance_a, dSections.XYRDAxialProfileWheelCoordinate_xyRD);
                }
            }

            // Slot 0 is filled before the loop, because every iteration compares against the
            // previous slot.
            DifferentEvolAndTrochoid(wormRadius[0], 0);

            double deltaWormRadius;

            // Profile types C and K start by increasing the worm radius. All other types start by
            // decreasing it.
            double directionIncrement = -1;

            if ((typeModelData.WormProfilesType == WormProfilesType.C) || (typeModelData.WormProfilesType == WormProfilesType.K))
            {
                directionIncrement = 1;
            }

            double helpDenominator = 50;

            int changeDirectionIncrementCount = 0;

            bool continueFindingSolution = true;

            for (int iteration = 1; iteration < maxIterationCount; iteration++)
            {
                deltaWormRadius = simulationBoundary / helpDenominator;

                wormRadius[iteration] = wormRadius[iteration - 1] + directionIncrement * deltaWormRadius;

                DifferentEvolAndTrochoid(wormRadius[iteration], iteration);

                if ((typeModelData.WormProfilesType == WormProfilesType.A) || (typeModelData.WormProfilesType == WormProfilesType.I) || (typeModelData.WormProfilesType == WormProfilesType.N))
                {
                    if ((directionIncrement > 0) && (wheelRadius[iteration] >= wheelRadius[iteration - 1]))
                    {
                        directionIncrement = -directionIncrement;
                        continueFindingSolution = false;
                    }
                    else
                    {
                        continueFindingSolution = true;
                    }
                }

                // For K and C the same guard applies to downward steps.
                if ((typeModelData.WormProfilesType == WormProfilesType.K) || (typeModelData.WormProfilesType == WormProfilesType.C))
                {
                    if ((directionIncrement < 0) && (wheelRadius[iteration] >= wheelRadius[iteration - 1]))
                    {
                        directionIncrement = -directionIncrement;
                        continueFindingSolution = false;
                    }
                    else
                    {
                        continueFindingSolution = true;
                    }
                }

                // Convergence is tested only when the mismatch did not improve. An improving step
                // simply continues in the same direction.
                if ((Math.Abs(different[iteration]) >= Math.Abs(different[iteration - 1])) & (continueFindingSolution == true))
                {
                    if (Math.Abs(different[iteration]) <= inputAccuracy)
                    {
                        result.FindWormRadius = wormRadius[iteration];
                        result.FindWheelRadius = wheelRadius[iteration];

                        break;
                    }

                    // The minimum was passed, so the search reverses and refines the step, for
                    // example from 0.1 to 0.01.
                    directionIncrement = -directionIncrement;
                    helpDenominator *= 10;
                    changeDirectionIncrementCount++;
                }

                // On the last permitted iteration the latest trial is taken, so both radii are
                // always assigned.
                if (iteration == (maxIterationCount - 1))
                {
                    result.FindWormRadius = wormRadius[iteration];
                    result.FindWheelRadius = wheelRadius[iteration];
                }
            }

            // A wheel radius at or below the boundary, or a NaN or infinite one, marks the point
            // as outside the wheel body.
            if ((result.FindWheelRadius <= nowWheelBoundaryRadius_RGe_REps) || (double.IsNaN(result.FindWheelRadius)) || double.IsInfinity(result.FindWheelRadius))
            {
                result.IsInWheelBoudary = false;
            }
            else
            {
                result.IsInWheelBoudary = true;
            }

            return result;
        }

        /// <summary>
        /// Maps the worm radius's height above the worm root onto the tool, measured down from the
        /// tool tip radius. Example: DGa = 60, df1 = 40, radius 25 gives 30 − (25 − 20) = 25.
        /// </summary>
        public static double WormRadiusToRG(GeometricalParameters geomParam, double currentWormRadius)
        {
            return 0.5 * geomParam.Tool.TipDiameter_DGa - (currentWormRadius - 0.5 * geomParam.DiameterAndRadius.RootDiameter_df.Worm);
        }

        /// <summary>
        /// Residual between a target worm radius and the Y of the worm axial profile at tool
        /// parameter yCoordinateByTool_YG. It is zero when the profile passes through that radius.
        /// </summary>
        public static double DifferentForWormRadiusToRG(WormToothType objectType, SideType sideType, TypeModelData typeModelData, GeometricalParameters geomParam, WheelOffsetParam offsetParam, double wormRadius, double yCoordinateByTool_YG)
        {
            return (wormRadius - BasicAxialProfilesParam.WormAxialProfilesCalcParam(objectType, sideType, typeModelData, geomParam, offsetParam, yCoordinateByTool_YG).XYAxialProfileCoordinateWorm.Y);
        }

        /// <summary>
        /// Solves DifferentForWormRadiusToRG = 0 for the tool parameter. It starts from
        /// WormRadiusToRG and probes ahead by 1/1000 of that guess. It stops when the residual is
        /// at most 1e-12 or after 997 secant passes.
        /// </summary>
        public static double WormRadiusToRGEquation(WormToothType objectType, SideType sideType, TypeModelData typeModelData, GeometricalParameters geomParam, WheelOffsetParam offsetParam, double currentWormRadius)
        {
            int maxIterationCount = 1000;
            double inputAccuracy = 1e-12;

            double helpWormRadiusToRG = WormRadiusToRG(geomParam, currentWormRadius);

            double deltaWormRadiusToRG = helpWormRadiusToRG / 1000;

            double currentDefect = 1;

            // differentDBNI is (f(x) − f(x + δ)) / δ, the forward-difference slope with its sign
            // reversed. The first step divides f(x0) by it.
            double differentDBNI = ((DifferentForWormRadiusToRG(objectType, sideType, typeModelData, geomParam, offsetParam, currentWormRadius, helpWormRadiusToRG) -
                                                 DifferentForWormRadiusToRG(objectType, sideType, typeModelData, geomParam, offsetParam, currentWormRadius, helpWormRadiusToRG + deltaWormRadiusToRG))
                                                 / deltaWormRadiusToRG);

            double[] rG = new double[3];

            rG[0] = helpWormRadiusToRG;

            rG[1] = rG[0] - DifferentForWormRadiusToRG(objectType, sideType, typeModelData, geomParam, offsetParam, currentWormRadius, rG[0]) / differentDBNI;

            for (int iteration = 2; ((currentDefect > inputAccuracy) && (iteration <= maxIterationCount - 2)); iteration++)
            {
                // Secant step from the last two estimates. Each pass re-evaluates the residual at
                // both of them.
                rG[2] = rG[1] - DifferentForWormRadiusToRG(objectType, sideType, typeModelData, geomParam, offsetParam, currentWormRadius, rG[1]) * (rG[1] - rG[0]) /
                    (DifferentForWormRadiusToRG(objectType, sideType, typeModelData, geomParam, offsetParam, currentWormRadius, rG[1]) -
                    DifferentForWormRadiusToRG(objectType, sideType, typeModelData, geomParam, offsetParam, currentWormRadius, rG[0]));

                currentDefect = Math.Abs(DifferentForWormRadiusToRG(objectType, sideType, typeModelData, geomParam, offsetParam, currentWormRadius, rG[2]));

                // Shifting the array makes rG[1] hold the newest estimate, which is the value
                // returned.
                rG[0] = rG[1];
                rG[1] = rG[2];
                rG[2] = 0;
            }

            return rG[1];
        }

        /// <summary>
        /// Y-derivative of the wheel axial profile at the given parameter. A zero of this value
        /// marks an extremum of the profile.
        /// </summary>
        public static double DifferentForExtremumWheelProfile(SideType sideType, TypeModelData typeModelDataGeneral, GeometricalParameters geomParamGeneral, WheelOffsetParam offsetParam, double dParamValue, double yCoordinate_yp)
        {
            return WheelTransverseProfilesParam.WormWheelProfilesCalcParam(sideType, CurveTypeCalculation.Evol, typeModelDataGeneral, geomParamGeneral, offsetParam, dParamValue, yCoordinate_yp).Derivates.DerivateXYAxialProfileCoordinate.Y;
        }

        /// <summary>
        /// Looks for the parameter where that derivative vanishes, starting at nullWormRadius. It
        /// uses the same start-and-secant scheme as WormRadiusToRGEquation, with tolerance 1e-8.
        /// </summary>
        public static double ExtremumWheelProfile(SideType sideType, TypeModelData typeModelDataGeneral, GeometricalParameters geomParamGeneral, WheelOffsetParam offsetParam, double dParamValue, double nullWormRadius)
        {
            int maxIterationCount = 1000;
            double inputAccuracy = 1e-8;

            double startRadius = nullWormRadius;

            double deltaRadius = startRadius / 1000;

            double currentDefect = 1;

            double differentDBNI = ((DifferentForExtremumWheelProfile(sideType, typeModelDataGeneral, geomParamGeneral, offsetParam, dParamValue, startRadius) -
                                                 DifferentForExtremumWheelProfile(sideType, typeModelDataGeneral, geomParamGeneral, offsetParam, dParamValue, startRadius + deltaRadius))
                                                 / deltaRadius);

            double[] radius = new double[3];

            radius[0] = startRadius;

            radius[1] = radius[0] - DifferentForExtremumWheelProfile(sideType, typeModelDataGeneral, geomParamGeneral, offsetParam, dParamValue, radius[0]) / differentDBNI;

            for (int iteration = 2; ((currentDefect > inputAccuracy) && (iteration <= maxIterationCount - 2)); iteration++)
            {
                radius[2] = radius[1] - DifferentForExtremumWheelProfile(sideType, typeModelDataGeneral, geomParamGeneral, offsetParam, dParamValue, radius[1]) * (radius[1] - radius[0]) /
                    (DifferentForExtremumWheelProfile(sideType, typeModelDataGeneral, geomParamGeneral, offsetParam, dParamValue, radius[1]) -
                    DifferentForExtremumWheelProfile(sideType, typeModelDataGeneral, geomParamGeneral, offsetParam, dParamValue, radius[0]));

                currentDefect = Math.Abs(DifferentForExtremumWheelProfile(sideType, typeModelDataGeneral, geomParamGeneral, offsetParam, dParamValue, radius[2]));

                radius[0] = radius[1];
                radius[1] = radius[2];
                radius[2] = 0;
            }

            return radius[1];
        }

        /// <summary>
        /// Holds one boundary evaluation: the wheel radius of the generated point, and Different,
        /// the boundary radius minus that wheel radius. FindWormRadius is set only by the boundary
        /// search.
        /// </summary>
        internal class WormEvolBoudaryResult
        {
            public double FindWormRadius { get; set; }
            public double FindWheelRadius { get; set; }
            public double Different { get; set; }
        }

        /// <summary>
        /// Residual for the boundary search. It is positive while the generated point lies inside
        /// the boundary at dValue and zero when the point lies exactly on it.
        /// </summary>
        public static WormEvolBoudaryResult DifferentForEquation(SideType wormSideType, TypeModelData typeModelData, GeometricalParameters geomParam, WheelOffsetParam offsetParam, SectionLine wheelSectionLine, double dValue, double wormRadiusOrToolRadius)
        {
            WormEvolBoudaryResult result = new WormEvolBoudaryResult();

            Point currentPoint_xyRD = WheelTransverseProfilesParam.WormWheelProfilesCalcParam(wormSideType, CurveTypeCalculation.Evol, typeModelData, geomParam, offsetParam, dValue, wormRadiusOrToolRadius).DSections.XYRDAxialProfileWheelCoordinate_xyRD;

            // A non-zero offset computed by source worm cutter measures from the cutter's centre
            // distance. Every other case uses the gear's own centre distance.
            if ((offsetParam.ForNonZeroOffsetCalculation) && (typeModelData.InternalSwitchCalc.OffsetCalculationType == OffsetCalculationType.BySourceWormCutter))
            {
                result.FindWheelRadius = DistanceToWheelCenter(typeModelData, geomParam, offsetParam.GeomParamByWormCutter.CentreDistance_a, currentPoint_xyRD);
            }
            else
            {
                result.FindWheelRadius = DistanceToWheelCenter(typeModelData, geomParam, geomParam.CentreDistance_a, currentPoint_xyRD);
            }

            double currentWheelBoundaryRadius = CurrentWheelBoudaryRadius(wheelSectionLine, dValue);

            // Only the top boundary gets an allowance, proportional to da2 + df2. Example: da2 =
            // 190 and df2 = 180 give +0.925 when z2 ≤ 12, otherwise +0.37.
            if (wheelSectionLine.TypeWheelBoundary == SectionLine.TypeBoundary.TopLineWheel)
            {
                if (geomParam.TeethNumber_z.Wheel <= 12)
                {
                    currentWheelBoundaryRadius += (0.0025) * (geomParam.DiameterAndRadius.TipDiameter_da.Wheel + geomParam.DiameterAndRadius.RootDiameter_df.Wheel);  //При z2 < 12 при расчете границы для тора занимают некорректно положение (танец червона)
                }
                else
                {
                    currentWheelBoundaryRadius += (0.001) * (geomParam.DiameterAndRadius.TipDiameter_da.Wheel + geomParam.DiameterAndRadius.RootDiameter_df.Wheel);
                }

            }

            result.Different = currentWheelBoundaryRadius - result.FindWheelRadius;

            return result;
        }

        /// <summary>
        /// Shifting Y by −relativeDiameter + a and measuring to (0, a) works out to sqrt(x² + (rel
        /// − y)²). Example: the point (3, rel − 4) gives 5. If neither diameter type is selected,
        /// rel stays 0.
        /// </summary>
        public static double DistanceToWheelCenter(TypeModelData typeModelData, GeometricalParameters geomParam, double centreDistance_a, Point currentPoint)
        {
            double relativeDiameter = 0;

            if (typeModelData.InternalSwitchCalc.RelativeDiameterType == RelativeDiameterType.ByPitchDiameter_dw)
            {
                relativeDiameter = 0.5 * geomParam.DiameterAndRadius.PitchDiameter_dw.Wheel;
            }

            if (typeModelData.InternalSwitchCalc.RelativeDiameterType == RelativeDiameterType.ByReferenceDiameter_dm)
            {
                relativeDiameter = 0.5 * geomParam.DiameterAndRadius.ReferenceDiameter_dm.Wheel;
            }

            Point pointCurrent = new Point() { X = currentPoint.X, Y = currentPoint.Y - relativeDiameter + centreDistance_a };

            Point pointCentre = new Point() { X = 0, Y = centreDistance_a };

            return (Math.Sqrt(Math.Pow(pointCentre.X - pointCurrent.X, 2) + Math.Pow(pointCentre.Y - pointCurrent.Y, 2)));
        }

        /// <summary>
        /// Z of the section arc at offset dValue: the lowest point plus the sagitta R − sqrt(R² −
        /// d²). Example: R = 30, bottom 95, d = 16.58 gives 95 + 30 − 25 = 100. |d| &gt; R gives
        /// NaN.
        /// </summary>
        public static double ArcBoundary(SectionLine wheelSectionLine, double dValue)
        {
            return wheelSectionLine.RadiusBottomPoint.Z + (wheelSectionLine.Radius - Math.Sqrt(Math.Pow(wheelSectionLine.Radius, 2) - Math.Pow(dValue, 2)));
        }

        public static double CurrentWheelBoudaryRadius(SectionLine wheelSectionLine, double dValue)
        {
            double currentWheelBoundaryRadius;

            // Past the arc's intersection with the outside radius, a straight-section line stays
            // at that intersection Z instead of following the arc.
            if ((wheelSectionLine.IsStraightLineSections) && (Math.Abs(dValue) > wheelSectionLine.RadiusItersectionPositive.Y))
            {
                currentWheelBoundaryRadius = wheelSectionLine.RadiusItersectionPositive.Z;
            }
            else
            {
                currentWheelBoundaryRadius = ArcBoundary(wheelSectionLine, dValue);
            }

            return currentWheelBoundaryRadius;
        }

        /// <summary>
        /// Runs the secant solver on DifferentForEquation.Different to find the worm radius whose
        /// generated point lies on the boundary. It starts from previousBoundaryRadius and probes
        /// ahead by 1/100 of the start. When a non-finite value appears, the outer loop restarts
        /// from a shifted start.
        /// </summary>
        public static WormEvolBoudaryResult BoudaryRadiusForWheelSurfaceGeneration(SideType wormSideType, TypeModelData typeModelData, GeometricalParameters geomParam, WheelOffsetParam offsetParam, SectionLine wheelSectionLine, double previousBoundaryRadius, double dValue)
        {
            WormEvolBoudaryResult result = new WormEvolBoudaryResult();

            double wormRadiusForCurve = previousBoundaryRadius;
            int maxIterationCount = 1000;
            double inputAccuracy = 1e-10;

            int iteration;

            double retryStep = 1;
            for (int step = 0; step <= 40; step++)//Сначало круговой вариант поиска, как в Hobbing
            {
                double deltaWormRadiusToRG = wormRadiusForCurve / 100;
                double currentDefect = 1;

                double differentDBNI = ((DifferentForEquation(wormSideType, typeModelData, geomParam, offsetParam, wheelSectionLine, dValue, wormRadiusForCurve).Different -
                                                     DifferentForEquation(wormSideType, typeModelData, geomParam, offsetParam, wheelSectionLine, dValue, wormRadiusForCurve + deltaWormRadiusToRG).Different)
                                                     / deltaWormRadiusToRG);

                double[] Rw = new double[3];

                Rw[0] = wormRadiusForCurve;

                Rw[1] = Rw[0] - DifferentForEquation(wormSideType, typeModelData, geomParam, offsetParam, wheelSectionLine, dValue, Rw[0]).Different / differentDBNI;

                for (iteration = 2; ((currentDefect > inputAccuracy) && (iteration <= maxIterationCount - 2)); iteration++)
                {
                    Rw[2] = Rw[1] - DifferentForEquation(wormSideType, typeModelData, geomParam, offsetParam, wheelSectionLine, dValue, Rw[1]).Different *
                        (Rw[1] - Rw[0]) / (DifferentForEquation(wormSideType, typeModelData, geomParam, offsetParam, wheelSectionLine, dValue, Rw[1]).Different -
                        DifferentForEquation(wormSideType, typeModelData, geomParam, offsetParam, wheelSectionLine, dValue, Rw[0]).Different);

                    result = DifferentForEquation(wormSideType, typeModelData, geomParam, offsetParam, wheelSectionLine, dValue, Rw[2]);

                    currentDefect = Math.Abs(result.Different);

                    // In recovery, retries 1 to 20 raise the start by start/30 times the retry
                    // count. At retry 21 the start is reset to previousBoundaryRadius and then
                    // lowered. Retries 21 to 40 keep lowering it the same way.
                    if (double.IsNaN(Rw[2]) || double.IsInfinity(Rw[2]) || double.IsNaN(currentDefect) || double.IsInfinity(currentDefect))
                    {
                        if (retryStep <= 20)
                        {
                            wormRadiusForCurve += ((wormRadiusForCurve / 30) * retryStep);
                            retryStep++;

                            break;
                        }
                        if (retryStep == 21)
                        {
                            wormRadiusForCurve = previousBoundaryRadius;
                        }
                        if ((retryStep > 20) && (retryStep <= 40))
                        {
                            wormRadiusForCurve -= ((wormRadiusForCurve / 30) * (retryStep - 20));
                            retryStep++;

                            break;
                        }
                    }
                    //Оставляем только узлы, использованные для вычисления уточненного значения (узлы, несодержащие корня уравнения)
                    Rw[0] = Rw[1];
                    // After this shift, Rw[1] is the radius at which result was last evaluated, so
                    // the reported wheel radius and residual belong to it.
                    Rw[1] = Rw[2];
                    Rw[2] = 0;
                }

                //Если нашлось, выходим, иначе меняем знак приращения текущего значения параметра
                if ((currentDefect < inputAccuracy) || (iteration >= maxIterationCount - 2))
                {
                    // Success, and also the iteration limit whatever the residual, returns Rw[1]
                    // together with the wheel radius evaluated there.
                    result.FindWormRadius = Rw[1];

                    break;
                }
                // After 40 retries the method gives up and returns previousBoundaryRadius as the
                // worm radius. The other fields keep the last evaluation.
                if (retryStep >= 40)
                {
                    result.FindWormRadius = previousBoundaryRadius;
                    break;
                }
            }

            return result;
        }

        internal class ArcCeneterPointCalc
        {
            internal enum ArcType
            {
                Inner,
                Outer
            }

            /// <summary>
            /// Finds a centre in the plane Y = dValue from a pitch point and two tip points. The
            /// tip chord is split so that its parts relate as leftLength to rightLength. The method
            /// then moves from that split point along the line to the pitch point by the average
            /// distance less the split point's distance. Outer reverses that move.
            /// </summary>
            public static Point3D ProfileArcCeneterPoint(ArcType arcType, Point3D tipProfilePoint_Left, Point3D tipProfilePoint_Right, double dValue)
            {
                Point3D pitchPoint = new Point3D(0, dValue, 0);

                double leftLength = BevelOutParameters.DistanceBetween3DPoints(pitchPoint, tipProfilePoint_Left);
                double rightLength = BevelOutParameters.DistanceBetween3DPoints(pitchPoint, tipProfilePoint_Right);
                double segmentLength = (leftLength + rightLength) / 2;

                Point3D middlePoint = new Point3D(DivideSegment(tipProfilePoint_Left.X, tipProfilePoint_Right.X, leftLength / rightLength),
                                                dValue,
                                                DivideSegment(tipProfilePoint_Left.Z, tipProfilePoint_Right.Z, leftLength / rightLength));

                double middlePointLength = BevelOutParameters.DistanceBetween3DPoints(pitchPoint, middlePoint);

                double lengthFromMiddlePoint = segmentLength - middlePointLength;

                if (arcType == ArcType.Outer)
                {
                    lengthFromMiddlePoint *= -1;
                }

                // Example: pitch (0, d, 0) and tips (±3, d, 4) with both distances equal to 5 put
                // middlePoint at Z = 4, 4 away. The move is 1 and the ratio 0.25, giving Z =
                // 4/1.25 = 3.2. Outer uses −0.25, giving Z = 4/0.75 ≈ 5.33.
                return new Point3D(DivideSegment(middlePoint.X, pitchPoint.X, lengthFromMiddlePoint / middlePointLength),
                                        dValue,
                                        DivideSegment(middlePoint.Z, pitchPoint.Z, lengthFromMiddlePoint / middlePointLength));
            }

            /// <summary>
            /// Returns c1 + ratio/(1 + ratio)·(c2 − c1). A ratio of 0 gives c1, 1 gives the
            /// midpoint, and negative values divide externally; −1 divides by zero.
            /// </summary>
            public static double DivideSegment(double coordinate1, double coordinate2, double ratio)
            {
                return ((coordinate1 + coordinate2 * ratio) / (1 + ratio));
            }
        }

        /// <summary>
        /// Плоская линия сечения с параметрами
        /// </summary>
        internal class SectionLine
        {
            internal enum TypeBoundary
            {
                TopLineWheel,//Верхняя граница
                BottomLineWheel,//Нижняя граница
                MiddleLineWheel//Центральная граница
            }

            public double Radius { get; set; }//Параметры радиуса линии сечения
            public Point3D RadiusItersectionPositive { get; set; } = new Point3D(0d, 0d, 0d);//Точка пересечения радиуса с линией границой со стороны положительного направления оси Y
            public Point3D RadiusItersectionNegative { get; set; } = new Point3D(0d, 0d, 0d);//Точка пересечения радиуса с линией границой со стороны отрицательного направления оси Y
            /// <summary>
            /// ArcBoundary uses this Z as the arc's value at dValue = 0.
            /// </summary>
            public Point3D RadiusBottomPoint { get; set; } = new Point3D(0d, 0d, 0d);//Нижняя граничная точка радиуса

            public TypeBoundary TypeWheelBoundary { get; set; }//Типы границ сечений

            public bool IsStraightLineSections { get; set; } = true;//Секущая переднего зацепления - прямая линия
        }
    }
}
