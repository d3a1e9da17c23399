/*
 * Builds the fillet of a gear tooth profile in the X–Z plane as a series of points running from
 * the root circle up to the first involute point. ClacBevelThrohoidParam runs once. It finds a
 * circle that passes through that involute point, has its centre on a line through it, and touches
 * the root circle, then stores the angles for stepping along that arc. When asked, it also finds a
 * straight segment from the same point down to the root circle. Coordinates is then called for
 * point numbers 1 to PointsNumber and reads the arc or the segment from the stored result. Numeric
 * failure shows up only in the two success flags, set by checking results for NaN and infinity.
 */
using System;
using TFlex.Gears.Plugin.Bevel;

namespace TFlex.Gears.Plugin
{
    internal class BevelThrohoid
    {
        /// <summary>
        /// Returns one point as a 1×2 array [x, z] for a 1-based point number. The arc is used only
        /// when the radius solution succeeded and the tangent line was not requested; otherwise the
        /// segment in UnSuccessful is used. Those segment values are filled only when
        /// ClacBevelThrohoidParam ran with the tangent-line flag set, and otherwise stay 0.
        /// </summary>
        public static double[,] Coordinates(BevelThrohoidParam param, int currentPointNumber)
        {
            double[,] coordinate = new double[1, 2];

            // Расчет опередаяющий, точки строятся по радиусу
            if (param.ClaculationByRadiusIsSuccessful && !param.ClaculationByTangentLine)
            {
                // верхняя точка
                if (currentPointNumber == param.PointsNumber)
                {
                    // The last point is the stored top point itself rather than the angle formula,
                    // so the curve ends exactly on the involute start despite rounding.
                    coordinate[0, 0] = param.TopPointCoordinateX;
                    coordinate[0, 1] = param.TopPointCoordinateZ;
                }
                else
                {
                    // Point n lies at angle BottomLineAngle − (n−1)·StepAngle, stepping back from
                    // the centre by Radius. For n = 1 that direction is the centre's own radius
                    // direction, so a converged centre lands on the point where the arc touches
                    // the root circle. The angles reach TopLineAngle at n = N; with N = 5 there
                    // are four equal angle steps.
                    coordinate[0, 0] = param.CeneterPointCoordinateX - Math.Cos(param.BottomLineAngle - (currentPointNumber - 1) * param.StepAngle) * param.Radius;
                    coordinate[0, 1] = param.CeneterPointCoordinateZ - Math.Sin(param.BottomLineAngle - (currentPointNumber - 1) * param.StepAngle) * param.Radius;
                }
            }

            // Расчет не удался, точки строятся по касательной

            else
            {
                // Each step is 1/PointsNumber of the span: X moves negative by the difference of
                // the X magnitudes, and Z moves positive by the Z difference. Point n sits
                // n/PointsNumber of the way along, so with 10 points point 5 is halfway. Points 1
                // and PointsNumber come straight from the stored ends.
                double stepTayngentBoth = -Math.Abs(Math.Abs(param.UnSuccessful.TopPointCoordinateX) - Math.Abs(param.UnSuccessful.BottomPointCoordinateX)) / param.PointsNumber;
                double stepTayngentBothZ = Math.Abs(param.UnSuccessful.TopPointCoordinateZ - param.UnSuccessful.BottomPointCoordinateZ) / param.PointsNumber;
                if (currentPointNumber == 1)
                {
                    coordinate[0, 0] = param.UnSuccessful.BottomPointCoordinateX;
                    coordinate[0, 1] = param.UnSuccessful.BottomPointCoordinateZ;
                }
                else if (currentPointNumber == param.PointsNumber)
                {
                    coordinate[0, 0] = param.UnSuccessful.TopPointCoordinateX;
                    coordinate[0, 1] = param.UnSuccessful.TopPointCoordinateZ;
                }
                else
                {
                    coordinate[0, 0] = param.UnSuccessful.BottomPointCoordinateX + stepTayngentBoth * currentPointNumber;
                    coordinate[0, 1] = param.UnSuccessful.BottomPointCoordinateZ + stepTayngentBothZ * currentPointNumber;
                }
            }
            return coordinate;
        }

