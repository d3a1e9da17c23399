using TFlex.Drawing;
using TFlex.Gears.Plugin;
using TFlex.Model.Model3D.Geometry;

namespace TFlex.Gears.Worm.Calculation
{
    /// <summary>
    /// Working state for computing one point of the wheel profile: worm axial profile values, their
    /// derivatives, and the D-section results.
    /// </summary>
    class WheelProfilesCalculationParam
    {
        /// <summary>
        /// Параметры осевого профиля червяка.
        /// </summary>
        public AxialProfilesParam WormParam { get; set; } = new AxialProfilesParam();

        /// <summary>
        /// Производные величины.
        /// </summary>
        public WheelProfileDerivates Derivates { get; set; } = new WheelProfileDerivates();

        /// <summary>
        /// Параметры "d" - сечений.
        /// </summary>
        public WheelDSectionParam DSections { get; set; } = new WheelDSectionParam();

        #region Дополнительные величины

        /// <summary>
        /// Offset of the current section along the OY axis, matching WheelTransverseSection.DValue.
        /// </summary>
        public double DValue { get; set; }

        #endregion
    }

    /// <summary>
    /// First and second derivatives used alongside the AxialProfilesParam values of the same names.
    /// The suffix after the underscore names the symbol from the formulas.
    /// </summary>
    class WheelProfileDerivates
    {
        /// <summary>
        /// Производная XYZ-координат поверхности червяка по параметрам κ и u.
        /// </summary>
        public Point3D DerivateXYZWormSurfaceCoordinate_dxyzcuw { get; set; } = new Point3D(0, 0, 0);

        /// <summary>
        /// Производная по x2, y2 (X и Y координат точек осевого профиля червяка).
        /// </summary>
        public ProfileCoordinateParam DerivateXYAxialProfileCoordinate { get; set; } = new ProfileCoordinateParam();

        /// <summary>
        /// Производная коэффициета формы c2.
        /// </summary>
        public double DerivateCoefficient_dc2 { get; set; }

        /// <summary>
        /// Производная коэффициета формы c3.
        /// </summary>
        public double DerivateCoefficient_dc3 { get; set; }

        /// <summary>
        /// Производная угла поворота инструмента Eψ.
        /// </summary>
        public double DerivateToolRotationAngle_depsilonG { get; set; }

        /// <summary>
        /// Производная абсциссы X точки производящей (эквидистантной) поверхности инструмента.
        /// </summary>
        public double DerivateXCoordinateByTool_dXG { get; set; }

        /// <summary>
        /// Производная угла зацепления αG.
        /// </summary>
        public double DerivatePressureAngleByTool_dalfaG { get; set; }

        /// <summary>
        /// Вторая производная абсциссы X точки производящей (эквидистантной) поверхности инструмента.
        /// </summary>
        public double SecondDerivateXCoordinateByTool_d2XG { get; set; }

        /// <summary>
        /// Вторая производная угла зацепления αG.
        /// </summary>
        public double SecondDerivatePressureAngleByTool_d2alfaG { get; set; }
    }

    /// <summary>
    /// Intermediate values for one D-section of the wheel. The Point members without an initializer
    /// start null until assigned.
    /// </summary>
    class WheelDSectionParam
    {
        /// <summary>
        /// XY-координата точки контактного пути (gamma l).
        /// </summary>
        public Point XYContactPathCoordinate_xylD { get; set; }

        /// <summary>
        /// Первая часть формулы 93 Сергеева.
        /// </summary>
        public double FirstPartFormula93 { get; set; }

        /// <summary>
        /// XY-координата точки осевого профиля сечения D-D червячного колеса.
        /// </summary>
        public Point XYRDAxialProfileWheelCoordinate_xyRD { get; set; }

        /// <summary>
        /// Параметр rf(2D).
        /// </summary>
        public double RootWormRadius_rf2D { get; set; }

        /// <summary>
        /// Параметр Thetat(2D).
        /// </summary>
        public double TrochoidAngle_Theta_t2D { get; set; }

        /// <summary>
        /// Параметр rt(2D).
        /// </summary>
        public double Radius_rt2D_ByWorm { get; set; }

