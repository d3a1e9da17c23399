using System;

namespace TFlex.Gears.Worm.Calculation
{
    using Math = System.Math;

    // АКСИАЛЬНЫЙ ПРОФИЛЬ ВИНТА
    internal class BasicAxialProfilesParam
    {
        /// <summary>
        /// Instance holders for the two families' coefficients; the static methods of this class
        /// cannot read them and take every input as an argument instead.
        /// </summary>
        public AINProfilesParam AINProfiles { get; set; } = new AINProfilesParam();
        public KCProfilesParam KCProfiles { get; set; } = new KCProfilesParam();

        /// <summary>
        /// Returns one profile point for the worm or the wheel at height yCoordinate_yp_input on
        /// the given flank. The branch depends only on WormProfilesType: A/I/N fill
        /// XYAxialProfileCoordinateWorm directly, while C/K also store every intermediate tool
        /// value (XYG point, alfaG, c2, c3, epsilonG, 3D surface point) in the returned object.
        /// </summary>
        public static AxialProfilesParam WormAxialProfilesCalcParam(WormToothType calculationFor, SideType sideType, TypeModelData typeModelData,
                                                                    GeometricalParameters geomParam, WheelOffsetParam offsetParam, double yCoordinate_yp_input)
        {
            // A new object each call; for a profile type other than A, I, N, C or K it is returned
            // with its default values.
            AxialProfilesParam axialProfilesParamObject = new AxialProfilesParam();
            // sign_Wheel is +1 for the worm and −1 for the wheel, so the half space width added
            // below moves the worm profile toward +X and the wheel profile toward −X.
            double sign_Wheel = 1;
            if (calculationFor == WormToothType.Wheel)
            {
                sign_Wheel = -1;
            }
            // sign_Right is −1 for the right flank; it is used only in the C/K branch, where it
            // mirrors the tool X, alfaG and the final pitch shift.
            double sign_Right = 1;
            if (sideType == SideType.Right)
            {
                sign_Right = -1;
            }
            double yCoordinate_yp = yCoordinate_yp_input; // при вызове метода пусть передаётся конкретное значение Y

            // ИНВОЛЮТНО-АРХИМЕДОВ ПРОФИЛЬ
            if (typeModelData.WormProfilesType == WormProfilesType.A ||
                typeModelData.WormProfilesType == WormProfilesType.I ||
                typeModelData.WormProfilesType == WormProfilesType.N)
            {
                // For A/I/N the returned Y is exactly the input height, and X = a1·atan(s/a2) +
                // a3·s + a4 with s = √(y² − a2²); at y = a2, s = 0 and X = a4, and for |y| < |a2|
                // X is NaN.
                axialProfilesParamObject.XYAxialProfileCoordinateWorm = BasicAxialProfilesParam.AINProfilesParam.XYAxialProfileCoordinate(geomParam.Profile.AINProfiles.Coefficient_a1,
                                                                                                                                          geomParam.Profile.AINProfiles.Coefficient_a2,
                                                                                                                                          geomParam.Profile.AINProfiles.Coefficient_a3,
                                                                                                                                          geomParam.Profile.AINProfiles.Coefficient_a4,
                                                                                                                                          yCoordinate_yp);
                // Worm: shift by half the axial space width, using the offset value when
                // ForNonZeroOffsetCalculation is set; for example emx1 = 3.14 moves X by +1.57.
                if (calculationFor == WormToothType.Worm)
                {
                    if (offsetParam.ForNonZeroOffsetCalculation == true)
                    {
                        axialProfilesParamObject.XYAxialProfileCoordinateWorm.X += sign_Wheel * 0.5 * offsetParam.Emx1WithOffsetValue;
                    }
                    else
                    {
                        axialProfilesParamObject.XYAxialProfileCoordinateWorm.X += sign_Wheel * 0.5 * geomParam.Thickness.ReferenceAxialSpaceWidth_emx1;
                    }
                }
                // Wheel: the same shift using the transverse space width em2 (or its offset
                // value), but toward −X because sign_Wheel is −1 here.
                if (calculationFor == WormToothType.Wheel)
                {
                    if (offsetParam.ForNonZeroOffsetCalculation == true)
                    {
                        axialProfilesParamObject.XYAxialProfileCoordinateWorm.X += sign_Wheel * 0.5 * offsetParam.Em2WithOffsetValue;
                    }
                    else
                    {
                        axialProfilesParamObject.XYAxialProfileCoordinateWorm.X += sign_Wheel * 0.5 * geomParam.Thickness.ReferenceTransverseSpaceWidth_em2;
                    }
                }
                // Mirroring comes after the shift, so a left-flank point at X = 1.57 becomes −1.57
                // on the right flank.
                if (sideType == SideType.Right)
                {
                    axialProfilesParamObject.XYAxialProfileCoordinateWorm.X *= -1;
                }
            }
            // ПРОФИЛЬ КОНУСА ИЛИ НЕЙТРАЛЬНЫЙ ПРОФИЛЬ
            if (typeModelData.WormProfilesType == WormProfilesType.C ||
                typeModelData.WormProfilesType == WormProfilesType.K)
            {
                // Default taken from the precomputed geometry; it stays in use only when
                // calculationFor is neither Worm nor Wheel, because both branches below overwrite
                // it.
                double grindingWheelNominalXCoordinate_xG_ = geomParam.Profile.KCProfiles.GrindingWheelNominalXCoordinate_xGm;
                if (calculationFor == WormToothType.Worm)
                {
                    // Worm: xG comes from the reference axial thread thickness; with an offset the
                    // thickness is replaced by px1 minus the offset axial space width.
                    grindingWheelNominalXCoordinate_xG_ = KCProfilesParam.CalcGrindingWheelNominalXCoordinate_xGm(geomParam.Module.AxialModule_mx1, geomParam.Angle.ReferenceLeadAngle_gammam1, geomParam.Thickness.ReferenceAxialThreadThickness_smx1);
                    if (offsetParam.ForNonZeroOffsetCalculation == true)
                    {
                        double profile_e = geomParam.Pitch.AxialPitch_px1 - offsetParam.Emx1WithOffsetValue;

                        grindingWheelNominalXCoordinate_xG_ = KCProfilesParam.CalcGrindingWheelNominalXCoordinate_xGm(geomParam.Module.AxialModule_mx1, geomParam.Angle.ReferenceLeadAngle_gammam1, profile_e);
                    }
                }
                if (calculationFor == WormToothType.Wheel)
                {
                    // Wheel: xG comes from the transverse space width em2; with an offset the
                    // value passed is px1 minus the offset axial space width plus the axial
                    // backlash, so only the wheel input includes backlash.
                    grindingWheelNominalXCoordinate_xG_ = KCProfilesParam.CalcGrindingWheelNominalXCoordinate_xGm(geomParam.Module.AxialModule_mx1, geomParam.Angle.ReferenceLeadAngle_gammam1, geomParam.Thickness.ReferenceTransverseSpaceWidth_em2);
                    if (offsetParam.ForNonZeroOffsetCalculation == true)
                    {
                        double profile_e = geomParam.Pitch.AxialPitch_px1 - offsetParam.Emx1WithOffsetValue + geomParam.Thickness.AxialBacklash;

                        grindingWheelNominalXCoordinate_xG_ = KCProfilesParam.CalcGrindingWheelNominalXCoordinate_xGm(geomParam.Module.AxialModule_mx1, geomParam.Angle.ReferenceLeadAngle_gammam1, profile_e);
                    }
                }
                // The tool point keeps the input height as YG; only its X takes the flank sign.
                axialProfilesParamObject.XYGCoordinateByTool_XYG = new TFlex.Drawing.Point(sign_Right * KCProfilesParam.XCoordinateByTool_XG(typeModelData.WormProfilesType,
                                                                                                                                               geomParam.Tool.ToolNormalPressureAngle_alfa0n,
                                                                                                                                               geomParam.Tool.TipDiameter_DGa,
                                                                                                                                               geomParam.Tool.CurvatureRadius_roGm,
                                                                                                                                               geomParam.Tool.GrindingWheelNominalRadius_RGm,
                                                                                                                                               grindingWheelNominalXCoordinate_xG_,
                                                                                                                                               yCoordinate_yp),
                                                                                            yCoordinate_yp);
                // alfaG is evaluated at the same YG and then signed; because tan is odd, negating
                // XG and alfaG together negates both c2 and c3 below.
                axialProfilesParamObject.PressureAngleByTool_alfaG = sign_Right * KCProfilesParam.PressureAngleByTool_alfaG(typeModelData.WormProfilesType,
                                                                                                                            geomParam.Tool.ToolNormalPressureAngle_alfa0n,
                                                                                                                            geomParam.Tool.CurvatureRadius_roGm,
                                                                                                                            geomParam.Tool.GrindingWheelNominalRadius_RGm,
                                                                                                                            axialProfilesParamObject.XYGCoordinateByTool_XYG.Y);
                // Order matters: c2 and c3 need alfaG and the tool point, epsilonG needs c2, c3
                // and c1, and the surface point needs epsilonG.
                axialProfilesParamObject.Coefficient_c2 = KCProfilesParam.Coefficient_c2(geomParam.Angle.ReferenceLeadAngle_gammam1,
                                                                                         axialProfilesParamObject.PressureAngleByTool_alfaG,
                                                                                         axialProfilesParamObject.XYGCoordinateByTool_XYG.X,
                                                                                         axialProfilesParamObject.XYGCoordinateByTool_XYG.Y);
                axialProfilesParamObject.Coefficient_c3 = KCProfilesParam.Coefficient_c3(geomParam.Pitch.UnitLead_pzu1,
                                                                                         geomParam.Angle.ReferenceLeadAngle_gammam1,
                                                                                         geomParam.Tool.GrindingWheelCentreDistance_a0,
                                                                                         axialProfilesParamObject.PressureAngleByTool_alfaG);
                // c1 is not computed in this method; it is read from the precomputed
                // geomParam.Profile.KCProfiles.
                axialProfilesParamObject.ToolRotationAngle_epsilonG = KCProfilesParam.ToolRotationAngle_epsilonG(geomParam.Profile.KCProfiles.Coefficient_c1,
                                                                                                                 axialProfilesParamObject.Coefficient_c2,
                                                                                                                 axialProfilesParamObject.Coefficient_c3);
                axialProfilesParamObject.XYZWormSurfaceCoordinate_xyzcuw = KCProfilesParam.XYZWormSurfaceCoordinate_xyzcuw(geomParam.Angle.ReferenceLeadAngle_gammam1,
                                                                                                                           geomParam.Tool.GrindingWheelCentreDistance_a0,
                                                                                                                           axialProfilesParamObject.ToolRotationAngle_epsilonG,
                                                                                                                           axialProfilesParamObject.XYGCoordinateByTool_XYG.X,
                                                                                                                           axialProfilesParamObject.XYGCoordinateByTool_XYG.Y);
                // For C/K the returned Y is the radius of the surface point, not the input height.
                axialProfilesParamObject.XYAxialProfileCoordinateWorm = KCProfilesParam.XYAxialProfileCoordinate(geomParam.Pitch.UnitLead_pzu1,
                                                                                                                  axialProfilesParamObject.XYZWormSurfaceCoordinate_xyzcuw);
                if (calculationFor == WormToothType.Wheel)
                {
                    // Wheel: shift by half the transverse pitch pt2, toward −X on the left flank
                    // and toward +X on the right flank.
                    double wheelSalientAngle = 0.5 * geomParam.Pitch.TransversePitch_pt2;
                    axialProfilesParamObject.XYAxialProfileCoordinateWorm.X -= sign_Right * wheelSalientAngle;
                }
            }

            return axialProfilesParamObject;
        }

