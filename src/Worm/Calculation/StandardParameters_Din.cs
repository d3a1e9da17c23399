/*
 * DinParameters holds the DIN inspection results for worm and wheel (chord, dimension over rolls,
 * general normal), each with nominal, maximum and minimum values and validity flags, plus the
 * static routines that produce them. Most solvers share one search pattern: start from a guess,
 * step by a fraction of a span, and when the monitored quantity stops improving, reverse direction
 * and halve the step, stopping at a tiny residual or after more than 30 reversals. Profile points
 * come from BasicAxialProfilesParam and WheelTransverseProfilesParam, and slopes are estimated by
 * central differences with a 1e-5 offset. Some solvers alternate two searches until a value
 * settles. Results are checked against tip and root diameters or the wheel body contour and set to
 * 0 when rejected.
 */
using System;
using TFlex.Drawing;
using TFlex.Gears;
using TFlex.Gears.Plugin;
using TFlex.Gears.Plugin.Worm;
using TFlex.Model.Model3D.Geometry;

namespace TFlex.Gears.Worm.Calculation
{
    /// <summary>
    /// Класс расчета варианта DIN
    /// </summary>
    partial class StandardParameters
    {
        /// <summary>
        /// Класс свойств варианта DIN
        /// </summary>
        internal class DinParameters
        {
            /// <summary>
            /// Свойство толщины по хорде
            /// </summary>
            public WormDoublePair Chord { get; set; } = new WormDoublePair();

            /// <summary>
            /// Свойство толщины по хорде максимум
            /// </summary>
            public WormDoublePair ChordMax { get; set; } = new WormDoublePair();

            /// <summary>
            /// Свойство толщины по хорде минимум
            /// </summary>
            public WormDoublePair ChordMin { get; set; } = new WormDoublePair();

            /// <summary>
            /// Свойство диаметра измерения по роликам
            /// </summary>
            public WormDoublePair MeasureDiameterByRoll { get; set; } = new WormDoublePair();

            /// <summary>
            /// Свойство сзмера по роликам
            /// </summary>
            public WormDoublePair DimensionByRoll { get; set; } = new WormDoublePair();

            /// <summary>
            /// Свойство сзмера по роликам максимум
            /// </summary>
            public WormDoublePair DimensionByRollMax { get; set; } = new WormDoublePair();

            /// <summary>
            /// Свойство сзмера по роликам минимум
            /// </summary>
            public WormDoublePair DimensionByRollMin { get; set; } = new WormDoublePair();

            /// <summary>
            /// Свойство диаметра ролика
            /// </summary>
            public WormDoublePair RollDiameter { get; set; } = new WormDoublePair();

            /// <summary>
            ///  Свойство обсчета измерения по роликам
            /// </summary>
            public bool WormRusultRollIsCorrect { get; set; }

            /// <summary>
            /// Свойство обсчета измерения по роликам
            /// </summary>
            public bool WheelRusultRollIsCorrect { get; set; }

            /// <summary>
            /// Свойство обсчета общей нормали
            /// </summary>
            public bool WheelGeneralNormalIsCorrect { get; set; }

            /// <summary>
            /// Свойство диаметра измерения по общей нормали(колеса)
            /// </summary>
            public double MeasureDiameterGeneralNormalWheel { get; set; }

            /// <summary>
            /// Свойство общей нормали(колеса)
            /// </summary>
            public double GeneralNormalWheel { get; set; }

            /// <summary>
            /// Свойство общей нормали(колеса) максимум
            /// </summary>
            public double GeneralNormalWheelMax { get; set; }

            /// <summary>
            /// Свойство общей нормали(колеса) минимум
            /// </summary>
            public double GeneralNormalWheelMin { get; set; }

            /// <summary>
            /// Свойство обсчета хорды червяка
            /// </summary>
            public bool WormChordIsCorrect { get; set; }

            /// <summary>
            /// Свойство обсчета хорды зуба колеса
            /// </summary>
            public bool WheelChordIsCorrect { get; set; }

            #region Методы расчета диаметра ролика
            /// <summary>
            /// Метод итераций диаметра измерения по роликам
            /// </summary>
            /// <param name="type">Тип червячного колеса enum WormToothType</param>
            /// <param name="typeModelData">Класс исходных данных типа червяка</param>
            /// <param name="geomParam">Класс геометрических параметров</param>
            /// <param name="offsetParamWithOffset">Параметры вычисления профиля зуба </param>
            /// <param name="relativeRadiusWheel">Относительный радиус для колеса</param>
            /// <param name="rollDiameter">Диаметр ролика</param>
            /// <param name="approxRadius">Произвольное значение радиуса</param>
            /// <returns>Класс данных измерения по роликам</returns>
            public static RollCenetrDiameterSolutionObject RollCenetrDiameterCalc(WormToothType type, TypeModelData typeModelData, GeometricalParameters geomParam, 
                                                                                  WheelOffsetParam offsetParamWithOffset, WheelBodyContourParam bodyContourParam, 
                                                                                  double relativeRadiusWheel, double rollDiameter, double approxRadius)
            {
                // RusultIsCorrect starts false and is set true only inside the loop, so a search
                // that uses up all its iterations without breaking reports failure.
                RollCenetrDiameterSolutionObject rollSolutionObject = new RollCenetrDiameterSolutionObject();
                // Half of tip minus root diameter, the radial thread depth, sets the scale of the
                // steps. For example, da = 48 and df = 30.4 give 8.8, so the first step is 8.8/20
                // = 0.44.
                double wormRadiusCheck = 0.5 * (geomParam.DiameterAndRadius.TipDiameter_da.Worm - geomParam.DiameterAndRadius.RootDiameter_df.Worm);
                // Up to 9999 trial radii are evaluated, and a residual of 1e-12 counts as
                // converged.
                int count = 10000;
                double findDad = 0.000000000001;
                double[] fiArray = new double[count];
                fiArray[0] = approxRadius;
                double[] f_Array = new double[count];
                // Criterion at the starting radius, the baseline for the first improvement test.
                f_Array[0] = RollCenetrDiameterSolutionCalculation(type, typeModelData, geomParam, offsetParamWithOffset, relativeRadiusWheel, rollDiameter, fiArray[0]).SolutionCriteriaDelta;
                double n = 20;
                int breakCounter = 0;
                // The first move is towards smaller radius. Doubling n on each reversal halves the
                // step, so after k reversals it is wormRadiusCheck/(20·2^k).
                double direction = -1;
                for (int i = 1; i < count; i++)
                {
                    double step = (wormRadiusCheck) / n;
                    fiArray[i] = fiArray[i - 1] + direction * step;
                    RollSolutionObject solutionObject = RollCenetrDiameterSolutionCalculation(type, typeModelData, geomParam, offsetParamWithOffset, relativeRadiusWheel,
                                                                                              rollDiameter, fiArray[i]);
                    f_Array[i] = solutionObject.SolutionCriteriaDelta;
                    // The output is overwritten with the latest trial on every pass, so after a
                    // break it holds the point that stopped improving, not the one before it.
                    rollSolutionObject.RollCenetrDiameter = solutionObject.RollCenterDiameter;
                    rollSolutionObject.MeusureDiameter = solutionObject.MeusureDiameter;
                    // DimensionD is roll diameter times sin of the reference lead angle and does
                    // not depend on the found radius.
                    rollSolutionObject.DimensionD = solutionObject.RollDiameter * Math.Sin(geomParam.Angle.ReferenceLeadAngle_gammam1);
                    // A trial counts as no better when its |criterion| is not smaller than the
                    // previous one; only then is the tolerance or the reversal limit tested.
                    if (Math.Abs(f_Array[i]) >= Math.Abs(f_Array[i - 1]))
                    {
                        // More than 30 reversals also counts as success, so after the 31st halving
                        // the result is accepted whatever the remaining residual.
                        if (Math.Abs(f_Array[i]) <= findDad || breakCounter > 30)
                        {
                            rollSolutionObject.RusultIsCorrect = true;
                            break;
                        }
                        else
                        {
                            direction = -direction;
                            n = n * 2;
                            breakCounter += 1;
                        }
                    }
                }
                if (rollSolutionObject.RusultIsCorrect)
                {
                    // A converged search can still give NaN, for example when the square root in
                    // RollSolutionCalculation receives a negative argument, so non-finite centre
                    // diameters are rejected.
                    if (double.IsNaN(rollSolutionObject.RollCenetrDiameter) || double.IsInfinity(rollSolutionObject.RollCenetrDiameter))
                    { rollSolutionObject.RusultIsCorrect = false; } 
                }
                // Проверка на корректность не обсчета
                if (type == WormToothType.Worm )
                {
                    // For the worm the measuring diameter must lie strictly between root and tip
                    // diameter.
                    if (rollSolutionObject.RusultIsCorrect 
                        && (rollSolutionObject.MeusureDiameter >= geomParam.DiameterAndRadius.TipDiameter_da.Worm
                        || rollSolutionObject.MeusureDiameter <= geomParam.DiameterAndRadius.RootDiameter_df.Worm))
                    { rollSolutionObject.RusultIsCorrect = false; }
                    // The roll must stand out beyond the tip by more than 5 % of its diameter. For
                    // example, da = 48 and D = 7 require a centre diameter above 48 + 0.35 − 7 =
                    // 41.35.
                    if (rollSolutionObject.RusultIsCorrect
                        && (geomParam.DiameterAndRadius.TipDiameter_da.Worm + 0.05 * rollDiameter >= rollSolutionObject.RollCenetrDiameter + rollDiameter))
                    { rollSolutionObject.RusultIsCorrect = false; }
                    // The inner side of the roll, centre diameter minus roll diameter, must stay
                    // outside the root diameter.
                    if (rollSolutionObject.RusultIsCorrect
                        && (geomParam.DiameterAndRadius.RootDiameter_df.Worm >= rollSolutionObject.RollCenetrDiameter - rollDiameter))
                    { rollSolutionObject.RusultIsCorrect = false; }
                }
                if (type == WormToothType.Wheel)
                {
                    // For the wheel the measuring point must lie within the rim body contour at
                    // offset DimensionD; ChekMeasuredDiameter returns false otherwise.
                    if (rollSolutionObject.RusultIsCorrect
                        && !ChekMeasuredDiameter(bodyContourParam, rollSolutionObject.MeusureDiameter, rollSolutionObject.DimensionD))
                    { rollSolutionObject.RusultIsCorrect = false; }
                    // These checks compare radii: the outer edge of the roll, half of centre plus
                    // roll diameter, must exceed the top section's bottom point by more than 2.5 %
                    // of the roll diameter.
                    if (rollSolutionObject.RusultIsCorrect
                        && (Math.Abs(bodyContourParam.TopSectionLine.RadiusBottomPoint.Z) + 0.025 * rollDiameter >= 0.5 * (rollSolutionObject.RollCenetrDiameter + rollDiameter))) 
                    { rollSolutionObject.RusultIsCorrect = false; }
                    // The inner edge of the roll must stay outside the bottom section's bottom
                    // point.
                    if (rollSolutionObject.RusultIsCorrect
                        && (Math.Abs(bodyContourParam.BottomSectionLine.RadiusBottomPoint.Z) >= 0.5 * (rollSolutionObject.RollCenetrDiameter - rollDiameter)))
                    { rollSolutionObject.RusultIsCorrect = false; }
                }
                // Rejected results are reported as zero diameters, which the caller treats as no
                // value.
                if (!rollSolutionObject.RusultIsCorrect)
                {
                    rollSolutionObject.MeusureDiameter = 0;
                    rollSolutionObject.RollCenetrDiameter = 0;
                }
                return rollSolutionObject;
            }