        /// <summary>
        /// XY-координата точки осевого профиля ПРЕДВАРИТЕЛЬНОГО САМОПЕРЕСЕЧЕНИЯ (но не данные ниже).
        /// </summary>
        public ProfileCoordinateParam XYDAxialProfileCoordinate_xyD { get; set; } = new ProfileCoordinateParam();

        /// <summary>
        /// Производная по x, y (X и Y координат точек осевого профиля колеса).
        /// </summary>
        public ProfileCoordinateParam DerivateXYDAxialProfileCoordinate_dxyD { get; set; } = new ProfileCoordinateParam();

        /// <summary>
        /// Координата D, Eψ, Lwm(сечение) в радиальной плоскости.
        /// </summary>
        public ProfileCoordinateParam REpsilonTetaCircularCoordinateWheel_D { get; set; } = new ProfileCoordinateParam();

        /// <summary>
        /// XY-координата контрольной точки Dm2.
        /// </summary>
        public Point CoordinateByReferenceDm2 { get; set; } = new Point(0, 0);

        /// <summary>
        /// XY-координаты точки троохоиды TD.
        /// </summary>
        public Point XYTrochoidCoordinates_TD { get; set; } = new Point(0, 0);
    }

    /// <summary>
    /// Values of the worm axial profile at one parameter point, as used by the wheel profile
    /// calculation.
    /// </summary>
    class AxialProfilesParam
    {
        /// <summary>
        /// XY-координаты осевого профиля червяка.
        /// </summary>
        public ProfileCoordinateParam XYAxialProfileCoordinateWorm { get; set; } = new ProfileCoordinateParam();

        /// <summary>
        /// XYZ-координата точки червячной поверхности.
        /// </summary>
        public Point3D XYZWormSurfaceCoordinate_xyzcuw { get; set; } = new Point3D(0, 0, 0);

        /// <summary>
        /// Угол зацепления α_G.
        /// </summary>
        public double PressureAngleByTool_alfaG { get; set; }

        /// <summary>
        /// Коэффициент формы C2.
        /// </summary>
        public double Coefficient_c2 { get; set; }

        /// <summary>
        /// Коэффициент формы C3.
        /// </summary>
        public double Coefficient_c3 { get; set; }

        /// <summary>
        /// XY-координаты точек исходного контура производящего инструмента.
        /// </summary>
        public Point XYGCoordinateByTool_XYG { get; set; } = new Point(0, 0);

        /// <summary>
        /// Угол поворота производящей поверхности инструмента.
        /// </summary>
        public double ToolRotationAngle_epsilonG { get; set; }
    }

    /// <summary>
    /// One profile point: coordinates, a polar angle, and the slope of the tangent at that point.
    /// </summary>
    class ProfileCoordinateParam
    {
        public double X { get; set; }
        public double Y { get; set; }
        public double Angle { get; set; }
        public double TangentAngle { get; set; }
    }

    /// <summary>
    /// Carries the cutter offset through the thickness calculation. The tool data are deep copies,
    /// so changing them never alters the base model passed in.
    /// </summary>
    class WheelOffsetParam
    {
        /// <summary>
        /// Состояние режущего инструмента.
        /// </summary>
        /// <remarks>
        /// "True" - происходит расчет для заданного параметра для режущего инструмента (червячной фрезы и червяка-шлифовального круга) при нулевом смещении. 
        /// "False" - происходит расчет для заданного параметра червячного колеса с учетом смещения режущего инструмента.
        /// </remarks>
        public bool ForNonZeroOffsetCalculation { get; set; }

        /// <summary>
        /// Результат дополнительного смещения инструмента во время расчёта толщины зуба по оси ОУ.
        /// </summary>
        public double Emx1WithOffsetValue { get; set; }

        /// <summary>
        /// Результат дополнительного смещения инструмента во время расчёта толщины зуба по оси ОХ.
        /// </summary>
        public double Em2WithOffsetValue { get; set; }

        /// <summary>
        /// Значение смешения режущего инструмента (червячной фрезы и червяка-шлифовального круга).
        /// </summary>
        public double OffsetValue { set; get; }

        /// <summary>
        /// Класс входных основных параметров типа модели для червячной фрезы и червяка-шлифовального круга при нулевом смещении.
        /// </summary>
        public TypeModelData TypeModelDataByWormCutter { get; set; } = new TypeModelData();