        /// <summary>
        /// Solves the fillet once for a tooth. evolCoordinate[0, 0] and [0, 1] are read as the X
        /// and Z of the first involute point, and the sign of X is dropped so the top point sits at
        /// negative X. All radius fields are computed before the check, so bad input leaves NaN or
        /// infinity in them, and only the flag tells the caller not to use them.
        /// </summary>
        public static BevelThrohoidParam ClacBevelThrohoidParam(BevelTypeModelData typeModelData, double[,] evolCoordinate, double transversePressureAngle, double pitchDiameter, double basicDiameter, double bottomDiameter, double pitchSpaceTransverseThickness, double transverseModule, double filletCoefficient, int pointsNumber, bool claculationByTangentLine)
        {
            BevelThrohoidParam param = new BevelThrohoidParam();
            param.ClaculationByTangentLine = claculationByTangentLine;
            // This line is computed again inside every residual evaluation of the centre search;
            // it does not depend on the centre, so every one of those calls yields the same line.
            var topNormalLineAndPointParam = CalcTopNormalLineAndPointParam(typeModelData, evolCoordinate, transversePressureAngle, pitchDiameter,basicDiameter, bottomDiameter, pitchSpaceTransverseThickness, transverseModule, filletCoefficient);
            param.CeneterPointCoordinateX = CalcCeneterPointCoordinateX(typeModelData, evolCoordinate, transversePressureAngle, pitchDiameter, basicDiameter, bottomDiameter, pitchSpaceTransverseThickness, transverseModule, filletCoefficient);
            // The centre is forced onto the normal line z = K·x + B, which is why only its X had
            // to be searched.
            param.CeneterPointCoordinateZ = topNormalLineAndPointParam.CoefficientK * param.CeneterPointCoordinateX + topNormalLineAndPointParam.CoefficientB;
            param.TopPointCoordinateX = topNormalLineAndPointParam.CoordinateX;
            param.TopPointCoordinateZ = topNormalLineAndPointParam.CoordinateZ;
            // The radius is the distance from the centre to the top point, so the arc passes
            // through the involute start.
            param.Radius = DistanceBetween2DPoints(param.CeneterPointCoordinateX, param.TopPointCoordinateX, param.CeneterPointCoordinateZ, param.TopPointCoordinateZ);
            param.ActiveDiameter = bottomDiameter + 2 * param.Radius;
            param.PointsNumber = pointsNumber;
            param.TopLineAngle = Math.Atan(topNormalLineAndPointParam.CoefficientK);
            // For a centre with positive Z, atan(cx/cz) is the centre's angle from the Z axis, so
            // this gives its angle from the X axis. Example: a centre at (−1, 1) gives π/2 −
            // (−π/4) = 3π/4.
            param.BottomLineAngle = Math.PI/2.0 - Math.Atan(param.CeneterPointCoordinateX / param.CeneterPointCoordinateZ);
            // With PointsNumber = 1 the divisor is zero, so StepAngle becomes infinite or NaN and
            // the check below marks the radius solution as failed.
            param.StepAngle = (param.BottomLineAngle - param.TopLineAngle)/ (param.PointsNumber - 1d);
            // Any non-finite result marks the arc as unusable. One example is the NaN that follows
            // when the top diameter is 0 or below the base diameter.
            if (double.IsInfinity(param.CeneterPointCoordinateX) || double.IsNaN(param.CeneterPointCoordinateX) ||
                double.IsInfinity(param.CeneterPointCoordinateZ) || double.IsNaN(param.CeneterPointCoordinateZ) ||
                double.IsInfinity(param.TopPointCoordinateX) || double.IsNaN(param.TopPointCoordinateX) ||
                double.IsInfinity(param.TopPointCoordinateZ) || double.IsNaN(param.TopPointCoordinateZ) ||
                double.IsInfinity(param.Radius) || double.IsNaN(param.Radius) ||
                double.IsInfinity(param.ActiveDiameter) || double.IsNaN(param.ActiveDiameter) ||
                double.IsInfinity(param.PointsNumber) || double.IsNaN(param.PointsNumber) ||
                double.IsInfinity(param.TopLineAngle) || double.IsNaN(param.TopLineAngle) ||
                double.IsInfinity(param.BottomLineAngle) || double.IsNaN(param.BottomLineAngle) ||
                double.IsInfinity(param.StepAngle) || double.IsNaN(param.StepAngle))
            {
                param.ClaculationByRadiusIsSuccessful = false;
            }
            else { param.ClaculationByRadiusIsSuccessful = true; }
            if (param.ClaculationByTangentLine)
            {
                // The segment starts from the same top point as the arc, with X forced negative.
                param.UnSuccessful.TopPointCoordinateX = -Math.Abs(evolCoordinate[0, 0]);
                param.UnSuccessful.TopPointCoordinateZ = evolCoordinate[0, 1];
                double distBetweenEvlAndPoint1 = Math.Sqrt(Math.Pow(param.UnSuccessful.TopPointCoordinateX, 2) + Math.Pow(param.UnSuccessful.TopPointCoordinateZ, 2));
                double phi;
                // phi is acos(rb / r), the involute pressure angle at the top point's radius r,
                // where rb is the base radius. It exists only outside the base circle, so at or
                // inside that circle phi is 0.
                if (distBetweenEvlAndPoint1 > 0.5 * basicDiameter)
                { phi = Math.Acos(basicDiameter / (2 * distBetweenEvlAndPoint1)); }
                else { phi = 0; }
                double h1;
                // With phi = 0 no triangle is used, and the bottom point lands on the same radius
                // as the top point.
                if (phi > 0)
                {
                    // Sine rule in the triangle formed by the centre, the top point and the root
                    // circle; the Asin returns NaN when its argument exceeds 1. The line meets the
                    // near side of the root circle, where that angle is obtuse: hence π − Asin.
                    double psi_f1 = Math.PI - Math.Asin(distBetweenEvlAndPoint1 * Math.Sin(Math.Abs(phi)) / (0.5 * bottomDiameter));
                    double h1_Angle_ = Math.PI - Math.Abs(phi) - Math.Abs(psi_f1);
                    // h1 is the bottom point's angle from the Z axis: the top point's own angle
                    // from that axis minus the triangle's angle at the centre, π − phi − psi_f1.
                    h1 = Math.Atan(Math.Abs(param.UnSuccessful.TopPointCoordinateX) / param.UnSuccessful.TopPointCoordinateZ) - h1_Angle_;
                }
                else { h1 = Math.Atan(Math.Abs(param.UnSuccessful.TopPointCoordinateX) / param.UnSuccessful.TopPointCoordinateZ); }
                // The bottom point is placed on the root circle at angle h1 from the Z axis, on
                // the negative-X side when h1 is positive.
                param.UnSuccessful.BottomPointCoordinateX = -0.5 * bottomDiameter * Math.Sin(h1);
                param.UnSuccessful.BottomPointCoordinateZ = 0.5 * bottomDiameter * Math.Cos(h1);

                // Only the segment's four coordinates decide this flag. It is set only when the
                // tangent line was requested, and otherwise keeps its default of false.
                if (double.IsInfinity(param.UnSuccessful.TopPointCoordinateX) || double.IsNaN(param.UnSuccessful.TopPointCoordinateX) ||
                    double.IsInfinity(param.UnSuccessful.TopPointCoordinateZ) || double.IsNaN(param.UnSuccessful.TopPointCoordinateZ) ||
                    double.IsInfinity(param.UnSuccessful.BottomPointCoordinateX) || double.IsNaN(param.UnSuccessful.BottomPointCoordinateX) ||
                    double.IsInfinity(param.UnSuccessful.BottomPointCoordinateZ) || double.IsNaN(param.UnSuccessful.BottomPointCoordinateZ))
                {
                    param.ClaculationByTangentLineIsSuccessful = false;
                }
                else { param.ClaculationByTangentLineIsSuccessful = true; }
            }
            return param;
        }