            /// <summary>
            /// Метод итоговых вычислений диаметра измерения по роликам
            /// </summary>
            /// <param name="typeModelData">Класс исходных данных типа червяка</param>
            /// <param name="geomParam">Класс геометрических параметров</param>
            /// <param name="offsetParamWithOffset">Параметры вычисления профиля зуба</param>          
            /// <param name="relativeRadiusWheel">Относительный радиус для колеса</param>
            /// <param name="rollDiameter">Диаметр ролика</param>
            /// <param name="radius">Произвольное значение радиуса</param>
            /// <returns>Класс данных измерения по роликам</returns>
            public static RollSolutionObject RollCenetrDiameterSolutionCalculation(WormToothType type, TypeModelData typeModelData, GeometricalParameters geomParam, 
                                                                                   WheelOffsetParam offsetParamWithOffset, double relativeRadiusWheel, 
                                                                                   double rollDiameter, double radius)
            {
                // For a type that is neither worm nor wheel this fresh object is returned
                // unchanged.
                RollSolutionObject solutionCriteriaObject = new RollSolutionObject();
                if (type == WormToothType.Worm)
                {
                    // The worm path always uses offset D = 0 for the roll measurement.
                    solutionCriteriaObject = WormRollSolutionCalculation(typeModelData, geomParam, offsetParamWithOffset, rollDiameter, radius, 0);
                }
                if (type == WormToothType.Wheel)
                {
                    solutionCriteriaObject = WormWheelRollSolutionCalculation(typeModelData, geomParam, offsetParamWithOffset, relativeRadiusWheel, rollDiameter, radius);
                }
                return solutionCriteriaObject;
            }

            /// <summary>
            /// Метод итоговых вычислений диаметра измерения по роликам для червяка
            /// </summary>
            /// <param name="typeModelData">Класс исходных данных типа червяка</param>
            /// <param name="geomParam">Класс геометрических параметров</param>
            /// <param name="offsetParamWithOffsetWorm">Параметры вычисления профиля зуба червяка</param>  
            /// <param name="rollDiameter">Диаметр ролика</param>
            /// <param name="radius">Произвольное значение радиуса</param>
            /// <param name="valueD">Размер D</param>
            /// <returns>Класс данных измерения по роликам DirectionObject.RollCenterDiameter = Диаметр центров роликов и DirectionObject.MeusureDiameter = Диаметр измерения по роликам</returns>
            public static RollSolutionObject WormRollSolutionCalculation(TypeModelData typeModelData, GeometricalParameters geomParam, WheelOffsetParam offsetParamWithOffsetWorm, 
                                                                         double rollDiameter, double radius, double valueD)
            {
                // For C and K profiles the radius is first mapped through WormRadiusByWormType;
                // other profile types use it as given.
                double findRadius = WormRadiusByWormType(typeModelData, geomParam, offsetParamWithOffsetWorm, radius);
                AxialProfilesParam xyAxialProfileCoordinateWorm = BasicAxialProfilesParam.WormAxialProfilesCalcParam(WormToothType.Worm, SideType.Left, typeModelData, geomParam, offsetParamWithOffsetWorm, findRadius);
                // Points at the radius scaled by 1 ± 1e-5 give a central-difference slope of the
                // left flank in the axial section.
                AxialProfilesParam xyAxialProfileCoordinateWorm_UP = BasicAxialProfilesParam.WormAxialProfilesCalcParam(WormToothType.Worm, 
                                                                                                                        SideType.Left, typeModelData, geomParam,
                                                                                                                        offsetParamWithOffsetWorm, findRadius + 0.00001 * findRadius);
                AxialProfilesParam xyAxialProfileCoordinateWorm_Down = BasicAxialProfilesParam.WormAxialProfilesCalcParam(WormToothType.Worm, 
                                                                                                                          SideType.Left, typeModelData,geomParam, 
                                                                                                                          offsetParamWithOffsetWorm, findRadius - 0.00001 * findRadius);
                // Transverse tangent angle of the flank at this radius, taken at offset valueD.
                DValueObject coordinateByTransverse = WormAngleTangentByX(DinParametersDimensionType.Roll, typeModelData,geomParam, offsetParamWithOffsetWorm, findRadius, valueD);
                double angleX = coordinateByTransverse.Angle;
                // Flank inclination: axial Y change over X change, with the X change projected by
                // cos(angleX) before the arctangent.
                double angleY_X = Math.Atan(Math.Abs(xyAxialProfileCoordinateWorm_UP.XYAxialProfileCoordinateWorm.Y - xyAxialProfileCoordinateWorm_Down.XYAxialProfileCoordinateWorm.Y) /
                                            (Math.Abs(xyAxialProfileCoordinateWorm_UP.XYAxialProfileCoordinateWorm.X - xyAxialProfileCoordinateWorm_Down.XYAxialProfileCoordinateWorm.X) * Math.Cos(angleX)));
                // The worm is measured from its own axis, so the relative wheel radius is 0, and
                // only the magnitude of X is used.
                return RollSolutionCalculation(WormToothType.Worm, 0, rollDiameter, angleX, Math.Abs(xyAxialProfileCoordinateWorm.XYAxialProfileCoordinateWorm.X),
                                               xyAxialProfileCoordinateWorm.XYAxialProfileCoordinateWorm.Y, angleY_X);
            }

            /// <summary>
            /// Метод нахождения offset и угла
            /// </summary>
            /// <param name="dimensionType">Тип размера калькулятор Хорда зуба, Измерение по роликам</param>
            /// <param name="typeModelData">Класс исходных данных типа червяка</param>
            /// <param name="geomParam">Класс геометрических параметров</param>
            /// <param name="offsetParamWithOffsetWorm">Параметры вычисления профиля зуба червяка</param>
            /// <param name="radius">Произвольное значение радиуса</param>
            /// <param name="valueD">Размер D</param>
            /// <returns></returns>
            public static DValueObject WormAngleTangentByX(DinParametersDimensionType dimensionType, TypeModelData typeModelData, GeometricalParameters geomParam, WheelOffsetParam offsetParamWithOffsetWorm, 
                                                           double radius, double valueD)
            {
                DValueObject coordinateObject = new DValueObject();
                // The flank is chosen by the hand of the lead: a left-hand worm uses the left
                // flank, every other value uses the right flank.
                SideType sideType = SideType.Right;
                if (typeModelData.WormLeadAngleType == WormLeadAngleTilt.Left) sideType = SideType.Left;
                AxialProfilesParam xyAxialProfileCoordinateWorm = BasicAxialProfilesParam.WormAxialProfilesCalcParam(WormToothType.Worm, sideType, typeModelData,
                                                                                                                     geomParam, offsetParamWithOffsetWorm, radius);
                // Offset used for the central difference of X with respect to D.
                double dif = 0.00001;
                // The same axial profile point is carried to offset valueD and to valueD ± dif to
                // see how its X coordinate changes with D.
                ProfileCoordinateParam xyDCoordinate = WheelTransverseProfilesParam.XYDAxialProfileCoordinate_xyDCalc(typeModelData, geomParam.Pitch.UnitLead_pzu1,
                                                                                                                       xyAxialProfileCoordinateWorm.XYAxialProfileCoordinateWorm, valueD);
                ProfileCoordinateParam xyDCoordinate_up = WheelTransverseProfilesParam.XYDAxialProfileCoordinate_xyDCalc(typeModelData, geomParam.Pitch.UnitLead_pzu1,
                                                                                                                          xyAxialProfileCoordinateWorm.XYAxialProfileCoordinateWorm, valueD + dif);
                ProfileCoordinateParam xyDCoordinate_down = WheelTransverseProfilesParam.XYDAxialProfileCoordinate_xyDCalc(typeModelData, geomParam.Pitch.UnitLead_pzu1,
                                                                                                                           xyAxialProfileCoordinateWorm.XYAxialProfileCoordinateWorm, valueD - dif);
                // For chord dimensions X is measured from half the axial pitch instead of from the
                // axis. For example, px ≈ 12.566 and X = 4 give |4 − 6.283| = 2.283.
                if (dimensionType == DinParametersDimensionType.Chord )
                {
                    xyDCoordinate.X = Math.Abs(Math.Abs(xyDCoordinate.X) - 0.5 * geomParam.Pitch.AxialPitch_px1);
                    xyDCoordinate_up.X = Math.Abs(Math.Abs(xyDCoordinate_up.X) - 0.5 * geomParam.Pitch.AxialPitch_px1);
                    xyDCoordinate_down.X = Math.Abs(Math.Abs(xyDCoordinate_down.X) - 0.5 * geomParam.Pitch.AxialPitch_px1);
                }
                // atan(ΔD/ΔX), turned into its complement on the next lines. If ΔX is 0, the
                // division gives infinity, atan gives π/2 and the stored angle is 0.
                double angleByOffset = Math.Atan(2 * dif / Math.Abs(xyDCoordinate_up.X - xyDCoordinate_down.X));
                coordinateObject.Coordinate_X = xyDCoordinate.X;
                coordinateObject.Angle = 0.5 * Math.PI - angleByOffset;
                // The requested D is echoed back so that callers can pair it with the angle and X
                // found.
                coordinateObject.Dvalue = valueD;
                return coordinateObject;
            }