        // ИНВОЛЮТНО-АРХИМЕДОВ ПРОФИЛЬ
        internal class AINProfilesParam
        {
            /// <summary>
            /// a1–a4 feed XYAxialProfileCoordinate: a2 sets the smallest |height| with a real
            /// point, and a4 is the X at that height.
            /// </summary>
            public double Coefficient_a1 { get; set; }
            public double Coefficient_a2 { get; set; }
            public double Coefficient_a3 { get; set; }
            public double Parameter_A { get; set; }
            public double Coefficient_a4 { get; set; }

            // РИС.2 КООРДИНАТЫ РАБОЧИХ ПРОФИЛЕЙ АКСИАЛЬНОГО СЕЧЕНИЯ ВИНТА
            public static ProfileCoordinateParam XYAxialProfileCoordinate(double coefficient_a1, double coefficient_a2, double coefficient_a3, double coefficient_a4,
                                                                          double coordinate_yr)
            {
                ProfileCoordinateParam profileCoordinateParamObject = new ProfileCoordinateParam();
                // Example: a1 = 0, a3 = 1, a4 = 0, a2 = 3 and y = 5 give s = 4 and X = 4.
                profileCoordinateParamObject.X = coefficient_a1 * Math.Atan(Math.Sqrt(coordinate_yr * coordinate_yr - coefficient_a2 * coefficient_a2) / coefficient_a2) +
                                                    coefficient_a3 * Math.Sqrt(coordinate_yr * coordinate_yr - coefficient_a2 * coefficient_a2) +
                                                    coefficient_a4;
                profileCoordinateParamObject.Y = coordinate_yr;
                return profileCoordinateParamObject;
            }
            /// <summary>
            /// Gives the slope of the A/I/N profile at coordinate_yr as the direction (dX/dy, 1),
            /// so TangentAngle ends up equal to dX/dy.
            /// </summary>
            public static ProfileCoordinateParam DerivateXYAxialProfileCoordinate(SideType sideType, TypeModelData typeModelData,
                                                                      double coefficient_a1, double coefficient_a2, double coefficient_a3,
                                                                      double coordinate_yr)
            {
                ProfileCoordinateParam profileCoordinateParamObject = new ProfileCoordinateParam();
                // The derivative of a1·atan(s/a2) is a1·a2/(y·s) and that of a3·s is a3·y/s; a4
                // and the constant half-space-width shift drop out. With the example above (a2 =
                // 3, a3 = 1, y = 5) the slope is 5/4 = 1.25, and at y = a2 the denominator is
                // zero.
                profileCoordinateParamObject.X = (coefficient_a1 * coefficient_a2 / coordinate_yr +
                                                 coefficient_a3 * coordinate_yr) /
                                                 (Math.Sqrt(coordinate_yr * coordinate_yr - coefficient_a2 * coefficient_a2));
                // Negated for the right flank, matching the mirroring done in
                // WormAxialProfilesCalcParam.
                if (sideType == SideType.Right)
                {
                    profileCoordinateParamObject.X *= -1;
                }

                profileCoordinateParamObject.Y = 1;
                profileCoordinateParamObject.TangentAngle = profileCoordinateParamObject.X / profileCoordinateParamObject.Y;

                return profileCoordinateParamObject;
            }
        }