        /// <summary>
        /// Класс входных основных параметров геометрии для  червячной фрезы и червяка-шлифовального круга.
        /// </summary>
        public GeometricalParameters GeomParamByWormCutter { get; set; } = new GeometricalParameters();

        /// <summary>
        /// Конструктор.
        /// </summary>
        /// <param name="geomParam">Параметры геометрии для расчета.</param>
        /// <param name="baseTypeModelData">Основные входные параметры типа модели.</param>
        /// <param name="baseGeomParam">Основные входные параметры геометрии червяка и колеса.</param>
        public WheelOffsetParam(GeometricalParameters geomParam, TypeModelData baseTypeModelData, GeometricalParameters baseGeomParam)
        {
            // The constructor always starts in the offset-aware mode, not the zero-offset tool
            // mode.
            ForNonZeroOffsetCalculation = false;
            // The space widths start from the nominal values and are overwritten by
            // DifferentForCalcThickness during iteration.
            Emx1WithOffsetValue = geomParam.Thickness.ReferenceAxialSpaceWidth_emx1;
            Em2WithOffsetValue = geomParam.Thickness.ReferenceTransverseSpaceWidth_em2;
            // The offset in length units is mx1 * x2. Example: mx1 = 4, x2 = 0.5 gives 2.0.
            OffsetValue = geomParam.Module.AxialModule_mx1 * geomParam.Thickness.ProfileShiftCoefficientWheel_x2;
            // The copies are cast from Clone(), which isolates the cutter data from the base
            // parameters.
            TypeModelDataByWormCutter = (TypeModelData)baseTypeModelData.Clone();
            GeomParamByWormCutter = (GeometricalParameters)baseGeomParam.Clone();
        }
    }

    /// <summary>
    /// Control results grouped by standard; only DIN is present here.
    /// </summary>
    class AdditionalOutParameters
    {
        /// <summary>
        /// Never null, so result fields can be written directly.
        /// </summary>
        public StandardControllParametersDin StandardControllDin { get; set; } = new StandardControllParametersDin();

        /// <summary>
        /// Контрольные параметры по DIN.
        /// </summary>
        internal class StandardControllParametersDin
        {
            /// <summary>
            /// Нормальная толщина червячного колеса между профилями.
            /// </summary>
            public double GeneralNormalWheel { get; set; }

            /// <summary>
            /// Измерительный диаметр для нормальной толщины червячного колеса.
            /// </summary>
            public double MeasureDiameterGeneralNormalWheel { get; set; }

            /// <summary>
            /// Толщина осевого сечения витка червяка.
            /// </summary>
            public WormDoublePair Chord { get; set; } = new WormDoublePair();

            /// <summary>
            /// Диагностические диаметры червяка.
            /// </summary>
            public WormDoublePair RollCenterDiameter { get; set; } = new WormDoublePair();

            /// <summary>
            /// Диагностические диаметры червячного колеса.
            /// </summary>
            public WormDoublePair MeasureDiameterByRoll { get; set; } = new WormDoublePair();

            /// <summary>
            /// Контроль червяка по Chordm.
            /// </summary>
            public bool WormChordIsCorrect { get; set; }

            /// <summary>
            /// Контроль червячного колеса по Chordm.
            /// </summary>
            public bool WheelChordIsCorrect { get; set; }

            /// <summary>
            /// Контроль червяка по роликам.
            /// </summary>
            public bool WormRusultRollIsCorrect { get; set; }

            /// <summary>
            /// Контроль червячного колеса по роликам.
            /// </summary>
            public bool WheelRusultRollIsCorrect { get; set; }

            /// <summary>
            /// Контроль червячного колеса по нормальной толщине.
            /// </summary>
            public bool WheelGeneralNormalIsCorrect { get; set; }
        }
    }