            /// <summary>
            /// Метод итоговых вычислений диаметра измерения по роликам для венца червячного колеса
            /// </summary>
            /// <param name="typeModelData">Класс исходных данных типа червяка</param>
            /// <param name="geomParam">Класс геометрических параметров</param>
            /// <param name="offsetParamWithOffsetWheel">Параметры вычисления профиля зуба червячного колеса</param>          
            /// <param name="relativeRadiusWheel">Относительный радиус для колеса</param>
            /// <param name="rollDiameter">Диаметр ролика</param>
            /// <param name="radius">Произвольное значение радиуса</param>
            /// <returns>Класс данных измерения по роликам DirectionObject.RollCenterDiameter(Диаметр центров роликов) и DirectionObject.MeusureDiameter(Диаметр измерения по роликам)</returns>
            public static RollSolutionObject WormWheelRollSolutionCalculation(TypeModelData typeModelData, GeometricalParameters geomParam, WheelOffsetParam offsetParamWithOffsetWheel, 
                                                                              double relativeRadiusWheel, double rollDiameter, double radius)                            
            {
                // Left flank point of the wheel profile at offset 0 and the given worm radius; its
                // X and Y are the contact point used for the roll.
                Point SBy = WheelTransverseProfilesParam.WormWheelProfilesCalcParam(SideType.Left, CurveTypeCalculation.Evol, typeModelData, geomParam,
                                                                                    offsetParamWithOffsetWheel, 0, radius, 0).DSections.XYRDAxialProfileWheelCoordinate_xyRD;
                // Step for the central difference in radius; the two points built with it give the
                // slope of the profile.
                double dif = 0.00001;
                Point DByRadius_up = WheelTransverseProfilesParam.WormWheelProfilesCalcParam(SideType.Left, CurveTypeCalculation.Evol, typeModelData, geomParam, 
                                                                                             offsetParamWithOffsetWheel, 0, radius + dif, 0).DSections.XYRDAxialProfileWheelCoordinate_xyRD;
                Point DByRadius_down = WheelTransverseProfilesParam.WormWheelProfilesCalcParam(SideType.Left, CurveTypeCalculation.Evol, typeModelData, geomParam, 
                                                                                               offsetParamWithOffsetWheel, 0, radius - dif, 0).DSections.XYRDAxialProfileWheelCoordinate_xyRD;
                // Separate step in offset; the two points built with it show how X changes across
                // the tooth and give the normal angle.
                double disByOffset = 0.00001;
                Point xyDByRadius_up = WheelTransverseProfilesParam.WormWheelProfilesCalcParam(SideType.Left, CurveTypeCalculation.Evol, typeModelData, geomParam, 
                                                                                               offsetParamWithOffsetWheel, 0 + disByOffset, radius, 0).DSections.XYRDAxialProfileWheelCoordinate_xyRD;
                Point xyDByRadius_down = WheelTransverseProfilesParam.WormWheelProfilesCalcParam(SideType.Left, CurveTypeCalculation.Evol, typeModelData, geomParam, 
                                                                                                 offsetParamWithOffsetWheel, 0 - disByOffset, radius, 0).DSections.XYRDAxialProfileWheelCoordinate_xyRD;
                // As in WormAngleTangentByX, the angle is the complement of atan(2·step/|ΔX|), and
                // ΔX = 0 gives angleX = 0.
                double angleByNormal = Math.Atan(2 * disByOffset / Math.Abs(xyDByRadius_up.X - xyDByRadius_down.X));
                double angleX = 0.5 * Math.PI - angleByNormal;
                // The profile slope uses the same projection by cos(angleX) as the worm path.
                double angleY_X = Math.Atan(Math.Abs(DByRadius_up.Y - DByRadius_down.Y) / (Math.Abs(DByRadius_up.X - DByRadius_down.X) * Math.Cos(angleX)));
                // The relative wheel radius is passed through so that Y is taken relative to the
                // wheel centre.
                return RollSolutionCalculation(WormToothType.Wheel, relativeRadiusWheel, rollDiameter, angleX, Math.Abs(SBy.X), SBy.Y, angleY_X);                                           
            }

            /// <summary>
            /// Метод решения диаметра измерения по роликам (Червяк, венц коеса)
            /// </summary>
            /// <param name="type">Тип червячного колеса enum WormToothType</param>
            /// <param name="relativeRadiusWheel">Относительный радиус для колеса</param>
            /// <param name="rollDiameter">Диаметр ролика</param>
            /// <param name="angleTangent_forX">Угол касательной к кривой в точке  xCoordinate</param>
            /// <param name="xCoordinate">xCoordinate Положение точки на осе X модуля червяка</param>
            /// <param name="yCoordinate">Положение точки на осе Y модуля червяка</param>
            /// <returns></returns>
            public static RollSolutionObject RollSolutionCalculation(WormToothType type, double relativeRadiusWheel, double rollDiameter, double angleTangent_forX,
                                                                     double xCoordinate, double yCoordinate, double angle)
            {
                RollSolutionObject resultObject = new RollSolutionObject();
                // For the wheel the square-root term is subtracted rather than added, which places
                // the roll centre on the opposite side of the contact point.
                double rollCenterDiameterMultiplier = 1;
                if (type == WormToothType.Wheel) rollCenterDiameterMultiplier = -1;
                resultObject.RollDiameter = rollDiameter;
                // The search drives this criterion to zero; the X coordinate is projected by cos
                // of the tangent angle before it is compared with the roll.
                resultObject.SolutionCriteriaDelta = RollSolutionCriteria(resultObject.RollDiameter, xCoordinate * Math.Cos(angleTangent_forX), angle);
                // Centre radius is ±sqrt((D/2)² − (x·cosθ)²) + y − relativeRadius. For example, D
                // = 7, x·cosθ = 3, y = 20 and relative radius 0 give 1.803 + 20 = 21.803, doubled
                // on the next line to 43.606. If x·cosθ > D/2, the root is NaN.
                resultObject.RollCenterDiameter = rollCenterDiameterMultiplier * Math.Sqrt(Math.Pow(0.5 * resultObject.RollDiameter, 2) - Math.Pow(xCoordinate * Math.Cos(angleTangent_forX), 2)) + yCoordinate - relativeRadiusWheel;
                // The absolute value makes the stored diameter positive for both signs of the root
                // term.
                resultObject.RollCenterDiameter = Math.Abs(2 * resultObject.RollCenterDiameter);
                double wormcorrection = 1;
                // Only the worm scales X by sinθ·cosθ before the measuring diameter is formed; for
                // the wheel the factor stays 1.
                if (type == WormToothType.Worm) wormcorrection = Math.Sin(angleTangent_forX) * Math.Cos(angleTangent_forX);
                // Measuring diameter is twice the distance of the contact point from the centre,
                // using the possibly scaled X and the shifted Y.
                resultObject.MeusureDiameter = 2 * Math.Sqrt(Math.Pow(xCoordinate * wormcorrection, 2) + Math.Pow(yCoordinate - relativeRadiusWheel, 2));
                return resultObject;
            }

            /// <summary>
            /// Метод решения диаметра измерения по роликам (критерий)
            /// </summary>
            /// <param name="rollDiameter">Диаметр ролика</param>
            /// <param name="xCoordinate">xCoordinate Положение точки на осе X модуля червяка * Cos angleTangent_forX</param>
            /// <param name="angle">Угол</param>
            /// <returns></returns>
            public static double RollSolutionCriteria(double rollDiameter, double xCoordinate, double angle)
            {
                // cos(π/2 − angle) equals sin(angle), so the criterion is x − (D/2)·sin(angle).
                // For example, D = 7 and a 30° angle give 1.75, so x = 1.75 is an exact solution.
                return xCoordinate - 0.5 * rollDiameter * Math.Cos(0.5 * Math.PI - angle);
            }