        // ПРОФИЛЬ КОНУСА ИЛИ НЕЙТРАЛЬНЫЙ ПРОФИЛЬ
        internal class KCProfilesParam
        {
            /// <summary>
            /// Tool and coefficient values for C/K profiles; the static methods below do not read
            /// them.
            /// </summary>
            public double GrindingWheelCentreDistance_a0 { get; set; }
            public double GrindingWheelNominalRadius_RGm { get; set; }
            public double GrindingWheelNominalXCoordinate_xGm { get; set; }
            public double Coefficient_c1 { get; set; }

            public static double CalcGrindingWheelNominalXCoordinate_xGm(double axialModule_mx1, double referenceLeadAngle_gammam1, double referenceAxialThreadThickness_smx1)
            {
                // Computes (π·mx1 − third argument)·cos γ / 2; for example mx1 = 2, argument
                // 3.1416 and γ = 0 give (6.2832 − 3.1416)/2 = 1.5708. Callers pass a thread
                // thickness for the worm and a space width for the wheel.
                return (Math.PI * axialModule_mx1 - referenceAxialThreadThickness_smx1) * Math.Cos(referenceLeadAngle_gammam1) / 2;
            }

            // ПРОФИЛЬ КОНУСА
            // Расчет проекции X-координаты поперечного сечения шлифовального круга на плоскости XG0YG для зуба винта и XW координаты точки поверхности зуба червяка
            public static double XCoordinateByTool_XG(WormProfilesType profilesType, double toolNormalPressureAngle_alfa0n,
                                                      double tipDiameter_DGa, double curvatureRadius_roGm,
                                                      double grindingWheelNominalRadius_RGm, double grindingWheelNominalXCoordinate_xGm,
                                                      double yCoordinateByTool_YG)
            {
                // Profile types other than K and C return 0.
                double result = 0;

                // НЕЙТРАЛЬНЫЙ ПРОФИЛЬ
                if (profilesType == WormProfilesType.K)
                {
                    // K: a straight flank through (xGm, RGm) with slope −tan α0n; α0n = 20° and YG
                    // = RGm + 1 give xGm − 0.364.
                    result = grindingWheelNominalXCoordinate_xGm - Math.Tan(toolNormalPressureAngle_alfa0n) * (yCoordinateByTool_YG - grindingWheelNominalRadius_RGm);
                }
                // ПРОФИЛЬ КОНУСА
                if (profilesType == WormProfilesType.C)
                {
                    // C: a circular arc of radius roGm, with alfaG recomputed here from YG; at YG
                    // = RGm alfaG equals α0n, so the result is xGm, the same point the K line
                    // passes through.
                    double pressureAngleByTool_alfaG = PressureAngleByTool_alfaG(profilesType, toolNormalPressureAngle_alfa0n, curvatureRadius_roGm, grindingWheelNominalRadius_RGm, yCoordinateByTool_YG);

                    result = grindingWheelNominalXCoordinate_xGm + curvatureRadius_roGm * (Math.Cos(pressureAngleByTool_alfaG) - Math.Cos(toolNormalPressureAngle_alfa0n)); // (3.2)
                }
                return result;
            }