        /// <summary>
        /// Finds the X of the fillet centre as a root of CalcDiffForEquation, starting from x = 0.
        /// The second estimate comes from one step using a finite-difference slope over −s/10000,
        /// where s is pitchSpaceTransverseThickness; each later step is a secant step through the
        /// last two estimates. Iteration stops once the residual at the new point is at most 1e-10,
        /// or after 997 secant steps, and returns the last estimate either way. Equal residuals, or
        /// s = 0, divide by zero and give NaN or infinity, which the caller's check catches.
        /// </summary>
        public static double CalcCeneterPointCoordinateX(BevelTypeModelData typeModelData,
                                                double[,] evolCoordinate,
                                                double transversePressureAngle,
                                                double pitchDiameter,
                                                double basicDiameter,
                                                double bottomDiameter,
                                                double pitchSpaceTransverseThickness,
                                                double transverseModule,
                                                double filletCoefficient)
        {
            int countOfSteps = 1000;
            double eps = 1e-10;
            double currentPointCoordinateX = 0;
            double deltaForDerivatie = -pitchSpaceTransverseThickness / 10000;
            double epsFound = 1;
            double firstDerivative =
                (CalcDiffForEquation(typeModelData, evolCoordinate, transversePressureAngle, pitchDiameter, basicDiameter, bottomDiameter, pitchSpaceTransverseThickness, transverseModule, filletCoefficient, currentPointCoordinateX) -
                CalcDiffForEquation(typeModelData, evolCoordinate, transversePressureAngle, pitchDiameter, basicDiameter, bottomDiameter, pitchSpaceTransverseThickness, transverseModule, filletCoefficient, currentPointCoordinateX + deltaForDerivatie)) / 
                deltaForDerivatie;

            double[] pointCoordinates = new double[3];
            pointCoordinates[0] = currentPointCoordinateX;
            pointCoordinates[1] = pointCoordinates[0] -
                CalcDiffForEquation(typeModelData, evolCoordinate, transversePressureAngle, pitchDiameter, basicDiameter, bottomDiameter, pitchSpaceTransverseThickness, transverseModule, filletCoefficient, pointCoordinates[0]) / firstDerivative;
            
            for (int i = 2; epsFound > eps && i <= countOfSteps - 2; i++)
            {
                pointCoordinates[2] = pointCoordinates[1] -
                    ((CalcDiffForEquation(typeModelData, evolCoordinate, transversePressureAngle, pitchDiameter, basicDiameter, bottomDiameter, pitchSpaceTransverseThickness, transverseModule, filletCoefficient, pointCoordinates[1]) * 
                    (pointCoordinates[1] - pointCoordinates[0])) / 
                    (CalcDiffForEquation(typeModelData, evolCoordinate, transversePressureAngle, pitchDiameter, basicDiameter, bottomDiameter, pitchSpaceTransverseThickness, transverseModule, filletCoefficient, pointCoordinates[1]) -
                    CalcDiffForEquation(typeModelData, evolCoordinate, transversePressureAngle, pitchDiameter, basicDiameter, bottomDiameter, pitchSpaceTransverseThickness, transverseModule, filletCoefficient, pointCoordinates[0])));
                epsFound = Math.Abs(CalcDiffForEquation(typeModelData, evolCoordinate, transversePressureAngle, pitchDiameter, basicDiameter, bottomDiameter, pitchSpaceTransverseThickness, transverseModule, filletCoefficient, pointCoordinates[2]));
                // Shifting the window keeps index 1 as the newest estimate, which is the value the
                // method returns.
                pointCoordinates[0] = pointCoordinates[1];
                pointCoordinates[1] = pointCoordinates[2];
                pointCoordinates[2] = 0;
            }
            return pointCoordinates[1];
        }