            /// <summary>
            /// Метод диаметра измерения по роликам
            /// </summary>
            /// <param name="type">Тип червячного колеса enum WormToothType</param>
            /// <param name="rollDiameter">Диаметр ролика</param>
            /// <param name="rollCenterDiameter">Диаметр центров роликов</param>
            /// <param name="teethNumberWheel">Количество зубьев червячного колеса</param>
            /// <returns></returns>
            public static double DimensionByRollCalc(WormToothType type, double rollDiameter, double rollCenterDiameter, double teethNumberWheel)
            {
                // A type that is neither worm nor wheel returns 0.
                double wormCorrection = 0;
                if (type == WormToothType.Worm) wormCorrection = rollCenterDiameter + rollDiameter; 
                if (type == WormToothType.Wheel)
                {
                    // The tooth count is a double, so parity is tested with a tolerance: 30 gives
                    // 0 and counts as even, while 31 or a fractional count such as 30.5 falls to
                    // the odd formula.
                    if (teethNumberWheel % 2 <= 0.0001)
                    {
                        wormCorrection = rollCenterDiameter + rollDiameter;
                    }
                    else
                    {
                        // With an odd count the rolls are not diametrically opposite, so the
                        // centre diameter is scaled by cos(π/(2z)). For example, z = 31 and a
                        // centre diameter of 100 give ≈ 99.872 before the roll diameter is added.
                        wormCorrection = rollCenterDiameter * Math.Cos(0.5 * Math.PI / teethNumberWheel) + rollDiameter;
                    }
                }
                return wormCorrection;
            }
            #endregion
            #region Методы расчета общей нормали
            /// <summary>
            /// Метод нахождения преобразованя точки (X,0,D) профиля с учетом поворота колеса
            /// </summary>
            /// <param name="typeModelData">Класс исходных данных типа червяка</param>
            /// <param name="geomParam">Класс геометрических параметров</param>
            /// <param name="offsetParamWithOffsetWheel">Параметры вычисления профиля зуба</param>
            /// <param name="relativeRadiusWheel">Относительный радиус для колеса</param>
            /// <param name="rotationAngle">Угол поворота колеса</param>
            /// <param name="dParamValue">Найденое Degree</param>
            /// <param name="radius">Радиус червяка</param>
            /// <returns></returns>
            public static Point3D ToothSplineTransformation (TypeModelData typeModelData, GeometricalParameters geomParam, WheelOffsetParam offsetParamWithOffsetWheel,
                                                             double relativeRadiusWheel, double rotationAngle, double dParamValue, double radius)
            {
                // For a right-hand lead the left flank is used and the rotation sign is flipped;
                // every other lead keeps the right flank and the positive angle.
                SideType sideType = SideType.Right;
                double radRotateAngle = 0 + rotationAngle;
                if (typeModelData.WormLeadAngleType == WormLeadAngleTilt.Right)
                {
                    sideType = SideType.Left;
                    radRotateAngle = radRotateAngle * -1;
                }
                // Profile point at offset dParamValue and the given worm radius.
                Point resultCoordinate = WheelTransverseProfilesParam.WormWheelProfilesCalcParam(sideType, CurveTypeCalculation.Evol, typeModelData, geomParam, 
                                                                                                 offsetParamWithOffsetWheel, dParamValue, radius, 0).DSections.XYRDAxialProfileWheelCoordinate_xyRD;
                // Y is shifted by the relative wheel radius so that it is measured from the wheel
                // centre.
                resultCoordinate.Y = resultCoordinate.Y - relativeRadiusWheel;
                // The point is assembled as (X, D, Y), so the offset becomes the 3D Y coordinate
                // and the shifted profile Y becomes Z, and then rotated about the Y axis by the
                // signed angle.
                return WheelTransverseProfilesParam.RotationAroundY(new Point3D(resultCoordinate.X, dParamValue, resultCoordinate.Y), radRotateAngle);
            }

            /// <summary>
            /// Метод нахождения размера по шлицам для размера W итеригований
            /// </summary>
            /// <param name="typeModelData">Класс исходных данных типа червяка</param>
            /// <param name="geomParam">Класс геометрических параметров</param>
            /// <param name="offsetParamWithOffset">Параметры вычисления профиля зуба</param>
            /// <param name="relativeRadiusWheel">Относительный радиус для колеса</param>
            /// <param name="rotationAngle">Шаг угла вращения колеса</param>
            /// <param name="dParamValue">Найденое Degree</param>
            /// <param name="approxRadius">Начальное произвольное значение радиуса червяка</param>
            /// <returns></returns>
            public static MaxSizeBySplineSolutionObject MaxSizeBySplineForWDimension(TypeModelData typeModelData, GeometricalParameters geomParam, 
                                                                                     WheelOffsetParam offsetParamWithOffset, double relativeRadiusWheel, 
                                                                                     double rotationAngle,  double dParamValue, double approxRadius)
            {
                MaxSizeBySplineSolutionObject maxSplineObject = new MaxSizeBySplineSolutionObject();
                // Same step scale as the roll search: half of tip minus root diameter, divided by
                // n.
                double wormRadiusCheck = 0.5 * (geomParam.DiameterAndRadius.TipDiameter_da.Worm - geomParam.DiameterAndRadius.RootDiameter_df.Worm);
                int count = 10000;
                double findDad = 0.000000000001;
                double[] fiArray = new double[count];
                fiArray[0] = approxRadius;
                double[] xArray = new double[count];
                double[] zArray = new double[count];
                Point3D xzCoordinate = ToothSplineTransformation(typeModelData, geomParam, offsetParamWithOffset, relativeRadiusWheel, 
                                                                 rotationAngle, dParamValue, fiArray[0]);
                // Magnitudes are compared, so the search maximises |X| regardless of which side
                // the rotated point falls on.
                xArray[0] = Math.Abs(xzCoordinate.X);
                zArray[0] = Math.Abs(xzCoordinate.Z);
                double n = 20;
                int breakCounter = 0;
                double direction = -1;
                for (int i = 1; i < count; i++)
                {
                    double step = wormRadiusCheck / n;
                    fiArray[i] = fiArray[i - 1] + direction * step;
                    Point3D currentValue = ToothSplineTransformation(typeModelData, geomParam, offsetParamWithOffset, relativeRadiusWheel, 
                                                                     rotationAngle, dParamValue, fiArray[i]);
                    xArray[i] = Math.Abs(currentValue.X);
                    zArray[i] = Math.Abs(currentValue.Z);
                    // Поиск MaxSizeBySpline по оси X
                    if (xArray[i] < xArray[i - 1])
                    {
                        // Here the search climbs towards a maximum of |X|: a drop triggers either
                        // acceptance or a reversal with half the step, and more than 30 reversals
                        // are also accepted.
                        if (Math.Abs(xArray[i] - xArray[i - 1]) <= findDad || breakCounter > 30)
                        {
                            // The previous point is stored, because it is the larger |X| of the
                            // last two.
                            maxSplineObject.MaxSizeBySpline_X = xArray[i - 1];
                            maxSplineObject.MaxSizeBySpline_Z = zArray[i - 1];
                            maxSplineObject.CurrentWormRadius = fiArray[i - 1];
                            break;
                        }
                        else
                        {
                            direction = -direction;
                            n = n * 2;
                            breakCounter += 1;
                        }
                    }
                    // If the loop ends without a break, the last evaluated point is stored as the
                    // result.
                    if (i == count - 1)
                    {
                        maxSplineObject.MaxSizeBySpline_X = xArray[i];
                        maxSplineObject.MaxSizeBySpline_Z = zArray[i];
                        maxSplineObject.CurrentWormRadius = fiArray[i];
                    }
                }
                return maxSplineObject;
            }
            
            /// <summary>
            /// Метод нахождения D исходя из обших нормалей
            /// </summary>
            /// <param name="typeModelData">Класс исходных данных типа червяка</param>
            /// <param name="geomParam">Класс геометрических параметров</param>
            /// <param name="offsetParamWithOffset">Параметры вычисления профиля зуба</param>
            /// <param name="relativeRadiusWheel">Относительный радиус для колеса</param>
            /// <param name="rotationAngle">Шаг угла вращения колеса</param>
            /// <param name="findRadius">Найденый радиус червяка</param>
            /// <param name="firstDvalue">Начальне значение dParamValue</param>
            /// <returns></returns>
            public static DValueObject NormalCenterLineByDValue(TypeModelData typeModelData, GeometricalParameters geomParam, WheelOffsetParam offsetParamWithOffset, 
                                                                double relativeRadiusWheel, double rotationAngle, double findRadius, double firstDvalue)
            {
                DValueObject resultCoordinate = new DValueObject();
                DValueDifferentObject resultObject = new DValueDifferentObject();
                int count = 10000;
                double findDad = 0.000000000001;
                double[] dArray = new double[count];
                dArray[0] = firstDvalue;
                double[] f_Array = new double[count];
                // Residual at the starting D; the search tries to bring it to zero.
                f_Array[0] = NormalCenterLineByDValueDifferent(typeModelData, geomParam, offsetParamWithOffset, relativeRadiusWheel, rotationAngle, findRadius, dArray[0]).Different;
                double n = 20;
                int breakCounter = 0;
                double direction = -1;
                for (int i = 1; i < count; i++)
                {
                    // Steps scale with 5 % of the wheel rim width. For example, b2R = 30 gives
                    // 1.5/20 = 0.075 at first.
                    double step = (0.05 * geomParam.FaceWidth.WheelRimWidth_b2R.Value) / n;
                    dArray[i] = dArray[i - 1] + direction * step;
                    resultObject = NormalCenterLineByDValueDifferent(typeModelData, geomParam, offsetParamWithOffset, relativeRadiusWheel, rotationAngle, findRadius, dArray[i]);
                    f_Array[i] = resultObject.Different;
                    if (Math.Abs(f_Array[i]) >= Math.Abs(f_Array[i - 1]))
                    {
                        if (Math.Abs(f_Array[i]) <= findDad || breakCounter > 30)
                        {
                            // The full DValueDifferentObject is returned through its base type, so
                            // X, Z and angle come with the D found.
                            resultCoordinate = resultObject;
                            break;
                        }
                        else
                        {
                            direction = -direction;
                            n = n * 2;
                            breakCounter += 1;
                        }
                    }
                    // If the loop ends without a break, the last trial is returned, whatever its
                    // residual.
                    if (i == count - 1)
                    {
                        resultCoordinate = resultObject;
                    }
                }
                return resultCoordinate;
            }