            // Расчет угла зацепления профиля с наружным диаметром червячной фрезы alfaG.
            public static double PressureAngleByTool_alfaG(WormProfilesType profilesType, double toolNormalPressureAngle_alfa0n, double curvatureRadius_roGm, double grindingWheelNominalRadius_RGm, double yCoordinateByTool_YG)
            {
                // Profile types other than K and C return 0.
                double result = 0;

                // НЕЙТРАЛЬНЫЙ ПРОФИЛЬ
                if (profilesType == WormProfilesType.K)
                {
                    // K: straight flank, so the angle stays constant along the profile.
                    result = toolNormalPressureAngle_alfa0n;
                }
                // ПРОФИЛЬ КОНУСА
                if (profilesType == WormProfilesType.C)
                {
                    // C: the argument sin α0n − (RGm − YG)/roGm must lie in [−1, 1], that is RGm −
                    // roGm·(1 + sin α0n) ≤ YG ≤ RGm + roGm·(1 − sin α0n); outside that range the
                    // result is NaN.
                    result = Math.Asin(Math.Sin(toolNormalPressureAngle_alfa0n) - (grindingWheelNominalRadius_RGm - yCoordinateByTool_YG) / curvatureRadius_roGm);
                }
                return result;
            }

            // Расчет коэффициентов c2, c3 и углов наклона зубьев червяка epsilonG
            // РИС.1 Коэффициенты c2, c3 
            public static double Coefficient_c2(double referenceLeadAngle_gammam1, double pressureAngleByTool_alfaG,
                                                double xCoordinateByTool_XG, double yCoordinateByTool_YG)
            {
                // c2 = sin γ·(XG − YG/tan αG); since dXG = −tan αG for both K and C, this also
                // equals sin γ·(XG + YG/dXG), which is the form the derivative below uses.
                return Math.Sin(referenceLeadAngle_gammam1) * (xCoordinateByTool_XG - yCoordinateByTool_YG / Math.Tan(pressureAngleByTool_alfaG));
            }
            // РИС.1 Коэффициенты c2, c3 
            public static double Coefficient_c3(double unitLead_pzu1, double referenceLeadAngle_gammam1,
                                                double grindingWheelCentreDistance_a0, double pressureAngleByTool_alfaG)
            {
                // c3 = −cot αG·(a0·sin γ − pzu1·cos γ); only alfaG varies along the profile, and
                // the bracket is fixed by the setup.
                return -1 / Math.Tan(pressureAngleByTool_alfaG) * ((grindingWheelCentreDistance_a0 * Math.Sin(referenceLeadAngle_gammam1) - unitLead_pzu1 * Math.Cos(referenceLeadAngle_gammam1)));
            }
            // РИС.1 Перемещение режущей кромки инструмента
            public static double ToolRotationAngle_epsilonG(double coefficient_c1, double coefficient_c2, double coefficient_c3)
            {
                // Solves c1·sin ε + c2·cos ε = c3: with R = √(c1² + c2²) and φ = atan(c2/c1), the
                // left side is R·sin(ε + φ) when c1 > 0, so ε = asin(c3/R) − φ. For example c1 =
                // 1, c2 = 0 and c3 = 0.5 give ε = 30°; the result is NaN when |c3| > R.
                return Math.Asin(coefficient_c3 / Math.Sqrt(coefficient_c1 * coefficient_c1 + coefficient_c2 * coefficient_c2)) -
                       Math.Atan(coefficient_c2 / coefficient_c1);
            }