        /// <summary>
        /// Residual for a trial centre X. The centre is placed on the top normal line, and the
        /// result is its distance from the origin minus its distance to the top point, minus the
        /// root radius. It is zero when the circle about that centre through the top point just
        /// touches the root circle from outside, because the centre then lies at the root radius
        /// plus the circle radius from the origin.
        /// </summary>
        public static double CalcDiffForEquation(BevelTypeModelData typeModelData,
                                                double[,] evolCoordinate,
                                                double transversePressureAngle,
                                                double pitchDiameter,
                                                double basicDiameter,
                                                double bottomDiameter,
                                                double pitchSpaceTransverseThickness,
                                                double transverseModule,
                                                double filletCoefficient,
                                                double ceneterPointCoordinateX)
        {
            var topNormalLineAndPointParam = CalcTopNormalLineAndPointParam(typeModelData, evolCoordinate, transversePressureAngle, pitchDiameter, basicDiameter, bottomDiameter, pitchSpaceTransverseThickness, transverseModule, filletCoefficient);
            double ceneterPointCoordinateZ = topNormalLineAndPointParam.CoefficientK * ceneterPointCoordinateX + topNormalLineAndPointParam.CoefficientB;
            double distBetweenCeneterAndTopPointCoordinates = DistanceBetween2DPoints(ceneterPointCoordinateX, topNormalLineAndPointParam.CoordinateX, ceneterPointCoordinateZ, topNormalLineAndPointParam.CoordinateZ);
            // Passing 0 for both second coordinates makes this the distance from the centre to the
            // origin, which is the centre of the root circle.
            double distBetweenCeneterAndNormalLine = DistanceBetween2DPoints(ceneterPointCoordinateX, 0, ceneterPointCoordinateZ, 0);
            return (distBetweenCeneterAndNormalLine - distBetweenCeneterAndTopPointCoordinates - 0.5 * bottomDiameter);
        }