            /// <summary>
            /// Метод пробного нахождения D исходя из обших нормалей
            /// </summary>
            /// <param name="typeModelData">Класс исходных данных типа червяка</param>
            /// <param name="geomParam">Класс геометрических параметров</param>
            /// <param name="offsetParamWithOffset">Параметры вычисления профиля зуба</param>
            /// <param name="relativeRadiusWheel">Относительный радиус для колеса</param>
            /// <param name="rotationAngle">Шаг угла вращения колеса</param>
            /// <param name="findRadius">Найденый радиус червяка</param>
            /// <param name="currentDvalue">Новое предполагаемое значение dParamValue</param>
            /// <returns></returns>
            public static DValueDifferentObject NormalCenterLineByDValueDifferent(TypeModelData typeModelData, GeometricalParameters geomParam, WheelOffsetParam offsetParamWithOffset, 
                                                                                  double relativeRadiusWheel, double rotationAngle, double findRadius, double currentDvalue)
            {
                DValueDifferentObject resultObject = new DValueDifferentObject();
                double dif = 0.00001;
                // Three points at D and D ± 1e-5 for the same worm radius give the rate at which X
                // changes with the offset.
                Point3D xzCoordainte = ToothSplineTransformation(typeModelData, geomParam, offsetParamWithOffset, relativeRadiusWheel, rotationAngle, currentDvalue, findRadius);
                Point3D xzCoordainte_up = ToothSplineTransformation(typeModelData, geomParam, offsetParamWithOffset, relativeRadiusWheel, rotationAngle, currentDvalue + dif, findRadius);
                Point3D xzCoordainte_down = ToothSplineTransformation(typeModelData, geomParam, offsetParamWithOffset, relativeRadiusWheel, rotationAngle, currentDvalue - dif, findRadius);
                double splineSize_X = Math.Abs(xzCoordainte_up.X - xzCoordainte_down.X);
                // If the X difference is 0, atan receives infinity and the angle becomes 0.
                double angleByOffset = Math.Atan(2 * dif / splineSize_X);
                resultObject.Angle = 0.5 * Math.PI - angleByOffset;
                resultObject.Coordinate_X = Math.Abs(xzCoordainte.X);
                resultObject.WheelCoordinate_Z = Math.Abs(xzCoordainte.Z);
                resultObject.Dvalue = currentDvalue;
                // The residual is zero when D equals |X|·tan(angle). For example, at 45° and X = 2
                // the residual is zero at D = 2.
                resultObject.Different = resultObject.Dvalue - Math.Tan(resultObject.Angle) * Math.Abs(resultObject.Coordinate_X);
                return resultObject;
            }

            /// <summary>
            /// Метод нахождения угла поворота колеса относительно единичного число зубьев k
            /// </summary>
            /// <param name="wheelTeethNumber">Количество зубьев колеса</param>
            /// <param name="wheelMeasureTeethNumber_k">Единичное количество зубьев колеса(должно быть целочисленным) k</param>
            /// <returns></returns>
            public static double WheelRotationAngleByMeasureTeethNumber(double wheelTeethNumber, double wheelMeasureTeethNumber_k)
            {
                // Simplifies to k·π/z. For example, z = 40 and k = 3 give 3π/40 ≈ 0.2356 rad.
                return (0.5 * (wheelMeasureTeethNumber_k - 1) + 0.5) * (2 * Math.PI) / wheelTeethNumber;
            }

            /// <summary>
            /// Класс общих нормалей червячного колеса
            /// </summary>
            /// <param name="typeModelData">Класс исходных данных типа червяка</param>
            /// <param name="geomParam">Класс геометрических параметров</param>
            /// <param name="offsetParamWithOffset">Параметры вычисления профиля зуба</param>
            /// <param name="relativeRadiusWheel">Относительный радиус для колеса</param>
            /// <param name="wheelMeasureTeethNumber_k">Единичное количество зубьев колеса(должно быть целочисленным) k</param>
            /// <param name="approxRadius">Начальное произвольное значение радиуса червяка</param>
            /// <returns></returns>
            public static GeneralNormalSolutionObject GeneralNormalCalculation(TypeModelData typeModelData, GeometricalParameters geomParam, WheelOffsetParam offsetParamWithOffset, 
                                                                               WheelBodyContourParam bodyContourParam, double relativeRadiusWheel, 
                                                                               double wheelMeasureTeethNumber_k, double approxRadius)
            {
                GeneralNormalSolutionObject generalNormalObject = new GeneralNormalSolutionObject();
                // The wheel is turned by kπ/z, so the span over k teeth is measured in a symmetric
                // position.
                double rotationAngle = WheelRotationAngleByMeasureTeethNumber(geomParam.TeethNumber_z.Wheel, wheelMeasureTeethNumber_k);
                // Up to 499 alternating rounds; a change in D of no more than 1e-6 between rounds
                // counts as convergence.
                double check = 0.000001;
                int count = 500;
                double[] radiusArray = new double[count];
                double[] dArray = new double[count];
                radiusArray[0] = approxRadius;
                // The first round searches the radius at offset 0.
                dArray[0] = 0;
                for (int i = 1; i < count; i++)
                {
                    // Each round first finds the worm radius that maximises |X| at the current D,
                    // then finds the D for that radius; the two searches alternate until D
                    // settles.
                    MaxSizeBySplineSolutionObject maxSplineObject = MaxSizeBySplineForWDimension(typeModelData, geomParam, offsetParamWithOffset, relativeRadiusWheel,
                                                                                                 rotationAngle, dArray[i - 1], radiusArray[i - 1]);
                    radiusArray[i] = maxSplineObject.CurrentWormRadius;
                    generalNormalObject.WormRadius = maxSplineObject.CurrentWormRadius;
                    generalNormalObject.MaxSizeBySpline = maxSplineObject.MaxSizeBySpline_X;
                    // Measuring diameter is twice the distance of the extreme point from the axis
                    // in the X–Z plane.
                    generalNormalObject.GeneralNormalMeusureDiameter = 2 * Math.Sqrt(Math.Pow(maxSplineObject.MaxSizeBySpline_X, 2) + Math.Pow(maxSplineObject.MaxSizeBySpline_Z, 2));
                    dArray[i] = NormalCenterLineByDValue(typeModelData, geomParam, offsetParamWithOffset, relativeRadiusWheel, rotationAngle, radiusArray[i], dArray[i - 1]).Dvalue;
                    // D is kept non-negative, so both the convergence test and the later checks
                    // use its magnitude.
                    dArray[i] = Math.Abs(dArray[i]);
                    generalNormalObject.DimensionD = dArray[i];
                    if (Math.Abs(dArray[i] - dArray[i - 1]) <= check)
                    {
                        generalNormalObject.RusultIsCorrect = true;
                        break;
                    }
                }
                // W is twice the hypotenuse of X and D. For example, X = 10 and D = 3 give
                // 2·sqrt(109) ≈ 20.88.
                generalNormalObject.GeneralNormal = 2 * Math.Sqrt(Math.Pow(generalNormalObject.MaxSizeBySpline, 2) + Math.Pow(generalNormalObject.DimensionD, 2));
                if (generalNormalObject.RusultIsCorrect)
                {
                    if (double.IsNaN(generalNormalObject.GeneralNormal) || double.IsInfinity(generalNormalObject.GeneralNormal))
                    { generalNormalObject.RusultIsCorrect = false; }
                }
                // The measurement span 2D must fit within 95 % of the rim width. For example, b2R
                // = 30 allows D up to 14.25.
                if (generalNormalObject.RusultIsCorrect && (2 * generalNormalObject.DimensionD > 0.95 * geomParam.FaceWidth.WheelRimWidth_b2R.Value))
                { generalNormalObject.RusultIsCorrect = false; }
                if (generalNormalObject.RusultIsCorrect
                    && !ChekMeasuredDiameter(bodyContourParam, generalNormalObject.GeneralNormalMeusureDiameter, generalNormalObject.DimensionD))
                { generalNormalObject.RusultIsCorrect = false; }
                // Only the dimensions are zeroed; D and the worm radius are left as the search
                // found them.
                if (!generalNormalObject.RusultIsCorrect)
                {
                    generalNormalObject.GeneralNormal = 0;
                    generalNormalObject.GeneralNormalMeusureDiameter = 0;
                }
                return generalNormalObject;
            }
            