    /// <summary>
    /// Static helpers for the offset-based thickness solve and for assembly positioning.
    /// </summary>
    class AdditionalCalcFunctions
    {
        /// <summary>
        /// Угол между двумя направлениями.
        /// </summary>
        public static double AngleBetweenDirections(BaseDirection firstDirection, BaseDirection secondDirection)
        {
            // The * operator on BaseDirection gives the dot product here. It is clamped to [-1, 1]
            // before Acos.
            double cos = firstDirection * secondDirection;
            int signCos = System.Math.Sign(cos);

            // This clamp applies to the raw dot product, before it is divided by the magnitudes.
            if (System.Math.Abs(cos) > 1.0)
            {
                cos = 1.0 * signCos;
            }

            double m = firstDirection.Magnitude * secondDirection.Magnitude;

            // When the product of the magnitudes is below 1 it is replaced by 1, so the divisor is
            // never near zero. For unit directions the dot product is then the cosine.
            if (System.Math.Abs(m) < 1)
            {
                m = 1.0;
            }

            // The result is in radians, from 0 to pi.
            double angle = System.Math.Acos(cos / m);

            return angle;
        }

        /// <summary>
        /// Выбор радиуса для вычисления толщины зуба.
        /// При использовании дополнительного смещения иструмента меняется активный радиус профиля исходного контура червяка.
        /// </summary>
        public static double RadiusForMeasuredThickness(TypeModelData typeModelData, GeometricalParameters geomParam,
            WheelOffsetParam offsetParam, double radius)
        {
            // For profile types other than C and K, the input radius is returned unchanged.
            double radiusByOffset = radius;

            // Only C and K profiles map the radius through the tool equation, because for them the
            // offset changes the active profile radius.
            if (typeModelData.WormProfilesType == WormProfilesType.C || typeModelData.WormProfilesType == WormProfilesType.K)
            {
                radiusByOffset = WheelBodyContourParam.WormRadiusToRGEquation(WormToothType.Worm, SideType.Left, typeModelData, geomParam, offsetParam, radiusByOffset);
            }

            return radiusByOffset;
        }

            /// <summary>
            /// Вычисление смещенной толщины зуба по оси ОУ.
            /// </summary>
            public static double Emx1ByOffset(TypeModelData typeModelData, GeometricalParameters geomParam, WheelOffsetParam offsetParam,
            double radiusByOffset)
        {
            // Left and right flanks are evaluated at the same radius. Their absolute X values add
            // up to the full axial width.
            double profileCoordinateByXLeft = BasicAxialProfilesParam.WormAxialProfilesCalcParam(WormToothType.Worm,
                                SideType.Left, typeModelData, geomParam, offsetParam, radiusByOffset).XYAxialProfileCoordinateWorm.X;

            double profileCoordinateByXRight = BasicAxialProfilesParam.WormAxialProfilesCalcParam(WormToothType.Worm,
               SideType.Right, typeModelData, geomParam, offsetParam, radiusByOffset).XYAxialProfileCoordinateWorm.X;

            // Example: left X = -3.1, right X = 2.9 gives a width of 6.0.
            return (System.Math.Abs(profileCoordinateByXLeft) + System.Math.Abs(profileCoordinateByXRight));
        }

        /// <summary>
        /// Вычисление разницы.
        /// </summary>
        public static double DifferentForCalcThickness(WormToothType toothType, TypeModelData typeModelData,
            GeometricalParameters geomParamWorm, WheelOffsetParam offsetParam, double referenceSpaceWidth)
        {
            // Side effect: the trial value is stored in offsetParam before evaluation, so the
            // profile calculation reads it from there. The caller's offsetParam is mutated on
            // every call.
            offsetParam.Emx1WithOffsetValue = referenceSpaceWidth;
            double radiusThickness = 0.0;
            double different = 1.0;

            if (toothType == WormToothType.Worm)
            {
                // For the worm, the radius is the pitch radius reduced by the offset. The width is
                // compared with the nominal emx1.
                radiusThickness = RadiusForMeasuredThickness(typeModelData, geomParamWorm, offsetParam,
                                    (0.5 * geomParamWorm.DiameterAndRadius.PitchDiameter_dw.Worm - offsetParam.OffsetValue));
                different = Emx1ByOffset(typeModelData, geomParamWorm, offsetParam, radiusThickness) -
                            geomParamWorm.Thickness.ReferenceAxialSpaceWidth_emx1;
            }

            if (toothType == WormToothType.Wheel)
            {
                // For the wheel, the radius is increased by the offset. The target is the axial
                // pitch minus emx1 plus the axial backlash.
                radiusThickness = RadiusForMeasuredThickness(typeModelData, geomParamWorm, offsetParam,
                                    (0.5 * geomParamWorm.DiameterAndRadius.PitchDiameter_dw.Worm + offsetParam.OffsetValue));

                // Example: px1 = 12.566, emx1 = 6.283, backlash = 0.1 gives a target of 6.383.
                double diffParam = geomParamWorm.Pitch.AxialPitch_px1 -
                geomParamWorm.Thickness.ReferenceAxialSpaceWidth_emx1 + geomParamWorm.Thickness.AxialBacklash;

                different = Emx1ByOffset(typeModelData, geomParamWorm, offsetParam, radiusThickness) - diffParam;
            }

            // A return of 1.0 means toothType was neither Worm nor Wheel.
            return different;
        }