        /// <summary>
        /// Расчет расстояния между 2 точками.
        /// </summary>
        /// <param name="x1">Координата по X первой точки.</param>
        /// <param name="x2">Координата по X второй точки.</param>
        /// <param name="z1">Координата по Z первой точки.</param>
        /// <param name="z2">Координата по Z второй точки.</param>
        /// <returns>Расстояние между 2 точками.</returns>
        public static double DistanceBetween2DPoints(double x1, double x2, double z1, double z2)
        {
            // The arguments come as both X values and then both Z values, not as point pairs, so
            // callers pass (cx, topX, cz, topZ).
            return Math.Sqrt((x2 - x1) * (x2 - x1) + (z2 - z1) * (z2 - z1));
        }

        /// <summary>
        /// Holds the first involute point and its angle HalfAngle from the Z axis. It also holds
        /// the line through that point, stored as z = CoefficientK·x + CoefficientB, and the
        /// diameter used for the line's pressure angle.
        /// </summary>
        internal class TopNormalLineAndPointParam
        {
            public double TopDiameter { get; set; }

            public double CoordinateX { get; set; }

            public double CoordinateZ { get; set; }

            public double HalfAngle { get; set; }

            public double CoefficientK { get; set; }

            public double CoefficientB { get; set; }
        }

        /// <summary>
        /// The line's angle from the X axis is HalfAngle plus acos(db / TopDiameter), and B is
        /// chosen so the line passes through the top point. Example: a top point on the Z axis with
        /// TopDiameter equal to db gives K = 0 and B equal to the point's Z. A TopDiameter of 0 or
        /// below db makes K and B NaN.
        /// </summary>
        public static TopNormalLineAndPointParam CalcTopNormalLineAndPointParam(BevelTypeModelData typeModelData,
                                                                    double[,] evolCoordinate,
                                                                    double transversePressureAngle,
                                                                    double pitchDiameter,
                                                                    double basicDiameter,
                                                                    double bottomDiameter,
                                                                    double pitchSpaceTransverseThickness,
                                                                    double transverseModule,
                                                                    double filletCoefficient)
        {
            TopNormalLineAndPointParam param = new TopNormalLineAndPointParam();
            param.TopDiameter = ThrohoidTopDiameterCalc(typeModelData, pitchDiameter, basicDiameter, bottomDiameter, pitchSpaceTransverseThickness, transversePressureAngle, transverseModule, filletCoefficient);
            double alpha_phi = Math.Acos(basicDiameter / param.TopDiameter);
            param.HalfAngle = Math.Atan(Math.Abs(evolCoordinate[0, 0]) / Math.Abs(evolCoordinate[0, 1]));
            param.CoordinateX = -Math.Abs(evolCoordinate[0, 0]);
            param.CoordinateZ = Math.Abs(evolCoordinate[0, 1]);
            param.CoefficientK = Math.Tan(param.HalfAngle + alpha_phi);
            param.CoefficientB = param.CoordinateZ - param.CoefficientK * param.CoordinateX;
            return param;
        }
        
        /// <summary>
        /// Picks the diameter for the line's pressure angle. When StadardType is
        /// CalcStandard.Gost19624_74_19326_73 and FilletRadiusCoefficientType is Gost or Manual, it
        /// is solved from a fillet radius of transverseModule·filletCoefficient. In all other cases
        /// it is the larger of the base diameter and the point one fifth of the way from root to
        /// pitch diameter. Example: root 90, pitch 100 and base 94 give 92 against 94, so 94 is
        /// returned.
        /// </summary>
        public static double ThrohoidTopDiameterCalc(BevelTypeModelData typeModelData,
                                                double pitchDiameter,
                                                double basicDiameter,
                                                double bottomDiameter,
                                                double pitchSpaceTransverseThickness,
                                                double tanPressureAngle,
                                                double transverseModule,
                                                double filletCoefficient) 
        {
            if (typeModelData.StadardType == CalcStandard.Gost19624_74_19326_73 && 
                (typeModelData.FilletRadiusCoefficientType == FilletRadiusCoefficientType.Gost || typeModelData.FilletRadiusCoefficientType == FilletRadiusCoefficientType.Manual))
            {
                return GostAndManualFillet.ThrohoidTopDiameterCalc(transverseModule * filletCoefficient, tanPressureAngle, pitchDiameter, basicDiameter, bottomDiameter);
            }
            else
            {
                if (basicDiameter > bottomDiameter + 0.2 * (pitchDiameter - bottomDiameter))
                {
                    return basicDiameter;
                }
                else
                {
                    return bottomDiameter + 0.2 * (pitchDiameter - bottomDiameter);
                }
            }
        }