            /// <summary>
            /// Метод решений
            /// </summary>
            /// <param name="bodyContourParam"></param>
            /// <param name="measuredDiameter"></param>
            /// <param name="valueD"></param>
            /// <returns></returns>
            public static bool ChekMeasuredDiameter (WheelBodyContourParam bodyContourParam, double measuredDiameter, double valueD)
            {
                // Each check runs only while the result is still true, so the first failing check
                // decides.
                bool result = true;
                // Before the top line's intersection in D, half the diameter must stay below the
                // boundary WheelBodyContourParam.ArcBoundary gives for the top line at D.
                if (result && valueD < bodyContourParam.TopSectionLine.RadiusItersectionPositive.Y 
                    && 0.5 * measuredDiameter >= WheelBodyContourParam.ArcBoundary(bodyContourParam.TopSectionLine, valueD)) result = false;
                // In the same range of D, half the diameter must stay above the boundary given for
                // the middle line.
                if (result && valueD < bodyContourParam.MiddleSectionLine.RadiusItersectionPositive.Y
                    && 0.5 * measuredDiameter <= WheelBodyContourParam.ArcBoundary(bodyContourParam.MiddleSectionLine, valueD)) result = false;
                // Beyond the intersections fixed radii are used: the Z of the top intersection as
                // the upper limit.
                if (result && valueD >= bodyContourParam.TopSectionLine.RadiusItersectionPositive.Y
                    && 0.5 * measuredDiameter >= bodyContourParam.TopSectionLine.RadiusItersectionPositive.Z) result = false;
                // The Z of the middle line's bottom point is used as the lower limit beyond its
                // intersection.
                if (result && valueD >= bodyContourParam.MiddleSectionLine.RadiusItersectionPositive.Y
                    && 0.5 * measuredDiameter <= bodyContourParam.MiddleSectionLine.RadiusBottomPoint.Z) result = false;
                return result;
            }

            /// <summary>
            /// Метод нахождения общей длинны нормали червячного колеса(количество зубьев)
            /// </summary>
            /// <param name="geomParam"></param>
            /// <returns></returns>
            public static int GeneralNormalTeethNumberCalc(GeometricalParameters geomParam)
            {
                // Diameter shifted by the profile shift: pitch diameter plus 2·x2·mn.
                double referenceDiameterBy_gama = geomParam.DiameterAndRadius.PitchDiameter_dw.Wheel + 2 * geomParam.Thickness.ProfileShiftCoefficientWheel_x2 * geomParam.Module.NormalModule_mn;
                // Angle from acos(dw·cos αn / shifted diameter); with x2 = 0 this equals αn.
                double teethBy_gama = Math.Acos(geomParam.DiameterAndRadius.PitchDiameter_dw.Wheel * Math.Cos(geomParam.Angle.NormalPressureAngle_alfan) / referenceDiameterBy_gama);
                // Truncated after adding 1. For example, z = 40, x2 = 0 and αn = 20° give
                // 40·0.349/π ≈ 4.44, so 5 teeth.
                int normalTeethNumber = (int)(geomParam.TeethNumber_z.Wheel * teethBy_gama / Math.PI + 1);
                // At least two teeth are always returned.
                if (normalTeethNumber < 2) return 2;
                else return normalTeethNumber;
            }
            #endregion
            #region Методы Расчета хорды зуба червячного колеса
            /// <summary>
            /// Метод нахождения хорды зуба червячного колеса
            /// </summary>
            /// <param name="typeModelData">Класс исходных данных типа червяка</param>
            /// <param name="geomParam">Класс геометрических параметров</param>
            /// <param name="offsetParamWithOffset">Параметры вычисления профиля зуба</param>
            /// <param name="relativeRadiusWheel">Относительный радиус для колеса</param>
            /// <param name="heightChord">Высота до циркуллярой хорды зуба червячного колеса</param>
            /// <returns></returns>
            public static ChordSolutionObject WheelChordCalc(TypeModelData typeModelData, GeometricalParameters geomParam, WheelOffsetParam offsetParamWithOffset, 
                                                             double relativeRadiusWheel, double heightChord)
            {
                ChordSolutionObject resultObject = new ChordSolutionObject();
                HeightChordSolutionObject tempHeightObject = new HeightChordSolutionObject();
                int count = 10000;
                // Tolerance for the height residual; looser than the 1e-12 used by the other
                // searches.
                double findDad = 0.000001;
                double[] heightArray = new double[count];
                double[] dArray = new double[count];
                // The searched variable is the height passed to WheelHeightChordCalc, starting at
                // the requested height; the residual is requested minus resulting height.
                dArray[0] = heightChord;
                tempHeightObject = WheelHeightChordCalc(typeModelData, geomParam, offsetParamWithOffset, relativeRadiusWheel, dArray[0]);
                heightArray[0] = heightChord - tempHeightObject.HeightChord;
                double n = 20;
                int breakCounter = 0;
                double direction = -1;
                for (int i = 1; i < count; i++)
                {
                    // Steps scale with the requested height, so the first step is height/20.
                    double step = heightChord / n;
                    dArray[i] = dArray[i - 1] + direction * step;
                    tempHeightObject = WheelHeightChordCalc(typeModelData, geomParam, offsetParamWithOffset, relativeRadiusWheel, dArray[i]);
                    heightArray[i] = heightChord - tempHeightObject.HeightChord;
                    if (Math.Abs(heightArray[i]) >= Math.Abs(heightArray[i - 1]))
                    {
                        if (Math.Abs(heightArray[i]) <= findDad || breakCounter > 30)
                        {
                            // The height object is stored through its base type, carrying
                            // thickness, D and validity.
                            resultObject = tempHeightObject;
                            break;
                        }
                        else
                        {
                            direction = -direction;
                            n = n * 2;
                            breakCounter += 1;
                        }
                    }
                    if (i == count - 1)
                    {
                        resultObject = tempHeightObject;
                    }
                }
                // Failed results are reported as zero thickness and zero D.
                if (!resultObject.RusultIsCorrect)
                {
                    resultObject.ToothThickness = 0;
                    resultObject.DimensionD = 0;
                }
                return resultObject;
            }