            // РИС.3 Координата точек поверхности зуба червяка x, y, z. Профиль зуба витка винта
            public static TFlex.Model.Model3D.Geometry.Point3D XYZWormSurfaceCoordinate_xyzcuw(double referenceLeadAngle_gammam1, double grindingWheelCentreDistance_a0,
                                                                                                double toolRotationAngle_epsilonG, double xCoordinateByTool_XG,
                                                                                                double yCoordinateByTool_YG)
            {
                TFlex.Model.Model3D.Geometry.Point3D result = new TFlex.Model.Model3D.Geometry.Point3D(0, 0, 0);
                
                // Places the tool point in the worm frame through the lead angle γ and the
                // rotation ε; with ε = 0 and γ = 0 the point is simply (XG, a0 − YG, 0).
                result.X = xCoordinateByTool_XG * Math.Cos(referenceLeadAngle_gammam1) -
                           yCoordinateByTool_YG * Math.Sin(toolRotationAngle_epsilonG) * Math.Sin(referenceLeadAngle_gammam1);
                result.Y = grindingWheelCentreDistance_a0 - yCoordinateByTool_YG * Math.Cos(toolRotationAngle_epsilonG);
                result.Z = -xCoordinateByTool_XG * Math.Sin(referenceLeadAngle_gammam1) -
                            yCoordinateByTool_YG * Math.Cos(referenceLeadAngle_gammam1) * Math.Sin(toolRotationAngle_epsilonG);

                return result;
            }