        /// <summary>
        /// Solves the top diameter by comparing, over a range of diameters, the angle of a point on
        /// a fillet circle centred at its own origin with the involute pressure angle at that
        /// diameter.
        /// </summary>
        internal class GostAndManualFillet
        {
            public static double CurrentPressureAngle(
             double tanPressureAngle,
             double pitchDiameter,
             double currentDiameter)
            {
                // pitchDiameter·cos(angle) is the base diameter, so this is the pressure angle at
                // currentDiameter, and it is NaN below the base diameter.
                return Math.Acos(pitchDiameter * Math.Cos(tanPressureAngle) / currentDiameter);
            }
            public static double CircleXByY(
                double coordinateY,
                double filletRadius)
            {
                // Both circle helpers return the negative root of r² − c², and NaN when |c|
                // exceeds the radius.
                return -Math.Sqrt(filletRadius * filletRadius - coordinateY * coordinateY);
            }
            public static double CircleYByX(
                double coordinateX,
                double filletRadius)
            {
                return -Math.Sqrt(filletRadius * filletRadius - coordinateX * coordinateX);
            }
            public static double RadiusAngle(
                double coordinateX,
                double coordinateY)
            {
                return Math.Atan(coordinateY / coordinateX);
            }
            public static double CalcAngleDiff(
                double filletRadius,
                double tanPressureAngle,
                double pitchDiameter,
                double bottomDiameter,
                double currentDiameter)
            {
                // y runs from −2·filletRadius at the root diameter up to 0 at root +
                // 2·filletRadius. At that upper end the circle point is (−r, 0) with angle 0, so
                // the result is minus the pressure angle. Below root + filletRadius, |y| exceeds
                // the radius and the result is NaN.
                double y = -(bottomDiameter + 2 * filletRadius - currentDiameter);

                return Math.Abs(RadiusAngle(CircleXByY(y, filletRadius), y)) - Math.Abs(CurrentPressureAngle(tanPressureAngle, pitchDiameter, currentDiameter));
            }
            /// <summary>
            /// Returns 0 when root + 2·filletRadius does not exceed the base diameter, and also
            /// when no usable start point is found. That 0 then makes the pressure angle in
            /// CalcTopNormalLineAndPointParam NaN. Otherwise the method scans downward for a
            /// positive difference and refines it.
            /// </summary>
            public static double ThrohoidTopDiameterCalc(
                 double filletRadius,
                double tanPressureAngle,
                double pitchDiameter,
                double basicDiameter,
                double bottomDiameter
                )
            {
                if (bottomDiameter + 2 * filletRadius > basicDiameter)
                {
                    int countOfSteps = 1000;
                    double startDiameter = bottomDiameter + 2 * filletRadius;
                    double deltaD;
                    if (bottomDiameter <= basicDiameter)
                    {
                        // The scan takes 1000 equal steps from root + 2·filletRadius down to the
                        // base diameter, or down to the root diameter when the root lies above the
                        // base. Example: root 90, radius 3 and base 94 give a start of 96 and
                        // steps of 0.002.
                        deltaD = (startDiameter - basicDiameter) / countOfSteps;
                    }
                    else
                    {
                        deltaD = (startDiameter - bottomDiameter) / countOfSteps;
                    }
                    double startPoint = 0;
                    for (int step = 1; step <= countOfSteps; step++)
                    {
                        double currentDiameter = startDiameter - deltaD * step;
                        // The first diameter with a positive difference becomes the start point;
                        // NaN differences compare false and are passed over.
                        if (CalcAngleDiff(filletRadius, tanPressureAngle, pitchDiameter, bottomDiameter, currentDiameter) > 0)
                        {
                            startPoint = currentDiameter;
                            break;
                        }
                    }

                    // startPoint stays 0 when no step matched, and a match at the root diameter
                    // itself is rejected here too.
                    if (startPoint > bottomDiameter)
                    {
                        int countOfSteps2 = 1000;
                        double eps = 1e-10;
                        double currentPointCoordinateX = startPoint;
                        // Uses the same scheme as CalcCeneterPointCoordinateX: one
                        // finite-difference step over −startPoint/10000, then at most 997 secant
                        // steps until the difference is at most 1e-10, returning the last estimate
                        // either way.
                        double deltaForDerivatie = -startPoint / 10000;
                        double epsFound = 1;
                        double firstDerivative = (CalcAngleDiff(filletRadius, tanPressureAngle, pitchDiameter, bottomDiameter, startPoint) - CalcAngleDiff(filletRadius, tanPressureAngle, pitchDiameter, bottomDiameter, startPoint + deltaForDerivatie)) / deltaForDerivatie;

                        double[] pointCoordinates2 = new double[3];
                        pointCoordinates2[0] = currentPointCoordinateX;
                        pointCoordinates2[1] = pointCoordinates2[0] - CalcAngleDiff(filletRadius, tanPressureAngle, pitchDiameter, bottomDiameter, pointCoordinates2[0]) / firstDerivative;
                        for (int step = 2; epsFound > eps && step <= countOfSteps2 - 2; step++)
                        {
                            pointCoordinates2[2] = pointCoordinates2[1] - CalcAngleDiff(filletRadius, tanPressureAngle, pitchDiameter, bottomDiameter, pointCoordinates2[1]) * (pointCoordinates2[1] - pointCoordinates2[0]) / (CalcAngleDiff(filletRadius, tanPressureAngle, pitchDiameter, bottomDiameter, pointCoordinates2[1]) - CalcAngleDiff(filletRadius, tanPressureAngle, pitchDiameter, bottomDiameter, pointCoordinates2[0]));
                            epsFound = Math.Abs(CalcAngleDiff(filletRadius, tanPressureAngle, pitchDiameter, bottomDiameter, pointCoordinates2[2]));
                            pointCoordinates2[0] = pointCoordinates2[1];
                            pointCoordinates2[1] = pointCoordinates2[2];
                            pointCoordinates2[2] = 0;
                        }
                        return pointCoordinates2[1];
                    }
                    else { return 0; }
                }
                else { return 0; }
            }
        }
    }