            /// <summary>
            /// Метод нахождения толщины зуба по хорде червячного колеса(крайний расчетный результат)
            /// </summary>
            /// <param name="typeModelData">Класс исходных данных типа червяка</param>
            /// <param name="geomParam">Класс геометрических параметров</param>
            /// <param name="offsetParamWithOffset">Параметры вычисления профиля зуба</param>
            /// <param name="relativeRadiusWheel">Относительный радиус для колеса</param>
            /// <param name="sourseHeightChord">Высота до циркуллярной хорды зуба червячного колеса</param>
            /// <returns></returns>
            public static HeightChordSolutionObject WheelHeightChordCalc(TypeModelData typeModelData, GeometricalParameters geomParam, WheelOffsetParam offsetParamWithOffset, 
                                                                         double relativeRadiusWheel, double sourseHeightChord)
            {
                HeightChordSolutionObject resultObject = new HeightChordSolutionObject();
                DValueObject tempDObject = new DValueObject();
                // Rotation for one tooth, π/z.
                double kToothRotateAngle = WheelRotationAngleByMeasureTeethNumber(geomParam.TeethNumber_z.Wheel, 1);
                // Up to 499 rounds, converging when the thickness changes by no more than 1e-8.
                double check = 0.00000001;
                int count = 500;
                double[] radiusArray = new double[count];
                double[] tempWheelArray = new double[count];
                double[] dArray = new double[count];
                double[] thicknessArray = new double[count];
                // The body contour is rebuilt for the trial height; its parameter is tip radius
                // minus height minus root radius.
                WheelBodyContourParam bodyContorParam = WheelBodyContourParam.WormWheelBodyContourCalc(geomParam, 0.5 * geomParam.DiameterAndRadius.TipDiameter_da.Wheel - sourseHeightChord - 0.5 * geomParam.DiameterAndRadius.RootDiameter_df.Wheel);
                // The middle section line is replaced by a nearly straight line (radius 1e10)
                // through its bottom point, with its intersection moved to D = 0.
                bodyContorParam.MiddleSectionLine.Radius = 10000000000;
                bodyContorParam.MiddleSectionLine.RadiusItersectionPositive.Z = bodyContorParam.MiddleSectionLine.RadiusBottomPoint.Z;
                bodyContorParam.MiddleSectionLine.RadiusItersectionPositive.Y = 0;
                // Starting worm radius: centre distance minus the top section's bottom point plus
                // the height.
                double tempRadius = geomParam.CentreDistance_a - bodyContorParam.TopSectionLine.RadiusBottomPoint.Z + sourseHeightChord;              
                tempRadius = WormRadiusByWormType(typeModelData, geomParam, offsetParamWithOffset, tempRadius);
                // Starting D is the transverse space width times sin γ.
                double tempD = geomParam.Thickness.ReferenceTransverseSpaceWidth_em2 * Math.Sin(geomParam.Angle.ReferenceLeadAngle_gammam1);
                // Boundary search gives the worm radius and wheel radius where the generated
                // surface meets the flattened middle line.
                WheelBodyContourParam.WormEvolBoudaryResult boudaryResult = WheelBodyContourParam.BoudaryRadiusForWheelSurfaceGeneration(SideType.Left, typeModelData, geomParam, offsetParamWithOffset, bodyContorParam.MiddleSectionLine, tempRadius, tempD);
                radiusArray[0] = boudaryResult.FindWormRadius;
                tempWheelArray[0] = boudaryResult.FindWheelRadius;
                // The D found at that radius and one-tooth rotation gives X for thickness and
                // height.
                tempDObject = NormalCenterLineByDValue(typeModelData, geomParam, offsetParamWithOffset, relativeRadiusWheel, kToothRotateAngle, radiusArray[0], tempD);
                dArray[0] = tempDObject.Dvalue;
                resultObject.DimensionD = tempDObject.Dvalue;
                // Thickness is twice the hypotenuse of X and D.
                resultObject.ToothThickness = 2 * Math.Sqrt(Math.Pow(tempDObject.Coordinate_X, 2) + Math.Pow(tempDObject.Dvalue, 2));
                // Height is tip radius minus the chord's distance from the centre. For example, da
                // = 200, wheel radius 98 and X = 3 give 100 − 97.954 ≈ 2.046.
                resultObject.HeightChord = 0.5 * geomParam.DiameterAndRadius.TipDiameter_da.Wheel - Math.Sqrt(Math.Pow(tempWheelArray[0], 2) - Math.Pow(tempDObject.Coordinate_X, 2));
                thicknessArray[0] = resultObject.ToothThickness;
                for (int i = 1; i < count; i++)
                {
                    // Each round reuses the previous radius and D as starting values for the
                    // boundary and offset searches.
                    WheelBodyContourParam.WormEvolBoudaryResult boudaryResult1 = WheelBodyContourParam.BoudaryRadiusForWheelSurfaceGeneration(SideType.Left, typeModelData, geomParam, offsetParamWithOffset, bodyContorParam.MiddleSectionLine, radiusArray[i - 1], dArray[i - 1]);
                    radiusArray[i] = boudaryResult1.FindWormRadius;
                    tempWheelArray[i] = boudaryResult1.FindWheelRadius;
                    tempDObject = NormalCenterLineByDValue(typeModelData, geomParam, offsetParamWithOffset, relativeRadiusWheel, kToothRotateAngle, radiusArray[i], dArray[i - 1]);
                    dArray[i] = tempDObject.Dvalue;
                    resultObject.DimensionD = tempDObject.Dvalue;
                    resultObject.ToothThickness = 2 * Math.Sqrt(Math.Pow(tempDObject.Coordinate_X, 2) + Math.Pow(tempDObject.Dvalue, 2));
                    resultObject.HeightChord = 0.5 * geomParam.DiameterAndRadius.TipDiameter_da.Wheel - Math.Sqrt(Math.Pow(tempWheelArray[i], 2) - Math.Pow(tempDObject.Coordinate_X, 2));
                    thicknessArray[i] = resultObject.ToothThickness;
                    if (Math.Abs(thicknessArray[i] - thicknessArray[i - 1]) <= check)
                    {
                        resultObject.RusultIsCorrect = true;
                        break;
                    }
                }
                // The flag is reset here from finiteness alone: finite thickness and height count
                // as correct even if the loop did not converge.
                if (!double.IsNaN(resultObject.ToothThickness) && !double.IsInfinity(resultObject.ToothThickness) && !double.IsNaN(resultObject.HeightChord) && !double.IsInfinity(resultObject.HeightChord))
                {
                    resultObject.RusultIsCorrect = true;
                }
                else
                {
                    resultObject.RusultIsCorrect = false;
                }
                // Rejected results report zero thickness, D and height.
                if (!resultObject.RusultIsCorrect)
                {
                    resultObject.ToothThickness = 0;
                    resultObject.DimensionD = 0;
                    resultObject.HeightChord = 0;
                }
                return resultObject;
            }
            #endregion
            #region Методы расчета хорды червяка
            /// <summary>
            /// Метод итоговых расчетов хорды червяка
            /// </summary>
            /// <param name="typeModelData">Класс исходных данных типа червяка</param>
            /// <param name="geomParam">Класс геометрических параметров</param>
            /// <param name="offsetParamWithOffsetWorm">Параметры вычисления профиля зуба червяка</param>
            /// <param name="heightChord">Высота до циркуллярной хорды витка червяка</param>
            /// <returns></returns>
            public static ChordSolutionObject WormCohrdCalc(TypeModelData typeModelData, GeometricalParameters geomParam, WheelOffsetParam offsetParamWithOffsetWorm,
                                                            double heightChord)
            {
                ChordSolutionObject resultObject = new ChordSolutionObject();
                // Chord radius is tip radius minus height. For example, da = 48 and h = 4 give 20.
                double wormRadius = 0.5 * geomParam.DiameterAndRadius.TipDiameter_da.Worm - heightChord;
                DValueObject tempObject = WormChordDValueCalc(typeModelData, geomParam, offsetParamWithOffsetWorm, wormRadius);
                // Thickness is twice the hypotenuse of D and X.
                resultObject.ToothThickness = 2 * Math.Sqrt(Math.Pow(tempObject.Dvalue, 2) + Math.Pow(tempObject.Coordinate_X, 2));
                resultObject.DimensionD = tempObject.Dvalue;
                // Only finiteness is tested here; no convergence flag comes back from the D
                // search.
                if (!double.IsNaN(resultObject.ToothThickness) && !double.IsInfinity(resultObject.ToothThickness))
                {
                    resultObject.RusultIsCorrect = true;
                }
                else
                {
                    resultObject.RusultIsCorrect = false;
                }
                if (!resultObject.RusultIsCorrect)
                {
                    resultObject.ToothThickness = 0;
                    resultObject.DimensionD = 0;
                }
                return resultObject;
            }

            /// <summary>
            /// Метод пробного вычисления D по радиусу червяка
            /// </summary>
            /// <param name="typeModelData">Класс исходных данных типа червяка</param>
            /// <param name="geomParam">Класс геометрических параметров</param>
            /// <param name="offsetParamWithOffsetWorm">Параметры вычисления профиля зуба червяка</param>
            /// <param name="sourceWormRadius">Исходный радиус червяка</param>
            /// <returns></returns>
            public static DValueObject WormChordDValueCalc(TypeModelData typeModelData, GeometricalParameters geomParam, WheelOffsetParam offsetParamWithOffsetWorm, 
                                                           double sourceWormRadius)
            {
                DValueObject resultCoordinate = new DValueObject();
                DValueDifferentObject tempObject = new DValueDifferentObject();
                int count = 10000;
                double findDad = 0.000000000001;
                double[] dArray = new double[count];
                // Starting D is half the axial thread thickness times sin γ, taken as a magnitude.
                dArray[0] = Math.Abs(0.5 * geomParam.Thickness.ReferenceAxialThreadThickness_smx1 * Math.Sin(geomParam.Angle.ReferenceLeadAngle_gammam1));
                double[] radiusArray = new double[count];
                // The trial radius grows with D as sqrt(D² + r²). For example, r = 20 and D = 0.3
                // give ≈ 20.00225.
                radiusArray[0] = WormRadiusByDvalue(sourceWormRadius, dArray[0]);
                // C and K profiles are then mapped through WormRadiusByWormType.
                radiusArray[0] = WormRadiusByWormType(typeModelData, geomParam, offsetParamWithOffsetWorm, radiusArray[0]);
                double[] f_Array = new double[count];
                f_Array[0] = WormChordDValueDiff(typeModelData, geomParam, offsetParamWithOffsetWorm, radiusArray[0], dArray[0]).Different;
                double n = 20;
                int breakCounter = 0;
                double direction = -1;
                for (int i = 1; i < count; i++)
                { 
                    // Steps scale with 5 % of the wheel rim width, as in NormalCenterLineByDValue.
                    double step = (0.05 * geomParam.FaceWidth.WheelRimWidth_b2R.Value) / n;
                    dArray[i] = dArray[i - 1] + direction * step;
                    // The radius is recomputed for every trial D, so the radius and D change
                    // together.
                    radiusArray[i] = WormRadiusByDvalue(sourceWormRadius, dArray[i]);
                    radiusArray[i] = WormRadiusByWormType(typeModelData, geomParam, offsetParamWithOffsetWorm, radiusArray[i]);
                    tempObject = WormChordDValueDiff(typeModelData, geomParam, offsetParamWithOffsetWorm, radiusArray[i], dArray[i]);
                    f_Array[i] = tempObject.Different;
                    if (Math.Abs(f_Array[i]) >= Math.Abs(f_Array[i - 1]))
                    {
                        if (Math.Abs(f_Array[i]) <= findDad || breakCounter > 30)
                        {
                            // Returned through the base type; the residual itself is dropped.
                            resultCoordinate = tempObject;
                            break;
                        }
                        else
                        {
                            direction = -direction;
                            n = n * 2;
                            breakCounter += 1;
                        }
                    }
                    // If the loop ends without a break, the last trial is returned.
                    if (i == count - 1)
                    {
                        resultCoordinate = tempObject;
                    }
                }
                return resultCoordinate;
            }

            /// <summary>
            /// Метод расчета offset и угла
            /// </summary>
            /// <param name="typeModelData">Класс исходных данных типа червяка</param>
            /// <param name="geomParam">Класс геометрических параметров</param>
            /// <param name="offsetParamWithOffsetWorm">Параметры вычисления профиля зуба червяка</param>
            /// <param name="wormRadius">Радиус червяка</param>
            /// <param name="valueD">Размер D</param>
            /// <returns></returns>
            public static DValueDifferentObject WormChordDValueDiff(TypeModelData typeModelData, GeometricalParameters geomParam, WheelOffsetParam offsetParamWithOffsetWorm, 
                                                                    double wormRadius, double valueD)
            {
                DValueDifferentObject resultObject = new DValueDifferentObject();
                // Chord mode measures X from half the axial pitch.
                DValueObject tempObject = WormAngleTangentByX(DinParametersDimensionType.Chord, typeModelData, geomParam, offsetParamWithOffsetWorm, wormRadius, valueD);
                resultObject.Angle = tempObject.Angle;
                resultObject.Coordinate_X = tempObject.Coordinate_X;
                resultObject.Dvalue = valueD;
                // Same residual as for the wheel: D minus |X|·tan(angle).
                resultObject.Different = resultObject.Dvalue - Math.Tan(resultObject.Angle) * Math.Abs(resultObject.Coordinate_X);
                return resultObject;
            }