        /// <summary>
        /// Вычисление толщины зуба с учетом смещения режущего инструмента.
        /// Метод "хорд" (секущих).
        /// </summary>
        public static double ThicknessByOffsetCalc(WormToothType toothType, TypeModelData typeModelData, GeometricalParameters geomParamWorm,
            WheelOffsetParam offsetParam, double referenceTransverseSpaceWidth_em2)
        {
            // Root of DifferentForCalcThickness found by the secant method. The iteration cap and
            // tolerance bound the work, and the last estimate is returned even if the loop never
            // converges.
            int numberIterations = 1000;
            double precisionValue = 0.000000000001;
            double[] approximations = new double[3];
            double initialApproximations = referenceTransverseSpaceWidth_em2;
            // The finite-difference step is 1/10000 of the start value. A zero start width makes
            // the step zero, and the first division then gives NaN or infinity.
            double deltaXUnity = referenceTransverseSpaceWidth_em2 / 10000.0;
            double discrepancy = 1.0;

            // Note the sign: this is (f(x) - f(x+h)) / h, the negative of the forward slope.
            double divanneeDifferent = ((DifferentForCalcThickness(toothType, typeModelData, geomParamWorm, offsetParam,
                initialApproximations) - DifferentForCalcThickness(toothType, typeModelData, geomParamWorm, offsetParam,
                initialApproximations + deltaXUnity)) / deltaXUnity);

            approximations[0] = initialApproximations;
            // The first step divides by that negated slope, so it moves in the direction of the
            // sign used above.
            approximations[1] = approximations[0] - DifferentForCalcThickness(toothType, typeModelData, geomParamWorm, offsetParam,
                                approximations[0]) / divanneeDifferent;

            // The loop runs at most 997 passes, starting from i = 2 and stopping when i exceeds
            // numberIterations - 2.
            for (int i = 2; discrepancy > precisionValue && i <= numberIterations - 2; i++)
            {
                // Standard secant update. If f(x1) equals f(x0), the denominator is zero and the
                // result is NaN or infinity.
                approximations[2] = approximations[1] - DifferentForCalcThickness(toothType, typeModelData, geomParamWorm, offsetParam, approximations[1]) *
                                (approximations[1] - approximations[0]) / (DifferentForCalcThickness(toothType, typeModelData, geomParamWorm,
                                offsetParam, approximations[1]) - DifferentForCalcThickness(toothType, typeModelData, geomParamWorm, offsetParam,
                                approximations[0]));

                // Convergence is judged on |f|, the residual, and not on the change in x.
                discrepancy = System.Math.Abs(DifferentForCalcThickness(toothType, typeModelData, geomParamWorm, offsetParam,
                        approximations[2]));

                // The history shifts forward. Index 2 is cleared, so the result is read from index
                // 1.
                approximations[0] = approximations[1];
                approximations[1] = approximations[2];
                approximations[2] = 0.0;
            }

            return approximations[1];
        }