    /// <summary>
    /// Stores the results of ClacBevelThrohoidParam that Coordinates reads: the arc (centre,
    /// Radius, angles and step) and the straight segment in UnSuccessful, with one success flag for
    /// each. UnSuccessful is created with the object, so it is not null unless a caller replaces
    /// it.
    /// </summary>
    internal class BevelThrohoidParam
    {
        public double TopPointCoordinateX { get; set; }
        public double TopPointCoordinateZ { get; set; }
        public double CeneterPointCoordinateX { get; set; }
        public double CeneterPointCoordinateZ { get; set; }
        public double Radius { get; set; }
        public int PointsNumber { get; set; }
        /// <summary>
        /// This is the angle between neighbouring arc points; Coordinates subtracts it from
        /// BottomLineAngle once for each point after the first.
        /// </summary>
        public double StepAngle { get; set; }
        public double TopLineAngle { get; set; }
        public double BottomLineAngle { get; set; }
        public double ActiveDiameter { get; set; }
        public bool ClaculationByRadiusIsSuccessful { get; set; }
        public bool ClaculationByTangentLineIsSuccessful { get; set; }
        /// <summary>
        /// When true, Coordinates uses the segment even if the arc succeeded.
        /// </summary>
        public bool ClaculationByTangentLine { get; set; }
        public UnSuccessfulParam UnSuccessful { get; set; }= new UnSuccessfulParam();
        internal class UnSuccessfulParam
        {
            public double TopPointCoordinateX { get; set; }
            public double TopPointCoordinateZ { get; set; }
            public double BottomPointCoordinateX { get; set; }// Координаты точки касательной в нижней части, обозначены h и k
            public double BottomPointCoordinateZ { get; set; }// Координаты точки касательной в нижней части, обозначены h и k
        }
    }
}
