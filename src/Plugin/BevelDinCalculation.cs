/*
 * Holds DIN-style bevel gear geometry: the outer class keeps one instance of each nested parameter
 * group (pitch cone angles, basic parameters, basic rack, planar gear, pinion and wheel, tool),
 * most of which store a pinion and wheel value in a BevelDoublePair. The static methods are pure
 * functions of their arguments and read no instance state, so callers compute values and store
 * them in the properties themselves. The arguments set the order: pitch angles must be known
 * before cone distances, modules or diameters can be computed. BevelDinAdjustedParamCalc
 * re-expresses dimensions at any cone distance and builds equivalent cylindrical gear diameters,
 * and BevelDinOverlapCoefficients turns those into contact ratios. All angles go straight into
 * Math trig functions, so they are in radians.
 */
using System;

namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// Основные формулы геометрии зацепления и зубчатых колес - применяются по ДИН 3993.
    /// </summary>
    class BevelDinCalculation
    {
       
        /// <summary>
        /// Only stores the pitch angles; the static PitchAngleCalcDin on the nested type computes
        /// them.
        /// </summary>
        public PithConeAngleDin PithAngle { get; set; } = new PithConeAngleDin();

        /// <summary>
        /// Основные параметры зубчатого колеса по ДИН.
        /// </summary>
        public BasicParametersDin BasicParameters { get; set; } = new BasicParametersDin();

        /// <summary>
        /// Параметры эквивалентного косозубого цилиндрического колеса по ДИН.
        /// </summary>
        public BasicRackDin BasicRack { get; set; } = new BasicRackDin();

        /// <summary>
        /// Параметры исходного производящего плоского колеса по ДИН.
        /// </summary>
        public PlanardParametersDin PlanardParameters { get; set; } = new PlanardParametersDin();

        /// <summary>
        /// Параметры шестерни или колеса по ДИН.
        /// </summary>
        public PinionWheelParametersDin PinionWheelParameters { get; set; } = new PinionWheelParametersDin();

        /// <summary>
        /// Параметры инструмента для инстрментального зацепления по ДИН.
        /// </summary>
        public ToolParametersDin ToolParameters { get; set; } = new ToolParametersDin ();

        #region ~Углы начального конуса, таблица 1 ГОСТ 19326

        internal class PithConeAngleDin
        {
            /// <summary>
            /// Pinion angle is atan(sinΣ/(cosΣ+ratio)) and wheel angle is
            /// atan(sinΣ/(cosΣ+1/ratio)), with Σ the shaft angle in radians. Example: Σ = π/2 and
            /// ratio 2 give atan(0.5) ≈ 26.57° and atan(2) ≈ 63.43°, which sum to 90°. Math.Atan
            /// keeps each result inside (−90°, 90°), so a negative denominator gives a negative
            /// angle. A ratio of 0 makes 1/ratio infinite, and the wheel angle then comes out as 0.
            /// </summary>
            public static BevelDoublePair PitchAngleCalcDin(double shaftAngle, double ratio)
            {
                BevelDoublePair result = new BevelDoublePair();
                result.Pinion = Math.Atan(Math.Sin(shaftAngle) / (Math.Cos(shaftAngle) + ratio));
                result.Wheel = Math.Atan(Math.Sin(shaftAngle) / (Math.Cos(shaftAngle) + 1 / ratio));
                return result;
            }

            public BevelDoublePair PitchAngle { get; set; } = new BevelDoublePair();
        }
        #endregion Углы начального конуса, таблица 1 ГОСТ 19326



        #region ~Основные параметры зубчатого колеса по ДИН

        /// <summary>
        /// Scalars shared by both members (module, spiral angle, face width) sit beside per-member
        /// pairs of cone distances and angular pitch.
        /// </summary>
        internal class BasicParametersDin
        {
            public double MeanNormalModule { get; set; }
            public double OuterTransverseModule { get; set; }
            public BevelDoublePair OffsetCoef { get; set; } = new BevelDoublePair();
            public double MeanSpiraleAngle { get; set; }
            public double FaceWidth { get; set; }

            public BevelDoublePair MeanConeDistance { get; set; } = new BevelDoublePair();
            public BevelDoublePair OuterConeDistance { get; set; } = new BevelDoublePair();
            public BevelDoublePair InnerConeDistance { get; set; } = new BevelDoublePair();
            public BevelDoublePair AngularPitch { get; set; } = new BevelDoublePair();

            /// <summary>
            /// 2π divided by the tooth count, e.g. 20 teeth give 0.314 rad (18°). Multiplying by
            /// 1.0 changes nothing because the argument is already a double.
            /// </summary>
            public static double AngularPitchCalcDin(double coneTeethNumber)
            {
                //угловой шаг
                return 2 * Math.PI / (coneTeethNumber * 1.0);
            }

            /// <summary>
            /// Re = z·m/(2·sinδ). Example: z = 20, m = 5, δ = 30° gives 100/(2·0.5) = 100. The
            /// result grows without bound as δ approaches 0.
            /// </summary>
            public static double OuterConeDistanceCalcDin(double coneTeethNumber, double outerTransverseModule, double pithAngle)
            {
                //наружное конусное расстояние
                return coneTeethNumber * outerTransverseModule / (2 * Math.Sin(pithAngle));
            }
            /// <summary>
            /// Exact inverse of OuterConeDistanceCalcDin: 100·2·0.5/20 gives back the module 5.
            /// </summary>
            public static double OuterTransverseModuleByOuterConeDistance(double coneTeethNumber, double outerConeDistance, double pithAngle)
            {
                //наружный торцовый модуль
                return outerConeDistance * 2 * Math.Sin(pithAngle) / coneTeethNumber;
            }

            /// <summary>
            /// Rm = z·mn/(2·sinδ·cosβm). Example: z = 20, mn = 4, δ = 30°, βm = 35° (cos ≈ 0.819)
            /// gives 80/0.819 ≈ 97.7.
            /// </summary>
            public static double MeanConeDistanceCalcDin(double coneTeethNumber, double meanNormalModule, double pithAngle, double meanSpiraleAngle)
            {
                //cреднее конусное расстояние
                return coneTeethNumber * meanNormalModule /
                    (2 * Math.Sin(pithAngle) * Math.Cos(meanSpiraleAngle));
            }

            /// <summary>
            /// Inverse of MeanConeDistanceCalcDin: 97.7·2·0.5·0.819/20 ≈ 4.0.
            /// </summary>
            public static double MeanNormalModuleByMeanConeDistance(double coneTeethNumber, double meanConeDistance, double pithAngle, double meanSpiraleAngle)
            {
                //cредний нормальный модуль
                return meanConeDistance * 2 * Math.Sin(pithAngle) *
                    Math.Cos(meanSpiraleAngle) / coneTeethNumber;
            }

        }
        #endregion ~#region ~Основные параметры зубчатого колеса по ДИН



        #region ~Параметры эквивалентного косозубого цилиндрического колеса по ДИН

        internal class BasicRackDin
        {
            public double NormalPressureAngleRad { get; set; }
            public double HapCoefficient { get; set; }
            public double HfpCoefficient { get; set; }
            public BevelDoublePair ThicknessCorrectionCoef { get; set; } = new BevelDoublePair();
        }
        #endregion Параметры эквивалентного косозубого цилиндрического колеса п



        #region ~Параметры исходного производящего плоского колеса по ДИН

        internal class PlanardParametersDin
        {
            public double GeneralConePlanardTeethNumber { get; set; }
            public BevelDoublePair ConePlanardTeethNumber { get; set; } = new BevelDoublePair();
            public BevelDoublePair MeanAddendum { get; set; } = new BevelDoublePair();
            public BevelDoublePair MeanDedendum { get; set; } = new BevelDoublePair();

            /// <summary>
            /// This is the teeth number divided by the sine of the pitch angle. For example, 20
            /// teeth at 30° give 40. The result goes to infinity as the pitch angle approaches 0°.
            /// </summary>
            public static double ConePlanardTeethNumberCalcDin(double coneTeethNumber, double pithAngle)
            {
                // Число зубьев исходного производящего плоского колеса
                return coneTeethNumber / Math.Sin(pithAngle);
            }

        }
        #endregion Параметры исходного производящего плоского колеса по ДИН

        /// <summary>
        /// Each property holds separate pinion and wheel values. The two static helpers turn an
        /// outer pitch diameter into tip and root diameters.
        /// </summary>
        internal class PinionWheelParametersDin
        {
            public BevelDoublePair MeanNormalThickness { get; set; } = new BevelDoublePair();
            public BevelDoublePair MeanTransverseThickness { get; set; } = new BevelDoublePair();
            public BevelDoublePair AddendumAngle { get; set; } = new BevelDoublePair();
            public BevelDoublePair DedendumAngle { get; set; } = new BevelDoublePair();
            public BevelDoublePair InnerAddendum { get; set; } = new BevelDoublePair();
            public BevelDoublePair InnerDedendum { get; set; } = new BevelDoublePair();
            public BevelDoublePair OuterAddendum { get; set; } = new BevelDoublePair();
            public BevelDoublePair OuterDedendum { get; set; } = new BevelDoublePair();
            public BevelDoublePair OuterWholeDepth { get; set; } = new BevelDoublePair();
            public BevelDoublePair FaceAngle { get; set; } = new BevelDoublePair();
            public BevelDoublePair RootAngle { get; set; } = new BevelDoublePair();

            public BevelDoublePair InnerPitchDiameter { get; set; } = new BevelDoublePair();
            public BevelDoublePair MeanPitchDiameter { get; set; } = new BevelDoublePair();
            public BevelDoublePair OuterPitchDiameter { get; set; } = new BevelDoublePair();
            public BevelDoublePair InsideDiameterOfAddendumDai { get; set; } = new BevelDoublePair();
            public BevelDoublePair InsideDiameterOfDedendumDfi { get; set; } = new BevelDoublePair();
            public BevelDoublePair OutsideDiameterOfAddendumDae { get; set; } = new BevelDoublePair();
            public BevelDoublePair OutsideDiameterOfDedendumDfe { get; set; } = new BevelDoublePair();

            /// <summary>
            /// dae = de + 2·hae·cosδ. Example: de = 100, hae = 5, δ = 30° gives 100 + 10·0.866 ≈
            /// 108.66. The argument order is angle, addendum, then diameter.
            /// </summary>
            public static double OutsideDiameterOfAddendumDaeCalcDin(double pitchAngle, double outerAddendum, double pitchOuterDiamter)
            {
                // Наружный диаметр по вершинам зубьев колеса
                return pitchOuterDiamter + 2 * outerAddendum * Math.Cos(pitchAngle);
            }

            /// <summary>
            /// dfe = de − 2·hfe·cosδ. Example: de = 100, hfe = 6, δ = 30° gives 100 − 12·0.866 ≈
            /// 89.61.
            /// </summary>
            public static double OutsideDiameterOfDedendumDfeCalcDin(double pitchAngle, double outerDedendum, double pitchOuterDiamter)
            {
                // Наружный диаметр впадин
                return pitchOuterDiamter - 2 * outerDedendum * Math.Cos(pitchAngle);
            }

        }


        #region ~ Параметры инструмента для инстрментального зацепления

        internal class ToolParametersDin
        {
            public double CutterHeadDiameter { get; set; }
        }

        #endregion Параметры инструмента для инстрментального зацепления

        #region ~Пересчитанные параметры

        /// <summary>
        /// Пересчёт параметров зубчатых колес под реальные условия нарезки, таблица 18 ГОСТ 19624,
        /// а также параметры эквивалентного цилиндрического колеса для построения 
        /// графика коэфициентов перекрытия.
        /// </summary>
        internal class BevelDinAdjustedParamCalc
        {
            /// <summary>
            /// Pitch diameter at any cone distance R is 2·sinδ·R, so R = Re gives the outer pitch
            /// diameter: 2·0.5·100 = 100 at δ = 30°. The other diameter and module helpers in this
            /// class build on this.
            /// </summary>
            public static double AdjustedDiameter(double pithAngle, double currentConeDistance)
            {
                return 2 * Math.Sin(pithAngle) * currentConeDistance;
            }

            /// <summary>
            /// Diameter divided by tooth count. With R = 97.7, δ = 30° and z = 20 the result is
            /// 4.885.
            /// </summary>
            public static double AdjustedTransverseModule(double coneTeethNumberWheel,
                double pithAngleWheel, double currentConeDistanceWheel)
            {
                return AdjustedDiameter(pithAngleWheel, currentConeDistanceWheel) /
                    coneTeethNumberWheel;
            }

            /// <summary>
            /// Transverse module times cos β. The 4.885 above with β = 35° gives about 4.0, which
            /// recovers the mean normal module used in MeanConeDistanceCalcDin.
            /// </summary>
            public static double AdjustedNormalModule(double coneTeethNumberWheel,
                double pithAngleWheel, double currentSpiraleAngle, double currentConeDistanceWheel)
            {
                return AdjustedTransverseModule(coneTeethNumberWheel, 
                    pithAngleWheel, currentConeDistanceWheel) * Math.Cos(currentSpiraleAngle);
            }

            /// <summary>
            /// π times the transverse module, e.g. 4.885·π ≈ 15.35.
            /// </summary>
            public static double AdjustedTransversePitch(double coneTeethNumberWheel,
                double pithAngleWheel, double currentConeDistanceWheel)
            {
                return AdjustedTransverseModule(coneTeethNumberWheel,
                    pithAngleWheel, currentConeDistanceWheel) * Math.PI;
            }

            /// <summary>
            /// π times the normal module, so normal pitch equals transverse pitch times cos β.
            /// </summary>
            public static double AdjustedNormalPitch(double coneTeethNumberWheel, 
                double pithAngleWheel, double currentSpiraleAngle, double currentConeDistanceWheel)
            {
                return AdjustedNormalModule(coneTeethNumberWheel, pithAngleWheel, 
                    currentSpiraleAngle, currentConeDistanceWheel) * Math.PI;
            }

            /// <summary>
            /// 2R/zp. Since ConePlanardTeethNumberCalcDin gives zp = z/sinδ, this equals
            /// AdjustedTransverseModule. Example: z = 20 and δ = 30° give zp = 40, and R = 100
            /// gives 5 both ways.
            /// </summary>
            public static double AdjustedTransversePlanardModule(double conePlanardTeethNumberWheel,
                double currentConeDistanceWheel)
            {
                return 2 * currentConeDistanceWheel / conePlanardTeethNumberWheel;
            }
            /// <summary>
            /// Planar transverse module times the cosine of the spiral angle at this cone distance.
            /// </summary>
            public static double AdjustedNormalPlanardModule(double conePlanardTeethNumberWheel,
                double currentSpiraleAngle, double currentConeDistanceWheel)
            {
                return AdjustedTransversePlanardModule(conePlanardTeethNumberWheel, currentConeDistanceWheel) * Math.Cos(currentSpiraleAngle);
            }

            /// <summary>
            /// This is half a normal pitch on the planar gear, plus a m·(2·x·tanα + k) correction.
            /// When isByDeviationCalc is true, the deviation is rescaled from the mean cone to the
            /// current one and then added. deviationPrarm is read only in that case, so it may be
            /// null otherwise.
            /// </summary>
            public static double AdjustedToothNormalThickness(double normalPressureAngleRad, double offsetCoef, double thicknessCorrectionCoef,
                double conePlanardTeethNumberWheel, double currentSpiraleAngle, double currentConeDistanceWheel, bool isByDeviationCalc,
                BevelThicknessCalculationByDeviationParamDin deviationPrarm)
            {
                // The planar normal module scales both the half-pitch term and the offset and
                // correction term below.
                double AdjustedNormalPlanardModuleValue = AdjustedNormalPlanardModule(conePlanardTeethNumberWheel,
                    currentSpiraleAngle, currentConeDistanceWheel);
                // Stays 0 unless isByDeviationCalc is set, so the result is then the plain
                // standard thickness.
                double deviationValue = 0;

                if (isByDeviationCalc)
                {
                    // Scales the deviation by (R·cosβ)/(Rm·cosβm). At R = Rm and β = βm it is
                    // added unchanged.
                    deviationValue = BevelIsoAccuracyThicknessCalc.
                        ByCurrentConeAndAngleRecalculationNormalParam(
                        deviationPrarm.MeanConeDistance,
                        deviationPrarm.MeanSpiraleAngle, currentConeDistanceWheel,
                        currentSpiraleAngle, deviationPrarm.Deviation);
                }

                // Example: module 4, x = 0.3, α = 20° (tan ≈ 0.364), k = 0 and no deviation give
                // 4·π/2 ≈ 6.283 plus 4·0.218 ≈ 0.873, so about 7.156.
                return AdjustedNormalPlanardModuleValue * Math.PI / 2 +
                    AdjustedNormalPlanardModuleValue * (2 * offsetCoef * Math.Tan(normalPressureAngleRad) + thicknessCorrectionCoef) + deviationValue;
            }

            /// <summary>
            /// Normal thickness divided by cos β, e.g. 7.156/0.819 ≈ 8.74. It inherits the null
            /// allowance on deviationPrarm.
            /// </summary>
            public static double AdjustedToothTransverseThickness(double normalPressureAngleRad, double offsetCoef, double thicknessCorrectionCoef,
                double conePlanardTeethNumberWheel, double currentSpiraleAngle, double currentConeDistanceWheel,
                bool isByDeviationCalc, BevelThicknessCalculationByDeviationParamDin deviationPrarm)
            {
                return AdjustedToothNormalThickness(normalPressureAngleRad, offsetCoef,
                    thicknessCorrectionCoef, conePlanardTeethNumberWheel, currentSpiraleAngle, currentConeDistanceWheel,
                    isByDeviationCalc, deviationPrarm) / Math.Cos(currentSpiraleAngle);
            }

            /// <summary>
            /// Space width is transverse pitch minus transverse tooth thickness. The pitch comes
            /// from the real tooth count and the thickness from the planar count; they agree when
            /// zp = z/sinδ. With the numbers above: 15.35 − 8.74 ≈ 6.61.
            /// </summary>
            public static double AdjustedSpaceTransverseThickness(double normalPressureAngleRad,
                double coneTeethNumberWheel, double pithAngleWheel, double offsetCoef, double thicknessCorrectionCoef,
                double conePlanardTeethNumberWheel, double currentSpiraleAngle, double currentConeDistanceWheel, bool isByDeviationCalc,
                BevelThicknessCalculationByDeviationParamDin deviationPrarm)
            {
                return AdjustedTransversePitch(coneTeethNumberWheel, pithAngleWheel, currentConeDistanceWheel) -
                    AdjustedToothTransverseThickness(normalPressureAngleRad, offsetCoef,
                    thicknessCorrectionCoef, conePlanardTeethNumberWheel, currentSpiraleAngle, currentConeDistanceWheel, isByDeviationCalc, deviationPrarm);
            }

            /// <summary>
            /// Addendum changes linearly along the cone: ham + (R − Rm)·tanθa. Example: ham = 4, θa
            /// = 2° (tan ≈ 0.0349), R − Rm = 15 gives ≈ 4.52. For R &lt; Rm it shrinks.
            /// </summary>
            public static double AdjustedAddendum(double meanAddendum, double addendumAngle, 
                double meanConeDistance, double currentConeDistance)
            {
                return meanAddendum + (currentConeDistance - meanConeDistance) * Math.Tan(addendumAngle);
            }

            /// <summary>
            /// Same linear law as AdjustedAddendum, using the dedendum angle.
            /// </summary>
            public static double AdjustedDedendum(double meanDedendum, double dedendumAngle,
                double meanConeDistance, double currentConeDistance)
            {
                return meanDedendum + (currentConeDistance - meanConeDistance) * Math.Tan(dedendumAngle);
            }

            /// <summary>
            /// Pitch diameter at R plus twice the adjusted addendum projected by cos δ, the same
            /// form as OutsideDiameterOfAddendumDaeCalcDin.
            /// </summary>
            public static double AdjustedDiameterOfAddendum(double pitchAngle, double meanAddendum, double addendumAngle,
                double meanConeDistance, double currentConeDistance)
            {
                return AdjustedDiameter(pitchAngle, currentConeDistance) +
                    2 * AdjustedAddendum(meanAddendum, addendumAngle, meanConeDistance, currentConeDistance) * Math.Cos(pitchAngle);
            }

            /// <summary>
            /// Pitch diameter at R minus twice the adjusted dedendum projected by cos δ.
            /// </summary>
            public static double AdjustedDiameterOfDedendum(double pitchAngle, double meanDedendum, double dedendumAngle,
                double meanConeDistance, double currentConeDistance)
            {
                return AdjustedDiameter(pitchAngle, currentConeDistance) -
                    2 * AdjustedDedendum(meanDedendum, dedendumAngle, meanConeDistance, currentConeDistance) *
                    Math.Cos(pitchAngle);
            }

            /// <summary>
            /// d/cosδ. Example: d = 100, δ = 30° gives ≈ 115.47. It grows without bound as δ nears
            /// 90°.
            /// </summary>
            public static double AdjustedEquivalentPitchDiameter(double pitchAngle, double currentConeDistance)
            {
                return AdjustedDiameter(pitchAngle, currentConeDistance) / Math.Cos(pitchAngle);
            }

            /// <summary>
            /// αt = atan(tanαn/cosβ). Example: αn = 20°, β = 35° gives atan(0.364/0.819) ≈ 23.96°.
            /// </summary>
            public static double AdjustedTransversePressureAngle(double normalPressureAngleRad,
                double currentSpiraleAngle)
            {
                return Math.Atan(Math.Tan(normalPressureAngleRad) / Math.Cos(currentSpiraleAngle));
            }

            /// <summary>
            /// Equivalent pitch diameter times cos αt.
            /// </summary>
            public static double AdjustedEquivalentBasicDiameter(double normalPressureAngleRad,
                double pitchAngle, double currentSpiraleAngle, double currentConeDistance)
            {
                return AdjustedEquivalentPitchDiameter(pitchAngle, currentConeDistance) *
                    Math.Cos(AdjustedTransversePressureAngle(normalPressureAngleRad, currentSpiraleAngle));
            }

            /// <summary>
            /// Unlike AdjustedDiameterOfAddendum, the full addendum is added here without the cos δ
            /// factor.
            /// </summary>
            public static double AdjustedEquivTipDiameter(double pitchAngle, double meanAddendum,
                double addendumAngle, double meanConeDistance, double currentConeDistance)
            {
                return AdjustedEquivalentPitchDiameter(pitchAngle, currentConeDistance) +
                    2 * AdjustedAddendum(meanAddendum, addendumAngle, meanConeDistance, currentConeDistance);
            }

            /// <summary>
            /// Equivalent pitch diameter minus twice the adjusted dedendum, also without cos δ.
            /// </summary>
            public static double AdjustedEquivBottomDiameter(double pitchAngle, double meanDedendum,
                double dedendumAngle, double meanConeDistance, double currentConeDistance)
            {
                return AdjustedEquivalentPitchDiameter(pitchAngle, currentConeDistance) -
                    2 * AdjustedDedendum(meanDedendum, dedendumAngle, meanConeDistance, currentConeDistance);
            }

            /// <summary>
            /// The pair briefly holds the two equivalent pitch diameters, and half their sum is the
            /// centre distance. Example: Rm = 100, δ = 26.57° and 63.43° give 89.44/0.894 = 100 and
            /// 178.89/0.447 = 400, so (100 + 400)/2 = 250.
            /// </summary>
            public static double AdjustedEquivCenetrDistance(BevelDoublePair pitchAngle, BevelDoublePair currentConeDistance)
            {
                // Межосевое расстояние эквивалентного цилиндрического колеса            
                BevelDoublePair equivCenetrDistance = new BevelDoublePair();
                equivCenetrDistance.Pinion = AdjustedEquivalentPitchDiameter(pitchAngle.Pinion, currentConeDistance.Pinion);
                equivCenetrDistance.Wheel = AdjustedEquivalentPitchDiameter(pitchAngle.Wheel, currentConeDistance.Wheel);
                return (equivCenetrDistance.Pinion + equivCenetrDistance.Wheel) / 2;
            }
        }
        #endregion



        #region ~Расчёт коэффициетов перекрытия

        internal class BevelDinOverlapCoefficients
        {
            /// <summary>
            /// Contact length divided by mn·π/cosβm·cosαt, the transverse base pitch, which gives
            /// the transverse contact ratio. The base and tip diameters passed in should belong to
            /// the same cone distance as meanConeDistance.
            /// </summary>
            public static double TransverseOverlapCoefficientCalcDin(double meanSpiraleAngle,
                double meanNormalModule, double equivMeanTransversePressureAngle,
                BevelDoublePair pitchAngle, BevelDoublePair meanConeDistance, 
                BevelDoublePair equivMeanBaseDiameter, BevelDoublePair equivMeanTipDiameter)
            {
                // расчёт коэффициентов перекрытия ДИН

                // коэффициент торцового перекрытия
                double result =
                    GearingLineLength(equivMeanTransversePressureAngle, pitchAngle, meanConeDistance,
                    equivMeanBaseDiameter, equivMeanTipDiameter) * Math.Cos(meanSpiraleAngle) /
                    (meanNormalModule * Math.PI * Math.Cos(equivMeanTransversePressureAngle));
                return result;
            }

            /// <summary>
            /// Half of √(da² − db²) for each member, minus a·sinαt, with a from
            /// AdjustedEquivCenetrDistance. The inputs are diameters, which is why the sum is
            /// halved. A tip diameter smaller than the base diameter makes Math.Sqrt return NaN.
            /// </summary>
            public static double GearingLineLength(double equivMeanTransversePressureAngle,
                BevelDoublePair pitchAngle, BevelDoublePair meanConeDistance,
                BevelDoublePair equivMeanBaseDiameter,  BevelDoublePair equivMeanTipDiameter)
            {
                double equivCenetrDistance =
                    BevelDinAdjustedParamCalc.AdjustedEquivCenetrDistance(pitchAngle, meanConeDistance);
                // Длина активной части линии зацепления
                double result =
                    0.5 * (Math.Sqrt(Math.Pow(equivMeanTipDiameter.Pinion, 2) - Math.Pow(equivMeanBaseDiameter.Pinion, 2)) +
                    Math.Sqrt(Math.Pow(equivMeanTipDiameter.Wheel, 2) - Math.Pow(equivMeanBaseDiameter.Wheel, 2))) -
                    equivCenetrDistance * Math.Sin(equivMeanTransversePressureAngle);

                return result;
            }

            /// <summary>
            /// b·sinβm/(π·mn). Example: b = 30, βm = 35° (sin ≈ 0.574), mn = 4 gives 17.21/12.57 ≈
            /// 1.37.
            /// </summary>
            public static double RatioOverlapCoefficientCalcDin(double faceWidth, double meanNormalModule, double meanSpiraleAngle)
            {
                // коэффициент осевого перекрытия
                double result = 
                    faceWidth * Math.Sin(meanSpiraleAngle) / (meanNormalModule * Math.PI);
                return result;
            }


            /// <summary>
            /// Total contact ratio as the plain sum of the transverse and face ratios.
            /// </summary>
            public static double TotalOverlapCoefficientCalcGost(double transverseOverlapCoefficient, double ratioOverlapCoefficient)
            {
                return transverseOverlapCoefficient +
                    ratioOverlapCoefficient;
            }



        }
        #endregion Расчёт коэффициетов перекрытия
    }
}