            // РИС.3 Координаты точек профиля зуба витка винта x^, y^. Профиль зуба винта
            public static ProfileCoordinateParam XYAxialProfileCoordinate(double unitLead_pzu1, TFlex.Model.Model3D.Geometry.Point3D xyzWormSurfaceCoordinate_xyzcuw)
            {
                ProfileCoordinateParam result = new ProfileCoordinateParam();
                // Rotates the surface point about the x axis back into the plane z = 0: θ =
                // atan(z/y), X loses the axial shift pzu1·θ, and Y = y/cos θ equals √(y² + z²)
                // while y > 0. For example y = 30 and z = 0 give θ = 0, X = x and Y = 30. θ is
                // stored because the derivative needs it.
                result.Angle = Math.Atan(xyzWormSurfaceCoordinate_xyzcuw.Z / xyzWormSurfaceCoordinate_xyzcuw.Y);
                result.X = xyzWormSurfaceCoordinate_xyzcuw.X - unitLead_pzu1 * result.Angle;
                result.Y = xyzWormSurfaceCoordinate_xyzcuw.Y / Math.Cos(result.Angle);

                return result;
            }

            // Расчет производных для коэффициентов c2(fi1) и c3(fi1)
            // РИС.4 Коэффициенты c2p(fi1), c3p(fi1)
            // Производная от коэффициента c2[fi1]
            public static double DerivateCoefficient_dc2(double referenceLeadAngle_gammam1, double derivateXCoordinateByTool_dXG,
                                                         double secondDerivateXCoordinateByTool_d2XG, double yCoordinateByTool_YG)
            {
                // Derivative of c2 with respect to YG, using c2 = sin γ·(XG + YG/dXG); it needs
                // dXG ≠ 0, that is αG ≠ 0.
                return (derivateXCoordinateByTool_dXG + 1 / derivateXCoordinateByTool_dXG -
                        yCoordinateByTool_YG * secondDerivateXCoordinateByTool_d2XG / Math.Pow(derivateXCoordinateByTool_dXG, 2)) * Math.Sin(referenceLeadAngle_gammam1);
            }
            // Производная от коэффициента c3[fi1]
            public static double DerivateCoefficient_dc3(double unitLead_pzu1, double referenceLeadAngle_gammam1, double grindingWheelCentreDistance_a0,
                                                         double derivateXCoordinateByTool_dXG, double secondDerivateXCoordinateByTool_d2XG)
            {
                // Derivative of c3 = (a0·sin γ − pzu1·cos γ)/dXG under the same substitution; for
                // K, d2XG is 0, so this is 0.
                return (-grindingWheelCentreDistance_a0 * Math.Sin(referenceLeadAngle_gammam1) + unitLead_pzu1 * Math.Cos(referenceLeadAngle_gammam1)) *
                       secondDerivateXCoordinateByTool_d2XG / Math.Pow(derivateXCoordinateByTool_dXG, 2);
            }

            // РИС.5 Перемещение режущей кромки инструмента В ПРОИЗВОДНОЙ [d ei1-1]
            // Расчет производной от передаточной функции epsilonGp для нахождения vGfi1 и vEta1
            public static double DerivateToolRotationAngle_depsilonG(double coefficient_c1, double coefficient_c2, double coefficient_c3,
                                                                     double derivateCoefficient_dc2, double derivateCoefficient_dc3)
            {
                // Differentiates ε = asin(c3/R) − atan(c2/c1) with c1 held fixed: the first two
                // terms come from the asin part and the last, dc2·c1/R², from the atan part. The
                // square root needs c1² + c2² > c3², the same condition as for a real ε.
                return derivateCoefficient_dc3 / Math.Sqrt(coefficient_c1 * coefficient_c1 + coefficient_c2 * coefficient_c2 - coefficient_c3 * coefficient_c3) -
                       coefficient_c3 * coefficient_c2 * derivateCoefficient_dc2 / ((coefficient_c1 * coefficient_c1 + coefficient_c2 * coefficient_c2) *
                           Math.Sqrt(coefficient_c1 * coefficient_c1 + coefficient_c2 * coefficient_c2 - coefficient_c3 * coefficient_c3)) -
                           derivateCoefficient_dc2 * coefficient_c1 / (coefficient_c1 * coefficient_c1 + coefficient_c2 * coefficient_c2);
            }