        /// <summary>
        /// Корректировка координат сборки червяка в соответсвии с параметрами смещения и основными параметрами зацепления.
        /// </summary>
        public static void AssemblyPositioningWorm(AssemblyPositioningParams assemblyParam,
            double centreDistance_a, double gearRatio_u, double additionalRotationInRadian)
        {
            // The worm is placed on a circle of radius a, turned by the extra angle. Example: a =
            // 100, angle = 0.1 rad gives ΔZ ≈ 0.4996 and ΔX ≈ 9.983.
            assemblyParam.TranslationByZ += centreDistance_a - centreDistance_a * System.Math.Cos(additionalRotationInRadian);
            assemblyParam.TranslationByX += centreDistance_a * System.Math.Sin(additionalRotationInRadian);

            // The worm turns about X by angle·u, converted to degrees, so it stays in mesh with
            // the wheel turned by the angle.
            assemblyParam.RotationAroundX -= Gears.GeneralUtils.Utils.RadiansToDegree(additionalRotationInRadian * gearRatio_u);
            assemblyParam.RotationAroundY -= Gears.GeneralUtils.Utils.RadiansToDegree(additionalRotationInRadian);
        }

        /// <summary>
        /// Mirror of AssemblyPositioningWorm for the wheel: Z moves the other way, Y is used in
        /// place of X, and the spin is angle / u. A u of zero gives infinity.
        /// </summary>
        public static void AssemblyPositioningWheel(AssemblyPositioningParams assemblyParam,
            double centreDistance_a, double gearRatio_u, double additionalRotationInRadian)
        {
            // Z moves opposite to the worm; the amount is a(1 - cos angle).
            assemblyParam.TranslationByZ -= centreDistance_a - centreDistance_a * System.Math.Cos(additionalRotationInRadian);
            assemblyParam.TranslationByY += centreDistance_a * System.Math.Sin(additionalRotationInRadian);

            assemblyParam.RotationAroundY -= Gears.GeneralUtils.Utils.RadiansToDegree(additionalRotationInRadian / gearRatio_u);
            assemblyParam.RotationAroundX -= Gears.GeneralUtils.Utils.RadiansToDegree(additionalRotationInRadian);
        }
    }

    /// <summary>
    /// GOST-style input set for the worm pair.
    /// </summary>
    class TypeModelDataGost
    {
        #region Название типа профилей.

        /// <summary>
        /// Тип зуба червяка.
        /// </summary>
        public ProfilesTypeGost WormProfilesType { get; set; }

        #endregion

        #region Основные параметры зацепления.

        /// <summary>
        /// Аксиальный модуль.
        /// </summary>
        public double AxialModule_m { get; set; }

        /// <summary>
        /// Вариант вычисления передаточного числа.
        /// </summary>
        public WormRatioInputType RatioModel { get; set; }

        /// <summary>
        /// Передаточное число.
        /// </summary>
        public double GearRatio_u { get; set; }

        /// <summary>
        /// Числа зубьев червяка z1 и червячного колеса z2.
        /// </summary>
        public WormDoublePair TeethNumber_z { get; set; } = new WormDoublePair();

        /// <summary>
        /// Межосевое расстояние.
        /// </summary>
        public double CenterDistance_aw { get; set; }

        /// <summary>
        /// Коэффициент смещения.
        /// </summary>
        public double ShiftCoefficien_x { get; set; }

        /// <summary>
        /// Исходные данные для расчета червяка (червяк - " z1 "; колесо - " z2 ").
        /// </summary>
        public RelativeParametersInputGost BasicRelativeParametersInputType { get; set; }

        /// <summary>
        /// Коэффициент диаметра q1, определяющий форму линии зуба червяка.
        /// </summary>
        public double DiameterQuotient_q1 { get; set; }

        #endregion

        #region Входные данные исходного контура червяка - параметры исходного контура (ст. 64).

        /// <summary>
        /// Контур витка.
        /// </summary>
        public BasicRackParameters BasicRack { get; set; } = new BasicRackParameters();

        /// <summary>
        /// Параметры червяка-шлифовального круга.
        /// </summary>
        public TypeModelData.ToolParameters.GrindingWheelForWormParam ToolWheel { get; set; } = new TypeModelData.ToolParameters.GrindingWheelForWormParam();

        #endregion

        #region Методы для расчёта связанных геометрических параметров.

        /// <summary>
        /// Смещение по аксиальному модулю и межосевому расстоянию.
        /// </summary>
        public static double ShiftByCenterDistance(double axialModule_m, double centerDistance_aw, double teethNumberWheel_z2,
            double diameterQuotient_q1) =>
            (centerDistance_aw / axialModule_m) - 0.5 * (teethNumberWheel_z2 + diameterQuotient_q1);