            /// <summary>
            /// Метод высоты "h" до циркуллярной хорды червяка (ГОСТ и DIN)
            /// </summary>
            /// <param name="referenceDiameter_dm">Делительный диаметр</param>
            /// <param name="tipDiamater_da">Диаметр вершин зубьев</param>
            /// <returns></returns>
            public static double WormHeightChordCalc(double referenceDiameter_dm, double tipDiamater_da)
            {
                // Half the difference of tip and reference diameter. For example, 48 and 40 give
                // 4.
                return 0.5 * tipDiamater_da - 0.5 * referenceDiameter_dm;
            }
            #endregion
            #region Методы расчета хорды зуба колеса
            /// <summary>
            /// Метод высоты "h" до циркуллярной хорды зуба (DIN)
            /// </summary>
            /// <param name="referenceDiameterWheel_dm">Диаметр колеса</param>
            /// <param name="tipDiamaterWheel_da">Диаметр колеса</param>
            /// <param name="circularThicknessWheel">Циркулярная толщина зуба колеса</param>
            /// <param name="referenceLeadAngle_gammam1">Угол подьема</param>
            /// <param name="throatFormRadius_rg2">Радиус горловины межосевого расстояния</param>
            /// <param name="thicknessWorm">Толщина зуба червяка(по окружности делительного цилиндра)</param>
            /// <returns></returns>
            public static double WheelHeightChordSourceCalc(double referenceDiameterWheel_dm, double tipDiamaterWheel_da, double circularThicknessWheel, double referenceLeadAngle_gammam1, 
                                                            double throatFormRadius_rg2, double thicknessWorm)
            {
                // Reuses the worm height formula with the wheel diameters.
                double circularHeightChad = WormHeightChordCalc(referenceDiameterWheel_dm, tipDiamaterWheel_da);
                // Turns the wheel's circular thickness into a chord on the reference diameter.
                double sourceChord = ChordByCircularThickness(referenceDiameterWheel_dm, circularThicknessWheel);
                // Adds what BevelOutParameters.HeightChordByChordValue returns for the reference
                // radius and that chord to the addendum part.
                return circularHeightChad + BevelOutParameters.HeightChordByChordValue(0.5 * referenceDiameterWheel_dm, sourceChord);
            }
            #endregion
            #region Вспомогательные методы
            /// <summary>
            /// Метод хорды по циркулярной толщине
            /// </summary>
            /// <param name="diameter">Диаметр</param>
            /// <param name="circularThickness">Циркулярная толщина зуба</param>
            /// <returns></returns>
            public static double ChordByCircularThickness(double diameter, double circularThickness)
            {
                // d·sin(s/d). For example, d = 160 and s = 6.283 give ≈ 6.2816.
                return diameter * Math.Sin(circularThickness / diameter);
            }

            /// <summary>
            /// Метод нахождения радиуса червяка для глобоидного or конусного червяка
            /// </summary>
            /// <param name="typeModelData">Класс исходных данных типа червяка</param>
            /// <param name="geomParam">Класс геометрических параметров</param>
            /// <param name="offsetParamWithOffsetWorm">Параметры вычисления профиля зуба червяка</param>
            /// <param name="radius">Радиус червяка</param>
            /// <returns></returns>
            public static double WormRadiusByWormType(TypeModelData typeModelData, GeometricalParameters geomParam, WheelOffsetParam offsetParamWithOffsetWorm, double radius)
            {
                double findRadius = radius;
                // Only C and K profiles are remapped; every other profile type returns the radius
                // unchanged.
                if (typeModelData.WormProfilesType == WormProfilesType.C || typeModelData.WormProfilesType == WormProfilesType.K)
                {
                    findRadius = WheelBodyContourParam.WormRadiusToRGEquation(WormToothType.Worm, SideType.Left, typeModelData, geomParam, 
                                                                              offsetParamWithOffsetWorm, radius);
                }
                return findRadius;
            }

            /// <summary>
            /// Метод нахождения радиуса червяка по найденному dParamValue
            /// </summary>
            /// <param name="sourceWormRadius">Исходный радиус червяка</param>
            /// <param name="valueD">Размер D</param>
            /// <returns></returns>
            public static double WormRadiusByDvalue(double sourceWormRadius, double valueD)
            {
                // Hypotenuse of D and the source radius; equals the source radius when D = 0.
                return Math.Sqrt(Math.Pow(valueD, 2) + Math.Pow(sourceWormRadius, 2));
            }
            #endregion
            #region Классы Результатов

            /// <summary>
            /// Класс решения(подбор радиуса)
            /// </summary>
            internal class RollSolutionObject
            {
                /// <summary>
                /// Свойство диаметра центров роликов
                /// </summary>
                public double RollCenterDiameter { get; set; }

                /// <summary>
                /// Свойство диаметра ролика
                /// </summary>
                public double RollDiameter { get; set; }

                /// <summary>
                /// Свойство итогов решения критерия
                /// </summary>
                public bool SolutionFound { get; set; }

                /// <summary>
                /// Свойство критерия
                /// </summary>
                public double SolutionCriteriaDelta { get; set; }

                /// <summary>
                /// Свойство размера измерения по роликам
                /// </summary>
                public double MeusureDiameter { get; set; }
            }

            /// <summary>
            /// Класс решения измерения по роликам
            /// </summary>
            internal class RollCenetrDiameterSolutionObject
            {
                /// <summary>
                /// Свойство диаметра центров роликов D
                /// </summary>
                public double RollCenetrDiameter { get; set; }

                /// <summary>
                /// Свойство размера D
                /// </summary>
                public double DimensionD { get; set; }

                /// <summary>
                /// Свойство размера измерения по роликам
                /// </summary>
                public double MeusureDiameter { get; set; }

                /// <summary>
                /// Свойство итогов решения по роликам
                /// </summary>
                public bool RusultIsCorrect { get; set; }
            }

            /// <summary>
            /// Класс решения по шлицам
            /// </summary>
            internal class MaxSizeBySplineSolutionObject
            {
                /// <summary>
                /// Свойство максимального размера по шлицам W
                /// </summary>
                public double MaxSizeBySpline_X { get; set; }

                /// <summary>
                /// Свойство координаты Z
                /// </summary>
                public double MaxSizeBySpline_Z { get; set; }

                /// <summary>
                /// Свойство найденное значение радиуса червяка
                /// </summary>
                public double CurrentWormRadius { get; set; }
            }

            /// <summary>
            /// Класс решения DIN
            /// </summary>
            internal class DValueObject
            {
                /// <summary>
                /// Свойство координата X
                /// </summary>
                public double Coordinate_X { get; set; }

                /// <summary>
                /// Свойство координата Z
                /// </summary>
                public double WheelCoordinate_Z { get; set; }

                /// <summary>
                /// Свойство размера D
                /// </summary>
                public double Dvalue { get; set; }

                /// <summary>
                /// Свойство угла
                /// </summary>
                public double Angle { get; set; }
            }

            /// <summary>
            /// Класс решения DIN с различием
            /// </summary>
            internal class DValueDifferentObject : DValueObject
            {
                /// <summary>
                /// Различие
                /// </summary>
                public double Different { get; set; }
            }

            /// <summary>
            /// Класс решения общей нормали
            /// </summary>
            internal class GeneralNormalSolutionObject
            {
                /// <summary>
                /// Свойство размера общей нормали W
                /// </summary>
                public double GeneralNormal { get; set; }

                /// <summary>
                /// Свойство размера D
                /// </summary>
                public double DimensionD { get; set; }

                /// <summary>
                /// Свойство размера MaxSizeBySpline
                /// </summary>
                public double MaxSizeBySpline { get; set; }

                /// <summary>
                /// Свойство радиуса червяка
                /// </summary>
                public double WormRadius { get; set; }

                /// <summary>
                /// Свойство диаметра измерения общей нормали
                /// </summary>
                public double GeneralNormalMeusureDiameter { get; set; }

                /// <summary>
                /// Свойство итогов решения общей нормали
                /// </summary>
                public bool RusultIsCorrect { get; set; }
            }

            /// <summary>
            /// Класс решения хорды червяка
            /// </summary>
            internal class ChordSolutionObject
            {
                /// <summary>
                /// Свойство размера D
                /// </summary>
                public double DimensionD { get; set; }

                /// <summary>
                /// Свойство размера толщины зуба S
                /// </summary>
                public double ToothThickness { get; set; }

                /// <summary>
                /// Свойство итогов решения
                /// </summary>
                public bool RusultIsCorrect { get; set; }
            }

            /// <summary>
            /// Класс решения с расчетом высоты
            /// </summary>
            internal class HeightChordSolutionObject : ChordSolutionObject
            {
                /// <summary>
                /// Свойство высоты до циркуллярной хорды зуба h
                /// </summary>
                public double HeightChord { get; set; }
            }
            #endregion
        }
    }
}