            // Производная координат точки поверхности зуба червяка
            public static TFlex.Model.Model3D.Geometry.Point3D DerivateXYZWormSurfaceCoordinate_dxyzcuw(double referenceLeadAngle_gammam1, double toolRotationAngle_epsilonG,
                                                                                                         double derivateXCoordinateByTool_dXG, double derivateToolRotationAngle_depsilonG,
                                                                                                         double yCoordinateByTool_YG)
            {
                TFlex.Model.Model3D.Geometry.Point3D result = new TFlex.Model.Model3D.Geometry.Point3D(0, 0, 0);
                
                // Derivative of XYZWormSurfaceCoordinate_xyzcuw with respect to YG, with XG and ε
                // treated as functions of YG; the product YG·sin ε differentiates to sin ε +
                // YG·cos ε·dε, which appears in both x and z. Pass the same γ, ε and YG as in the
                // forward call.
                result.X = derivateXCoordinateByTool_dXG * Math.Cos(referenceLeadAngle_gammam1) -
                           (Math.Sin(toolRotationAngle_epsilonG) + yCoordinateByTool_YG * Math.Cos(toolRotationAngle_epsilonG) * derivateToolRotationAngle_depsilonG) *
                           Math.Sin(referenceLeadAngle_gammam1);
                result.Y = -Math.Cos(toolRotationAngle_epsilonG) + yCoordinateByTool_YG * Math.Sin(toolRotationAngle_epsilonG) * derivateToolRotationAngle_depsilonG;
                result.Z = -derivateXCoordinateByTool_dXG * Math.Sin(referenceLeadAngle_gammam1) -
                           (Math.Sin(toolRotationAngle_epsilonG) + yCoordinateByTool_YG * Math.Cos(toolRotationAngle_epsilonG) * derivateToolRotationAngle_depsilonG) *
                           Math.Cos(referenceLeadAngle_gammam1);

                return result;
            }

            // РИС.3 Координаты точки профиля червяка винта
            public static ProfileCoordinateParam DerivateXYAxialProfileCoordinate(double unitLead_pzu1, ProfileCoordinateParam xyAxialProfileCoordinate,
                                                                                  TFlex.Model.Model3D.Geometry.Point3D xyzWormSurfaceCoordinate_xyzcuw,
                                                                                  TFlex.Model.Model3D.Geometry.Point3D derivateXYZWormSurfaceCoordinate_dxyzcuw)
            {
                ProfileCoordinateParam result = new ProfileCoordinateParam();
                
                // dθ is the derivative of atan(z/y), which is (z'·y − z·y')/(y² + z²).
                result.Angle = (derivateXYZWormSurfaceCoordinate_dxyzcuw.Z * xyzWormSurfaceCoordinate_xyzcuw.Y - xyzWormSurfaceCoordinate_xyzcuw.Z *
                                derivateXYZWormSurfaceCoordinate_dxyzcuw.Y) /
                                (xyzWormSurfaceCoordinate_xyzcuw.Y * xyzWormSurfaceCoordinate_xyzcuw.Y + xyzWormSurfaceCoordinate_xyzcuw.Z * xyzWormSurfaceCoordinate_xyzcuw.Z);
                // X' and Y' follow from X = x − pzu1·θ and Y = y/cos θ; θ must come from
                // XYAxialProfileCoordinate for the same point, which is why that result is passed
                // in.
                result.X = derivateXYZWormSurfaceCoordinate_dxyzcuw.X - unitLead_pzu1 * result.Angle;
                result.Y = derivateXYZWormSurfaceCoordinate_dxyzcuw.Y / Math.Cos(xyAxialProfileCoordinate.Angle) +
                           xyzWormSurfaceCoordinate_xyzcuw.Y * Math.Sin(xyAxialProfileCoordinate.Angle) * result.Angle / Math.Pow(Math.Cos(xyAxialProfileCoordinate.Angle), 2);
                // Set to the ratio dX/dY, the same convention as in the A/I/N derivative.
                result.TangentAngle = result.X / result.Y;

                return result;
            }

            // РИС.6 Угол производной em2p(ha), фи-2, которая применяется для расчета исходного КОНТУРА
            // Расчёт тангенса угла наклона основного профиля червяка к нормали
            public static double DerivateAxialProfileTanPressureAngle_dtanalfax()
            {
                return 0;
            }