        /// <summary>
        /// Межосевое расстояние через смещение и через аксиальный модуль.
        /// </summary>
        public static double CenterDistanceByShift(double axialModule_m, double shiftCoefficien_x, double teethNumberWheel_z2,
            double diameterQuotient_q1) =>
            0.5 * (teethNumberWheel_z2 + diameterQuotient_q1 + 2.0 * shiftCoefficien_x) * axialModule_m;

        #endregion

        /// <summary>
        /// Параметры исходного контура червяка.
        /// </summary>
        internal class BasicRackParameters
        {
            /// <summary>
            /// Угол профиля α исходного контура червяка в сечении ХОZ (Z – в радиальном, Х – в осевом).
            /// </summary>
            public double PressureAngle_Alfa { get; set; }

            /// <summary>
            /// Коэффициент высоты головки зуба червяка.
            /// </summary>
            public double AddendumCoefficient_star_ha1 { get; set; } = 1.0;
            
            /// <summary>
            /// Коэффициент радиального зазора в передаче.
            /// </summary>
            public WormDoublePair RadialGap_c { get; set; } = new WormDoublePair();
            
            /// <summary>
            /// Коэффициент высоты ножки исходного контура червяка.
            /// </summary>
            public double DedendumCoefficient_star_hf1 { get; set; } = 1.0;
            
            /// <summary>
            /// Коэффициент высоты исходного контура червяка.
            /// </summary>
            public double WholeDepthCoefficient_star_h1 { get; set; }
            
            /// <summary>
            /// Коэффициент толщины зуба червяка.
            /// </summary>
            public double ThicknessCoeff_star_s { get; set; }
            
            /// <summary>
            /// Коэффициент радиуса кривизны переходной кривой.
            /// </summary>
            public double CurvatureRadius_star_ro0 { get; set; } = 5.0;
            
            /// <summary>
            /// Коэффициент радиуса кривизны переходной кривой.
            /// </summary>
            public double CurvatureCoeff_star_rof1 { get; set; }
        }
    }

    /// <summary>
    /// Derived GOST dimensions of the worm pair.
    /// </summary>
    class ParametersGost
    {
        /// <summary>
        /// Высота профиля h1.
        /// </summary>
        public double WormWholeDepth_h1 { get; set; }

        /// <summary>
        /// Высота головки витка червяка.
        /// </summary>
        public double WormAddendum_ha1 { get; set; }

        /// <summary>
        /// Радиус закругления.
        /// </summary>
        public double CurvatureRadius_rof1 { get; set; }

        /// <summary>
        /// Ширина нарезанной части червяка.
        /// </summary>
        public double WormFaceWidth_b1 { get; set; }

        /// <summary>
        /// Ширина обода колеса.
        /// </summary>
        public double WheelRimWidth_b2 { get; set; }

        /// <summary>
        /// Радиус горловины червячного колеса.
        /// </summary>
        public double ThroatFormRadius_rk { get; set; }

        /// <summary>
        /// Перемещение исходного контура x2.
        /// </summary>
        public StandardizedParameter ShiftCoeff_x { get; set; } = new StandardizedParameter();

        /// <summary>
        /// Углы червячных зацеплений.
        /// </summary>
        public AngleGost Angle { get; set; } = new AngleGost();

        /// <summary>
        /// Диаметры червячного зацепления.
        /// </summary>
        public DiameterGost Diameter { get; set; } = new DiameterGost();

        /// <summary>
        /// Контрольные размеры(Measurement).
        /// </summary>
        public ControlDimension ContDimension { get; set; } = new ControlDimension();

        /// <summary>
        /// Параметры ISO.
        /// </summary>
        public IsoParameters Iso { get; set; } = new IsoParameters();

        /// <summary>
        /// Worm angles per GOST; the code does not enforce a unit for them.
        /// </summary>
        internal class AngleGost
        {
            /// <summary>
            /// Делительный угол подъёма винтовой линии.
            /// </summary>
            public double ReferenceLeadAngle_gamma { get; set; }