            // РИС.7 Производные от функций профиля Xp(fi1), expG-1(fi1)
            // Производная от X-координаты сетки инструмента
            public static double DerivateXCoordinateByTool_dXG(TypeModelData typeModelData, WormProfilesType profilesType, double toolNormalPressureAngle_alfa0n,
                                                               double curvatureRadius_roGm, double pressureAngleByTool_alfaG,
                                                               double derivatePressureAngleByTool_dalfaG)
            {
                // Profile types other than K and C return 0.
                double result = 0;

                // НЕЙТРАЛЬНЫЙ ПРОФИЛЬ
                if (profilesType == WormProfilesType.K)
                {
                    // K: −tan α0n. For C, dalfaG = 1/(roGm·cos αG), so the formula below also
                    // reduces to −tan αG, the identity that the c2 and c3 derivatives rely on.
                    result = -Math.Tan(toolNormalPressureAngle_alfa0n);
                }
                // ПРОФИЛЬ КОНУСА
                if (profilesType == WormProfilesType.C)
                {
                    // (3.2) производная от X-координаты, (3.7) p'(unit['fi1']), (3.13) derivePressureAngleByTool()
                    result = -curvatureRadius_roGm * Math.Sin(pressureAngleByTool_alfaG) * derivatePressureAngleByTool_dalfaG; 
                }
                return result;
            }
            // Производная от угла зацепления профиля с инструментом для нахождения проф. угла червяка
            public static double DerivatePressureAngleByTool_dalfaG(WormProfilesType profilesType, double toolNormalPressureAngle_alfa0n, double curvatureRadius_roGm,
                                                                    double grindingWheelNominalRadius_RGm, double yCoordinateByTool_YG)
            {
                // K gives 0 because alfaG is constant. C differentiates asin(u), with u = sin α0n
                // − (RGm − YG)/roGm and du/dYG = 1/roGm, giving 1/(roGm·√(1 − u²)). For example YG
                // = RGm and α0n = 20° give u = 0.342 and √(1 − u²) = 0.940, so dalfaG =
                // 1.064/roGm.
                double result = 0;

                // НЕЙТРАЛЬНЫЙ ПРОФИЛЬ
                if (profilesType == WormProfilesType.K)
                {
                    result = 0;
                }
                // ПРОФИЛЬ КОНУСА
                if (profilesType == WormProfilesType.C)
                {
                    // (3.13) - производная
                    result = 1 / (curvatureRadius_roGm * Math.Sqrt(1 - Math.Pow(Math.Sin(toolNormalPressureAngle_alfa0n) - (grindingWheelNominalRadius_RGm - yCoordinateByTool_YG) / curvatureRadius_roGm, 2)));
                }
                return result;
            }

            // Производные от функций профиля XP(fi1), expG-1(fi1)
            // Производная от Х-координаты сетки инструмента второго порядка
            public static double SecondDerivateXCoordinateByTool_d2XG(WormProfilesType profilesType, double curvatureRadius_roGm, double pressureAngleByTool_alfaG,
                                                                      double derivatePressureAngleByTool_dalfaG, double secondDerivatePressureAngleByTool_d2alfaG)
            {
                double result = 0;

                // НЕЙТРАЛЬНЫЙ ПРОФИЛЬ
                if (profilesType == WormProfilesType.K)
                {
                    // K: a straight flank has a zero second derivative.
                    result = 0;
                }
                // ПРОФИЛЬ КОНУСА
                if (profilesType == WormProfilesType.C)
                {
                    // The product rule applied to the first derivative: cos(alfaG)·dalfaG² +
                    // sin(alfaG)·d2alfaG, both scaled by −roGm.
                    result = -curvatureRadius_roGm * Math.Cos(pressureAngleByTool_alfaG) * Math.Pow(derivatePressureAngleByTool_dalfaG, 2) -
                             curvatureRadius_roGm * Math.Sin(pressureAngleByTool_alfaG) * secondDerivatePressureAngleByTool_d2alfaG;
                }
                return result;
            }

            // Вторая производная от угла зацепления профиля с инструментом для нахождения проф. угла червяка
            public static double SecondDerivatePressureAngleByTool_d2alfaG(WormProfilesType profilesType, double toolNormalPressureAngle_alfa0n, double curvatureRadius_roGm,
                                                                           double grindingWheelNominalRadius_RGm, double yCoordinateByTool_YG)
            {
                // K returns 0 immediately. C differentiates (1/roGm)·(1 − u²)^(−1/2) once more,
                // giving u/(roGm²·(1 − u²)^1.5); at YG = RGm with α0n = 20° that is
                // 0.342/(roGm²·0.830) = 0.412/roGm².
                double result = 0;

                // НЕЙТРАЛЬНЫЙ ПРОФИЛЬ
                if (profilesType == WormProfilesType.K)
                {
                    return result;
                }
                // ПРОФИЛЬ КОНУСА
                if (profilesType == WormProfilesType.C)
                {
                    // (3.13) - производная второго порядка
                    result = (Math.Sin(toolNormalPressureAngle_alfa0n) - (grindingWheelNominalRadius_RGm - yCoordinateByTool_YG) / curvatureRadius_roGm) /
                             (Math.Pow(curvatureRadius_roGm, 2) * Math.Pow(1 - Math.Pow(Math.Sin(toolNormalPressureAngle_alfa0n) - (grindingWheelNominalRadius_RGm - yCoordinateByTool_YG) / curvatureRadius_roGm, 2), 1.5));
                }
                return result;
            }
        }
    }
}