            /// <summary>
            /// Основной угол подъёма γb.
            /// </summary>
            public double BasicLeadAngle_gammab { get; set; }

            /// <summary>
            /// Начальный угол подъёма γw – начал. цилиндр.
            /// </summary>
            public double WorkLeadAngle_gammaw { get; set; }

            /// <summary>
            /// Осевой угол профиля зуба червяка α_x.
            /// </summary>
            /// <remarks>
            /// Соответсвует углу исходного контура червяка в сечении ХОZ.
            /// </remarks>
            public double PressureAngleAxial_alfax { get; set; }

            /// <summary>
            /// Нормальный угол профиля α_n исходного контура червяка.
            /// </summary>
            public double PressureAngleNormal_alfan { get; set; }
        }

        /// <summary>
        /// Диаметры червячного зацепления.
        /// </summary>
        internal class DiameterGost
        {
            /// <summary>
            /// Основной диаметр червяка d_b1.
            /// </summary>
            public double BasicWormDiameter_db1 { get; set; }


            /// <summary>
            /// Начальный диаметр червяка d_w1.
            /// </summary>
            public double WorkWormDiameter_dw1 { get; set; }

            /// <summary>
            /// Делительные диаметры d.
            /// </summary>
            public WormDoublePair ReferenceDiameter_d { get; set; } = new WormDoublePair();

            /// <summary>
            /// Диаметры вершин витков червяка и вершин зубьев колеса.
            /// </summary>
            public WormDoublePair TipDiameter_da { get; set; } = new WormDoublePair();

            /// <summary>
            /// Наружный диаметр колеса d_ae2.
            /// </summary>
            public StandardizedParameter WormWheelOutsideDiameter_dae2 { get; set; } = new StandardizedParameter();
        }

        /// <summary>
        /// Контрольные размеры(Measurement).
        /// </summary>
        internal class ControlDimension
        {
            /// <summary>
            /// Осевой шаг червяка p_x1.
            /// </summary>
            public double AxialPitch_p1 { get; set; }

            /// <summary>
            /// Ход витка червяка p_z1.
            /// </summary>
            public double Lead_pz1 { get; set; }

            /// <summary>
            /// Хорда s_ax1 и высота головки витка червяка h_ax1 в сечении ХОZ.
            /// </summary>
            public double ChordThickness_sa1 { get; set; }

            /// <summary>
            /// Высота делительной головки витка червяка ha.
            /// </summary>
            public double HeightChord_ha1 { get; set; }

            /// <summary>
            /// Контрольный диаметр витков червяка D.
            /// </summary>
            public double RollDiameter_D { get; set; }

            /// <summary>
            /// Размер витков червяка по роликам M.
            /// </summary>
            public double RollDimension_M1 { get; set; }
        }

        /// <summary>
        /// ISO-related derived parameters.
        /// </summary>
        internal class IsoParameters
        {
            /// <summary>
            /// Ход однозаходного червяка ИСО p_z_u1.
            /// </summary>
            public double UnitLead_pzu1 { get; set; }

            /// <summary>
            /// Нормальный модуль зацепления.
            /// </summary>
            public double NormalModule_mn { get; set; }

            /// <summary>
            /// Нормальный шаг зацепления.
            /// </summary>
            public double NormalPitch_pn1 { get; set; }

            /// <summary>
            /// Торцовый модуль колеса.
            /// </summary>
            public double TransverseModule_mt2 { get; set; }

            /// <summary>
            /// Делительный торцовый шаг зацепления колеса.
            /// </summary>
            public double TransversePitch_pt2 { get; set; }

            /// <summary>
            /// Параметры толщины.
            /// </summary>
            public WheelBasicDimensions.ThicknessParam Thickness { get; set; } = new WheelBasicDimensions.ThicknessParam();
        }
    }

    /// <summary>
    /// Upper, middle and lower deviations, each held for both members of the pair.
    /// </summary>
    class NormalToothDeviations
    {
        public WormDoublePair UpperDeviation { get; set; } = new WormDoublePair();
        public WormDoublePair MiddleDeviation { get; set; } = new WormDoublePair();
        public WormDoublePair LowerDeviation { get; set; } = new WormDoublePair();
    }
}
