/*
 * Holds two things: a nested set of result containers for the ISO operational check of a bevel
 * pair, and a calculator for tooth measuring dimensions. The containers keep coefficients and
 * stress results per flank (drive and coast) and per member (pinion and wheel).
 * BevelStandardParameters.CalculateParam reads geometry from BevelGearData and the
 * measuring-section offset from the pair's input. It fills constant chords, pitch chords and their
 * heights at the mean and outer sections, then the same quantities at the measuring section. The
 * measuring-section steps depend on each other in order, and the static helpers are plain formulas
 * on doubles whose angles must be in radians, since they go straight into Math.Cos, Math.Sin and
 * Math.Tan.
 */
using System;


namespace TFlex.Gears.Plugin
{
    internal partial class BevelStandardOperationalСharacteristicsIso
    {
        internal partial class OutputParameters
        {
            internal partial class Coefficients
            {
                internal partial class BendingStress
                {
                    /// <summary>
                    /// Bending-stress factors for one flank: pair-typed members carry separate
                    /// pinion and wheel values, while plain doubles carry a single value for that
                    /// flank.
                    /// </summary>
                    internal class BySideParameters
                    {
                        public double KFAlfaDynamicFactor { get; set; }
                        public BevelDoublePair YFAFactor { get; set; } = new BevelDoublePair();
                        public double YEpsilonFactor { get; set; }
                        public BevelDoublePair YSaFactor { get; set; } = new BevelDoublePair();
                        public double YBSFactor { get; set; }
                        public BevelDoublePair YDeltaRelTFactor { get; set; } = new BevelDoublePair();
                        public double YLSFactor { get; set; }
                    }
                    /// <summary>
                    /// These pair-typed limits and factors are stored once per pinion/wheel, not
                    /// per flank, unlike the members of BySideParameters above.
                    /// </summary>
                    public BevelDoublePair SigmaFlim { get; set; } = new BevelDoublePair();
                    public BevelDoublePair BendingHardness { get; set; } = new BevelDoublePair();
                    public BevelDoublePair YSTFactor { get; set; } = new BevelDoublePair();
                    public BevelDoublePair YRRelTFactor { get; set; } = new BevelDoublePair();
                    public BevelDoublePair YXFactor { get; set; } = new BevelDoublePair();
                    public BevelDoublePair YNTFactor { get; set; } = new BevelDoublePair();
                    /// <summary>
                    /// The initializers give drive and coast their own BySideParameters instances,
                    /// so values written for one flank do not appear in the other unless a property
                    /// is later reassigned to a shared object.
                    /// </summary>
                    public BendingStress.BySideParameters DriveSide { get; set; } = new BevelStandardOperationalСharacteristicsIso.OutputParameters.Coefficients.BendingStress.BySideParameters();
                    public BendingStress.BySideParameters CoastSide { get; set; } = new BevelStandardOperationalСharacteristicsIso.OutputParameters.Coefficients.BendingStress.BySideParameters();
                }
            }
            /// <summary>
            /// Result containers: for each flank, a contact tab and a bending tab, each holding
            /// stress, safety factor and resource for pinion and wheel as StandardizedParameter
            /// objects.
            /// </summary>
            internal class StressResult
            {
                internal class BySideParameters
                {
                    internal class ContactStress
                    {
                        public StandardizedParameter SigmaHContactStressPinion { get; set; } = new StandardizedParameter();
                        public StandardizedParameter SigmaHContactStressWheel { get; set; } = new StandardizedParameter();
                        public StandardizedParameter SHSafetyFactorContactStressPinion { get; set; } = new StandardizedParameter();
                        public StandardizedParameter SHSafetyFactorContactStressWheel { get; set; } = new StandardizedParameter();
                        public StandardizedParameter ResourcePinion { get; set; } = new StandardizedParameter();
                        public StandardizedParameter ResourceWheel { get; set; } = new StandardizedParameter();
                    }
                    internal class BendingStress
                    {
                        public StandardizedParameter SigmaFBendingStressPinion { get; set; } = new StandardizedParameter();
                        public StandardizedParameter SigmaFBendingStressWheel { get; set; } = new StandardizedParameter();
                        public StandardizedParameter SFSafetyFactorBendingStressPinion { get; set; } = new StandardizedParameter();
                        public StandardizedParameter SFSafetyFactorBendingStressWheel { get; set; } = new StandardizedParameter();
                        public StandardizedParameter ResourcePinion { get; set; } = new StandardizedParameter();
                        public StandardizedParameter ResourceWheel { get; set; } = new StandardizedParameter();
                    }
                    /// <summary>
                    /// Both tabs are created with the side object, so a freshly constructed side
                    /// never has null tabs.
                    /// </summary>
                    public BySideParameters.ContactStress ContactStressTab { get; set; } = new BevelStandardOperationalСharacteristicsIso.OutputParameters.StressResult.BySideParameters.ContactStress();
                    public BySideParameters.BendingStress BendingStressTab { get; set; } = new BevelStandardOperationalСharacteristicsIso.OutputParameters.StressResult.BySideParameters.BendingStress();
                }
                /// <summary>
                /// Drive and coast results are separate instances, created with each StressResult.
                /// </summary>
                public StressResult.BySideParameters DriveSide { get; set; } = new BevelStandardOperationalСharacteristicsIso.OutputParameters.StressResult.BySideParameters();
                public StressResult.BySideParameters CoastSide { get; set; } = new BevelStandardOperationalСharacteristicsIso.OutputParameters.StressResult.BySideParameters();
            }
        }
    }



    /// <summary>
    /// Calculator and holder for measuring dimensions; every pair property is created on
    /// construction, and CalculateParam builds and returns a new instance instead of filling an
    /// existing one.
    /// </summary>
    internal class BevelStandardParameters
    {
        //вычисление всех расчетных базовых геометрических параметров
        public static BevelStandardParameters CalculateParam(BevelGearPair bevelGear, BevelGearData calcData)
        {
            // A new result object for each call; the static method keeps no state between calls.
            BevelStandardParameters s = new BevelStandardParameters();
            // Read only for the measuring-section offset; every other input comes from calcData.
            Bevel.GearingInput parameters = bevelGear.Parameters;

            //расчет хорды для среднего сложения
            s.MeanConstantChord.Pinion = BevelStandardParameters.MeanConstantChordCalc(calcData.BevelStandardGeometricalParameters.Angles.MeanNormalPressureAngle, calcData.BevelStandardGeometricalParameters.Thickness.MeanNormalCircularToothThickness.Pinion);
            s.MeanConstantChord.Wheel = BevelStandardParameters.MeanConstantChordCalc(calcData.BevelStandardGeometricalParameters.Angles.MeanNormalPressureAngle, calcData.BevelStandardGeometricalParameters.Thickness.MeanNormalCircularToothThickness.Wheel);

            // The height to the constant chord uses the same pressure angle and thickness as the
            // chord on the lines above, so the chord and its height describe the same measurement.
            s.HeightToMeanConstantChord.Pinion = BevelStandardParameters.HeightToMeanConstantChordCalc(calcData.BevelStandardGeometricalParameters.Angles.MeanNormalPressureAngle, calcData.BevelStandardGeometricalParameters.Depth.MeanAddendum.Pinion, calcData.BevelStandardGeometricalParameters.Thickness.MeanNormalCircularToothThickness.Pinion);
            s.HeightToMeanConstantChord.Wheel = BevelStandardParameters.HeightToMeanConstantChordCalc(calcData.BevelStandardGeometricalParameters.Angles.MeanNormalPressureAngle, calcData.BevelStandardGeometricalParameters.Depth.MeanAddendum.Wheel, calcData.BevelStandardGeometricalParameters.Thickness.MeanNormalCircularToothThickness.Wheel);

            s.OuterConstantChord.Pinion = BevelStandardParameters.OuterConstantChordCalc(calcData.BevelStandardGeometricalParameters.Angles.MeanNormalPressureAngle, calcData.BevelStandardGeometricalParameters.Thickness.OuterTransverseCircularThickness.Pinion);
            s.OuterConstantChord.Wheel = BevelStandardParameters.OuterConstantChordCalc(calcData.BevelStandardGeometricalParameters.Angles.MeanNormalPressureAngle, calcData.BevelStandardGeometricalParameters.Thickness.OuterTransverseCircularThickness.Wheel);

            s.HeightToOuterConstantChord.Pinion = BevelStandardParameters.HeightToOuterConstantChordCalc(calcData.BevelStandardGeometricalParameters.Angles.MeanNormalPressureAngle, calcData.BevelStandardGeometricalParameters.Depth.OuterAddendum.Pinion, calcData.BevelStandardGeometricalParameters.Thickness.OuterTransverseCircularThickness.Pinion);
            s.HeightToOuterConstantChord.Wheel = BevelStandardParameters.HeightToOuterConstantChordCalc(calcData.BevelStandardGeometricalParameters.Angles.MeanNormalPressureAngle, calcData.BevelStandardGeometricalParameters.Depth.OuterAddendum.Wheel, calcData.BevelStandardGeometricalParameters.Thickness.OuterTransverseCircularThickness.Wheel);


            //расчитываем хорды для измерения среднего шага и высоты от вершины до хорды
            s.MeanPitchChord.Pinion = BevelStandardParameters.MeanPitchChordCalc(calcData.BevelStandardGeometricalParameters.TeethNumber.Pinion, calcData.BevelStandardGeometricalParameters.Angles.PitchAngle.Pinion, calcData.BevelStandardGeometricalParameters.Module.MeanNormalModule, calcData.BevelStandardGeometricalParameters.Angles.MeanSpiralAngle.Pinion, calcData.BevelStandardGeometricalParameters.Thickness.MeanNormalCircularToothThickness.Pinion);
            s.MeanPitchChord.Wheel = BevelStandardParameters.MeanPitchChordCalc(calcData.BevelStandardGeometricalParameters.TeethNumber.Wheel, calcData.BevelStandardGeometricalParameters.Angles.PitchAngle.Wheel, calcData.BevelStandardGeometricalParameters.Module.MeanNormalModule, calcData.BevelStandardGeometricalParameters.Angles.MeanSpiralAngle.Wheel, calcData.BevelStandardGeometricalParameters.Thickness.MeanNormalCircularToothThickness.Wheel);

            // The height helpers recompute the half angle from the same inputs as the chord
            // helpers, so chord and height stay consistent without passing an intermediate value
            // between them.
            s.HeightToMeanPitchChord.Pinion = BevelStandardParameters.HeightToMeanPitchChordCalc(calcData.BevelStandardGeometricalParameters.Depth.MeanAddendum.Pinion, calcData.BevelStandardGeometricalParameters.TeethNumber.Pinion, calcData.BevelStandardGeometricalParameters.Angles.PitchAngle.Pinion, calcData.BevelStandardGeometricalParameters.Module.MeanNormalModule, calcData.BevelStandardGeometricalParameters.Angles.MeanSpiralAngle.Pinion, calcData.BevelStandardGeometricalParameters.Thickness.MeanNormalCircularToothThickness.Pinion);
            s.HeightToMeanPitchChord.Wheel = BevelStandardParameters.HeightToMeanPitchChordCalc(calcData.BevelStandardGeometricalParameters.Depth.MeanAddendum.Wheel, calcData.BevelStandardGeometricalParameters.TeethNumber.Wheel, calcData.BevelStandardGeometricalParameters.Angles.PitchAngle.Wheel, calcData.BevelStandardGeometricalParameters.Module.MeanNormalModule, calcData.BevelStandardGeometricalParameters.Angles.MeanSpiralAngle.Wheel, calcData.BevelStandardGeometricalParameters.Thickness.MeanNormalCircularToothThickness.Wheel);

            // The outer pitch chord works from the outer pitch diameter and the outer transverse
            // thickness rather than from module and teeth number as the mean chord does.
            s.OuterPitchChord.Pinion = BevelStandardParameters.OuterPitchChordCalc(calcData.BevelStandardGeometricalParameters.Angles.PitchAngle.Pinion, calcData.BevelStandardGeometricalParameters.Diameters.OuterPitchDiameter.Pinion, calcData.BevelStandardGeometricalParameters.Thickness.OuterTransverseCircularThickness.Pinion);
            s.OuterPitchChord.Wheel = BevelStandardParameters.OuterPitchChordCalc(calcData.BevelStandardGeometricalParameters.Angles.PitchAngle.Wheel, calcData.BevelStandardGeometricalParameters.Diameters.OuterPitchDiameter.Wheel, calcData.BevelStandardGeometricalParameters.Thickness.OuterTransverseCircularThickness.Wheel);

            s.HeightToOuterPitchChord.Pinion = BevelStandardParameters.HeightToOuterPitchChordCalc(calcData.BevelStandardGeometricalParameters.Depth.OuterAddendum.Pinion, calcData.BevelStandardGeometricalParameters.Angles.PitchAngle.Pinion, calcData.BevelStandardGeometricalParameters.Diameters.OuterPitchDiameter.Pinion, calcData.BevelStandardGeometricalParameters.Thickness.OuterTransverseCircularThickness.Pinion);
            s.HeightToOuterPitchChord.Wheel = BevelStandardParameters.HeightToOuterPitchChordCalc(calcData.BevelStandardGeometricalParameters.Depth.OuterAddendum.Wheel, calcData.BevelStandardGeometricalParameters.Angles.PitchAngle.Wheel, calcData.BevelStandardGeometricalParameters.Diameters.OuterPitchDiameter.Wheel, calcData.BevelStandardGeometricalParameters.Thickness.OuterTransverseCircularThickness.Wheel);

            //геометрические параметры в измерительном сечении

            //расстояние до измерительного сечения
            s.DistanceToMeasureSection.Pinion = parameters.GeometryAnalysis.MeasureSectionDistance.Pinion;
            // The wheel offset is read from the input's Gear member, because that type names the
            // second member Gear while BevelDoublePair names it Wheel.
            s.DistanceToMeasureSection.Wheel = parameters.GeometryAnalysis.MeasureSectionDistance.Gear;

            // Must run after the offset is set, since the cone distance at the section is the
            // outer cone distance minus that offset.
            s.ConeDistanceToMeasureSection.Pinion = BevelStandardParameters.ConeDistanceToMeasureSectionCalc(calcData.BevelStandardGeometricalParameters.ConeDistance.OuterPitchConeDistance.Pinion, s.DistanceToMeasureSection.Pinion);
            s.ConeDistanceToMeasureSection.Wheel = BevelStandardParameters.ConeDistanceToMeasureSectionCalc(calcData.BevelStandardGeometricalParameters.ConeDistance.OuterPitchConeDistance.Wheel, s.DistanceToMeasureSection.Wheel);

            //расчеты на основе положения измерительного сечения
            s.SpiraleAngleInMeasureSection = SpiraleAngleInMeasureSectionClac(calcData, s.ConeDistanceToMeasureSection);
            // Must run after the spiral angle line above; the thickness at the section takes both
            // the angle and the cone distance there.
            s.TransverseThicknessInMeasureSection = TransverseThicknessInMeasureSectionClac(calcData, s.SpiraleAngleInMeasureSection, s.ConeDistanceToMeasureSection);

            // Runs last in this group, because it needs the thickness, spiral angle and cone
            // distance at the section that the previous steps produced.
            s.PitchChordThicknessInMeasureSection.Pinion = BevelStandardParameters.PitchChordThicknessInMeasureSectionCalc(calcData.BevelStandardGeometricalParameters.Angles.PitchAngle.Pinion, calcData.BevelStandardGeometricalParameters.ConeDistance.OuterPitchConeDistance.Pinion, calcData.BevelStandardGeometricalParameters.Diameters.OuterPitchDiameter.Pinion, s.TransverseThicknessInMeasureSection.Pinion, s.SpiraleAngleInMeasureSection.Pinion, s.ConeDistanceToMeasureSection.Pinion);
            s.PitchChordThicknessInMeasureSection.Wheel = BevelStandardParameters.PitchChordThicknessInMeasureSectionCalc(calcData.BevelStandardGeometricalParameters.Angles.PitchAngle.Wheel, calcData.BevelStandardGeometricalParameters.ConeDistance.OuterPitchConeDistance.Wheel, calcData.BevelStandardGeometricalParameters.Diameters.OuterPitchDiameter.Wheel, s.TransverseThicknessInMeasureSection.Wheel, s.SpiraleAngleInMeasureSection.Wheel, s.ConeDistanceToMeasureSection.Wheel);
            
            // Starts from the outer addendum and lowers it by the offset along the addendum angle,
            // so it also depends on the offset set earlier.
            s.HeightToPitchChordInMeasureSection.Pinion = BevelStandardParameters.HeightToPitchChordInMeasureSectionCalc(calcData.BevelStandardGeometricalParameters.Depth.OuterAddendum.Pinion, s.DistanceToMeasureSection.Pinion, calcData.BevelStandardGeometricalParameters.Angles.PitchAngle.Pinion, calcData.BevelStandardGeometricalParameters.Angles.AddendumAngle.Pinion, calcData.BevelStandardGeometricalParameters.ConeDistance.OuterPitchConeDistance.Pinion, calcData.BevelStandardGeometricalParameters.Diameters.OuterPitchDiameter.Pinion, s.TransverseThicknessInMeasureSection.Pinion, s.SpiraleAngleInMeasureSection.Pinion, s.ConeDistanceToMeasureSection.Pinion);
            s.HeightToPitchChordInMeasureSection.Wheel = BevelStandardParameters.HeightToPitchChordInMeasureSectionCalc(calcData.BevelStandardGeometricalParameters.Depth.OuterAddendum.Wheel, s.DistanceToMeasureSection.Wheel, calcData.BevelStandardGeometricalParameters.Angles.PitchAngle.Wheel, calcData.BevelStandardGeometricalParameters.Angles.AddendumAngle.Wheel, calcData.BevelStandardGeometricalParameters.ConeDistance.OuterPitchConeDistance.Wheel, calcData.BevelStandardGeometricalParameters.Diameters.OuterPitchDiameter.Wheel, s.TransverseThicknessInMeasureSection.Wheel, s.SpiraleAngleInMeasureSection.Wheel, s.ConeDistanceToMeasureSection.Wheel);
            

            // The returned object holds every chord and height for both members; nothing is
            // written back into bevelGear or calcData.
            return s;
        }

        //методы для расчета параметров, необходимых для измерений

        //постоянная хорда в среднем сечении
        public static double MeanConstantChordCalc(double normalPressureAngle, double maenNormalThickness)
        {
            // Constant chord = s·cos²α. Example: s = 5, α = 20° (0.349 rad), cos α = 0.9397, cos²
            // = 0.8830, chord ≈ 4.415.
            return maenNormalThickness * Math.Cos(normalPressureAngle) * Math.Cos(normalPressureAngle);
        }

        //высота до постоянной хорды в среднем сечении
        public static double HeightToMeanConstantChordCalc(double normalPressureAngle, double maenAddendum, double maenNormalThickness)
        {
            // Height = a − 0.25·s·sin 2α. Example: a = 4, s = 5, α = 20°, sin 40° = 0.6428,
            // 0.25·5·0.6428 = 0.804, height ≈ 3.196.
            return maenAddendum - 0.25 * maenNormalThickness * Math.Sin(2.0 * normalPressureAngle);
        }

        //постоянная хорда во внешнем сечении
        public static double OuterConstantChordCalc(double normalPressureAngle, double outerTransverseThickness)
        {
            // Same cos² scaling as the mean constant chord, applied to the thickness passed in.
            return outerTransverseThickness * Math.Cos(normalPressureAngle) * Math.Cos(normalPressureAngle);
        }

        //высота до постоянной хорды во внешнем сечении
        public static double HeightToOuterConstantChordCalc(double normalPressureAngle, double outerAddendum, double outerTransverseThickness)
        {
            // Same form as the mean-section height: the addendum minus a quarter of the thickness
            // times sin 2α.
            return outerAddendum - 0.25 * outerTransverseThickness * Math.Sin(2.0 * normalPressureAngle);
        }

        //половина угла нормального среднего делительного толщиночного сечения
        public static double HalfAngleOfMeanNormalThiclnessCalc(double teethNumber, double pitchAngle, double meanNormalModule, double meanSpiraleAngle,double maenNormalThickness)
        {
            // δ = s·cos δp·cos³β / (mn·z). Example: s = 5, δp = 30° (cos 0.866), β = 35° (cos³
            // 0.5497), mn = 4, z = 20, so δ = 2.380 / 80 ≈ 0.02975 rad. A zero module or zero
            // teeth count gives an infinite or NaN double, not an exception.
            return maenNormalThickness * Math.Cos(pitchAngle) * Math.Pow(Math.Cos(meanSpiraleAngle), 3.0) / (meanNormalModule * teethNumber);
        }

        //коэффициент нормального среднего делительного толщиночного сечения
        public static double CoeffOfMeanNormalThiclnessAngleCalc(double halfAngleOfMeanNormalThiclness)
        {
            // 1 − x²/6 is the first two terms of the series for sin x / x, so multiplying a
            // thickness by it turns an arc into its chord for small x. Example: x = 0.02975 gives
            // 0.99985.
            return 1.0 - halfAngleOfMeanNormalThiclness * halfAngleOfMeanNormalThiclness / 6.0;
        }

        //хорда для среднего шага делительного сечения
        public static double MeanPitchChordCalc(double teethNumber ,double pitchAngle, double meanNormalModule, double meanSpiraleAngle, double maenNormalThickness)
        {
            // Chord = s·(1 − δ²/6). With the numbers above, 5 · 0.99985 ≈ 4.9993.
            return maenNormalThickness * CoeffOfMeanNormalThiclnessAngleCalc(HalfAngleOfMeanNormalThiclnessCalc(teethNumber, pitchAngle, meanNormalModule, meanSpiraleAngle,maenNormalThickness));
        }

        //высота до хорды для среднего шага делительного сечения
        public static double HeightToMeanPitchChordCalc(double maenAddendum, double teethNumber, double pitchAngle, double meanNormalModule, double meanSpiraleAngle, double maenNormalThickness)
        {
            // Height = a + 0.25·s·δ; the added term is the arc's rise over its chord. With a = 4,
            // s = 5, δ = 0.02975, height ≈ 4 + 0.0372 = 4.0372.
            return maenAddendum + 0.25 * maenNormalThickness * HalfAngleOfMeanNormalThiclnessCalc(teethNumber, pitchAngle, meanNormalModule, meanSpiraleAngle, maenNormalThickness);
        }

        //половина угла внешнего делительного сечения
        public static double HalfAngleOfOuterTransverseThiclnessCalc(double pitchAngle, double outerPitchDiameter, double outerTransverseThickness)
        {
            // δ = s·cos δp / d. Example: s = 6, δp = 30°, d = 80, so δ = 6·0.866/80 ≈ 0.06495 rad.
            // A zero diameter gives an infinite or NaN result.
            return outerTransverseThickness * Math.Cos(pitchAngle) / outerPitchDiameter;
        }

        //хорда для внешнего шага делительного сечения
        public static double OuterPitchChordCalc(double pitchAngle, double outerPitchDiameter, double outerTransverseThickness)
        {
            // Uses the exact sine instead of the series factor. Example: 80·sin(0.06495)/0.866 =
            // 80·0.06490/0.866 ≈ 5.995.
            return outerPitchDiameter * Math.Sin(HalfAngleOfOuterTransverseThiclnessCalc(pitchAngle, outerPitchDiameter, outerTransverseThickness)) / Math.Cos(pitchAngle);
        }

        //высота до хорды для внешнего шага делительного сечения
        public static double HeightToOuterPitchChordCalc(double outerAddendum, double pitchAngle, double outerPitchDiameter, double outerTransverseThickness)
        {
            // Height = a + 0.25·s·δ with the outer half angle; with s = 6 and δ = 0.06495 the
            // added term is about 0.0974.
            return outerAddendum + 0.25 * outerTransverseThickness * HalfAngleOfOuterTransverseThiclnessCalc(pitchAngle, outerPitchDiameter, outerTransverseThickness);
        }




        //методы для расчета параметров необходимых для измерений в измерительном сечении

        //расстояние от среднего до измерительного сечения
        public static double DistanceToMeasureSectionCalc(double meanConeDistance, double outerConeDistance, double meanSpiraleAngle, double outerSpiraleAngle, double maenNormalThickness)
        {
            // Offset = 0.5·s·Re·sin βe·cos βe / (Rm·cos βm). Example: s = 5, Re = 100, βe = 40°
            // (sin·cos = 0.4924), Rm = 85, βm = 35° (cos 0.8192), so the offset is 123.1 / 69.63 ≈
            // 1.768.
            return 0.5 * maenNormalThickness * outerConeDistance * Math.Sin(outerSpiraleAngle) * Math.Cos(outerSpiraleAngle) / (meanConeDistance * Math.Cos(meanSpiraleAngle));
        }

        //длина конусного расстояния до измерительного сечения
        public static double ConeDistanceToMeasureSectionCalc(double outerConeDistance, double distanceToMeasureSection)
        {
            // A positive offset places the section at a smaller cone distance than the outer end.
            // Example: 100 − 1.768 = 98.232.
            return outerConeDistance - distanceToMeasureSection;
        }

        //половина угла нормального сложения в измерительном сечении
        public static double HalfAngleOfMeasureNormalThiclnessCalc(double pitchAngle, double outerConeDistance, double outerPitchDiameter, double transverseThicknessInMeasureSection,double currentSpiraleAngle, double currentConeDistance)
        {
            // δ = st·Re·cos δp·cos³β / (R·d); when R equals Re this reduces to the outer-section
            // form. Example: st = 5, Re = 100, δp = 30°, β = 35°, R = 98, d = 80 gives 238.0 /
            // 7840 ≈ 0.03036 rad.
            return transverseThicknessInMeasureSection * outerConeDistance * Math.Cos(pitchAngle) * Math.Pow(Math.Cos(currentSpiraleAngle), 3.0) / (currentConeDistance * outerPitchDiameter);
        }

        //коэффициент нормального сложения в измерительном сечении
        public static double CoeffOfMeasureNormalThiclnessAngleCalc(double halfAngleOfMeasureNormalThiclness)
        {
            // Same sin x / x series factor as the mean-section coefficient, applied to the
            // measuring-section half angle.
            return 1.0 - halfAngleOfMeasureNormalThiclness * halfAngleOfMeasureNormalThiclness / 6.0;
        }

        //толщина хорды на среднем шаге на измерительном сечении
        public static double PitchChordThicknessInMeasureSectionCalc(double pitchAngle, double outerConeDistance, double outerPitchDiameter, double transverseThicknessInMeasureSection, double currentSpiraleAngle, double currentConeDistance)
        {
            // Chord = st·(1 − δ²/6)·cos β. Example: 5 · 0.999846 · 0.8192 ≈ 4.095; for straight
            // teeth β = 0, so cos β = 1 and only the series factor remains.
            return transverseThicknessInMeasureSection * CoeffOfMeasureNormalThiclnessAngleCalc(HalfAngleOfMeasureNormalThiclnessCalc(pitchAngle, outerConeDistance, outerPitchDiameter, transverseThicknessInMeasureSection,currentSpiraleAngle,currentConeDistance)) * Math.Cos(currentSpiraleAngle);
        }

        //коэффициент высоты хорды при измерении
        public static double CoeffOfHeightOfMeasureChordCalc(double currentSpiraleAngle)
        {
            // Returns 0.25 for straight teeth and shrinks as the spiral angle grows, for example
            // 0.2048 at 35°.
            return 0.25 * Math.Cos(currentSpiraleAngle);
        }

        //высота до хорды на среднем шаге на измерительном сечении
        public static double HeightToPitchChordInMeasureSectionCalc(double outerAddendeum, double distanceToMeasureSection, double pitchAngle, double addendumAngle, double outerConeDistance, double outerPitchDiameter, double transverseThicknessInMeasureSection, double currentSpiraleAngle, double currentConeDistance)
        {
            // Height = ae + st·0.25·cos β·δ − Δ·tan θa, where the last term follows the addendum's
            // taper along the offset. Example: ae = 4, st = 5, 0.2048·0.03036 gives +0.0311, Δ =
            // 2, θa = 2° (tan 0.03492) gives −0.0698, so height ≈ 3.961.
            return outerAddendeum + transverseThicknessInMeasureSection * CoeffOfHeightOfMeasureChordCalc(currentSpiraleAngle) * HalfAngleOfMeasureNormalThiclnessCalc(pitchAngle, outerConeDistance, outerPitchDiameter, transverseThicknessInMeasureSection,currentSpiraleAngle,currentConeDistance) - distanceToMeasureSection * Math.Tan(addendumAngle);
        }

        //угол наклона зубьев в измерительном сечении
        public static BevelDoublePair SpiraleAngleInMeasureSectionClac(BevelGearData calcData, BevelDoublePair coneDistanceToMeasureSection)
        {
            // The new pair is returned as created only after both sides are set to zero in the
            // straight-tooth branch.
            BevelDoublePair spiraleAngle = new BevelDoublePair();

            // && binds tighter than ||, so each standard is tested only against its own form-type
            // field. Any combination not listed here, including non-straight teeth, goes to the
            // else branch.
            if(calcData.BevelTypeModelData.StadardType == Bevel.CalcStandard.Gost19624_74_19326_73 && calcData.BevelTypeModelData.FormTypeGost == BevelToothFormTypeGost.Straight
                || calcData.BevelTypeModelData.StadardType == Bevel.CalcStandard.ISO23509 && calcData.BevelTypeModelData.FormType == BevelToothFormType.Straight
                || calcData.BevelTypeModelData.StadardType == Bevel.CalcStandard.Din3971 && calcData.BevelTypeModelData.FormTypeDin == BevelToothFormTypeDin.Straight)
            {
                spiraleAngle.Pinion = 0.0;
                spiraleAngle.Wheel = 0.0;
            }
            else
            {
                // The cone distances at the measuring section are passed for both members at once,
                // and the whole returned pair replaces the local one.
                spiraleAngle = BevelOutParameters.CurrentSpiraleAngle(-1, 1, 1, coneDistanceToMeasureSection.Pinion, coneDistanceToMeasureSection.Wheel, calcData.BevelStandardGeometricalParameters, calcData.BevelTypeModelData);
                // The sign of the returned angles is dropped, so later cosine and cube terms
                // always see a non-negative angle.
                spiraleAngle.Pinion = Math.Abs(spiraleAngle.Pinion);
                spiraleAngle.Wheel = Math.Abs(spiraleAngle.Wheel);
            }
            return spiraleAngle;
        }

        //поперечная толщина зуба в измерительном сечении
        public static BevelDoublePair TransverseThicknessInMeasureSectionClac(BevelGearData calcData, BevelDoublePair spiraleAngleInMeasureSection, BevelDoublePair coneDistanceToMeasureSection)
        {
            // If the standard matches none of the three branches, this pair is returned exactly as
            // constructed.
            BevelDoublePair transverseThicknessInMeasureSection = new BevelDoublePair();
            // The branches are separate ifs rather than else-if, but the standard can equal only
            // one value, so at most one branch assigns.
            if (calcData.BevelTypeModelData.StadardType == Bevel.CalcStandard.Gost19624_74_19326_73)
            {
                // Each call returns a pair, and only the side that matches the assignment is kept,
                // so the helper runs once per member.
                transverseThicknessInMeasureSection.Pinion = BevelGostCalculation.BevelGostAdjustedParamCalc.AdjustedTransverseToothThickness(calcData.BevelTypeModelData.WheelCutterTypeGost, calcData.BevelStandardGeometricalParameters.Thickness.MeanNormalCircularToothThickness, calcData.BevelStandardGeometricalParameters.ToolGost.GostWheelCutterWParameter, calcData.BevelStandardGeometricalParameters.Angles.MeanNormalPressureAngle, calcData.BevelStandardGeometricalParameters.Module.MeanNormalModule, calcData.BevelStandardGeometricalParameters.Angles.MeanSpiralAngle.Pinion, calcData.BevelStandardGeometricalParameters.ConeDistance.MeanPitchConeDistance.Pinion, calcData.BevelStandardGeometricalParameters.ConeDistance.OuterPitchConeDistance.Pinion, calcData.BevelStandardGeometricalParameters.Depth.OuterDedendum.Wheel, calcData.BevelStandardGeometricalParameters.Angles.DedendumAngle.Wheel, spiraleAngleInMeasureSection.Pinion, coneDistanceToMeasureSection.Pinion).Pinion;
                transverseThicknessInMeasureSection.Wheel = BevelGostCalculation.BevelGostAdjustedParamCalc.AdjustedTransverseToothThickness(calcData.BevelTypeModelData.WheelCutterTypeGost, calcData.BevelStandardGeometricalParameters.Thickness.MeanNormalCircularToothThickness, calcData.BevelStandardGeometricalParameters.ToolGost.GostWheelCutterWParameter, calcData.BevelStandardGeometricalParameters.Angles.MeanNormalPressureAngle, calcData.BevelStandardGeometricalParameters.Module.MeanNormalModule, calcData.BevelStandardGeometricalParameters.Angles.MeanSpiralAngle.Wheel, calcData.BevelStandardGeometricalParameters.ConeDistance.MeanPitchConeDistance.Wheel, calcData.BevelStandardGeometricalParameters.ConeDistance.OuterPitchConeDistance.Wheel, calcData.BevelStandardGeometricalParameters.Depth.OuterDedendum.Wheel, calcData.BevelStandardGeometricalParameters.Angles.DedendumAngle.Wheel, spiraleAngleInMeasureSection.Wheel, coneDistanceToMeasureSection.Wheel).Wheel;
            }
            if (calcData.BevelTypeModelData.StadardType == Bevel.CalcStandard.ISO23509)
            {
                // Both section pairs are passed whole, and BevelToothType selects the member. The
                // last argument scales the profile by the ratio of the section cone distance to
                // the mean cone distance of the same member.
                transverseThicknessInMeasureSection.Pinion = BevelCircularConeChordParametersCalc.CurrentNormalCircularToothThicknessCalculationISO(calcData.BevelStandardGeometricalParameters, BevelToothType.Pinion, calcData.BevelStandardGeometricalParameters.Thickness.ProfileShiftCoefficient.Pinion, calcData.BevelStandardGeometricalParameters.Thickness.ThicknessModificationCoefficientTheoretical, calcData.BevelStandardGeometricalParameters.Angles.MeanNormalPressureAngle, coneDistanceToMeasureSection, spiraleAngleInMeasureSection, calcData.BevelStandardGeometricalParameters.Thickness.Backlash.MeanTransverseBacklash, BevelAdditionalGeometricalParameters.StadartProfileTransverseScaleByConeDistanceCalculation(coneDistanceToMeasureSection.Pinion, calcData.BevelStandardGeometricalParameters.ConeDistance.MeanPitchConeDistance.Pinion));
                transverseThicknessInMeasureSection.Wheel = BevelCircularConeChordParametersCalc.CurrentNormalCircularToothThicknessCalculationISO(calcData.BevelStandardGeometricalParameters, BevelToothType.Wheel, calcData.BevelStandardGeometricalParameters.Thickness.ProfileShiftCoefficient.Wheel, calcData.BevelStandardGeometricalParameters.Thickness.ThicknessModificationCoefficientTheoretical, calcData.BevelStandardGeometricalParameters.Angles.MeanNormalPressureAngle, coneDistanceToMeasureSection, spiraleAngleInMeasureSection, calcData.BevelStandardGeometricalParameters.Thickness.Backlash.MeanTransverseBacklash, BevelAdditionalGeometricalParameters.StadartProfileTransverseScaleByConeDistanceCalculation(coneDistanceToMeasureSection.Wheel, calcData.BevelStandardGeometricalParameters.ConeDistance.MeanPitchConeDistance.Wheel));
            }
            if (calcData.BevelTypeModelData.StadardType == Bevel.CalcStandard.Din3971)
            {
                // One settings object with zero deviation, built from the wheel's mean cone
                // distance and spiral angle, is shared by both calls below.
                BevelThicknessCalculationByDeviationParamDin backlash = new BevelThicknessCalculationByDeviationParamDin();
                backlash.Deviation = 0.0;
                backlash.MeanConeDistance = calcData.BevelStandardGeometricalParameters.ConeDistance.MeanPitchConeDistance.Wheel;
                backlash.MeanSpiraleAngle = calcData.BevelStandardGeometricalParameters.Angles.MeanSpiralAngle.Wheel;
                // The false flag and the shared settings object are passed unchanged to the pinion
                // and wheel calls.
                transverseThicknessInMeasureSection.Pinion = BevelDinCalculation.BevelDinAdjustedParamCalc.AdjustedToothTransverseThickness(calcData.BevelStandardGeometricalParameters.Angles.MeanNormalPressureAngle, calcData.BevelStandardGeometricalParameters.Thickness.ProfileShiftCoefficient.Pinion, calcData.BevelStandardGeometricalParameters.Thickness.ThicknessCorrectionCoefDin.Pinion, calcData.BevelStandardGeometricalParameters.SpecialGeneralParamDin.ConePlanardTeethNumber.Wheel, spiraleAngleInMeasureSection.Pinion, coneDistanceToMeasureSection.Pinion, false, backlash);
                transverseThicknessInMeasureSection.Wheel = BevelDinCalculation.BevelDinAdjustedParamCalc.AdjustedToothTransverseThickness(calcData.BevelStandardGeometricalParameters.Angles.MeanNormalPressureAngle, calcData.BevelStandardGeometricalParameters.Thickness.ProfileShiftCoefficient.Wheel, calcData.BevelStandardGeometricalParameters.Thickness.ThicknessCorrectionCoefDin.Wheel, calcData.BevelStandardGeometricalParameters.SpecialGeneralParamDin.ConePlanardTeethNumber.Wheel, spiraleAngleInMeasureSection.Wheel, coneDistanceToMeasureSection.Wheel, false, backlash);
            }
            return transverseThicknessInMeasureSection;
        }
        
        /// <summary>
        /// Chords and heights at the mean and outer sections, filled by the first block of
        /// CalculateParam.
        /// </summary>
        public BevelDoublePair MeanConstantChord { get; set; } = new BevelDoublePair();
        public BevelDoublePair HeightToMeanConstantChord { get; set; } = new BevelDoublePair();
        public BevelDoublePair OuterConstantChord { get; set; } = new BevelDoublePair();
        public BevelDoublePair HeightToOuterConstantChord { get; set; } = new BevelDoublePair();

        /// <summary>
        /// Pitch chords and their heights; each chord and its height are computed with the same
        /// half angle.
        /// </summary>
        public BevelDoublePair MeanPitchChord { get; set; } = new BevelDoublePair();
        public BevelDoublePair HeightToMeanPitchChord { get; set; } = new BevelDoublePair();
        public BevelDoublePair OuterPitchChord { get; set; } = new BevelDoublePair();
        public BevelDoublePair HeightToOuterPitchChord { get; set; } = new BevelDoublePair();

        /// <summary>
        /// Measuring-section values in the order CalculateParam derives them, each step reading the
        /// ones before it.
        /// </summary>
        public BevelDoublePair DistanceToMeasureSection { get; set; } = new BevelDoublePair();
        public BevelDoublePair ConeDistanceToMeasureSection { get; set; } = new BevelDoublePair();
        public BevelDoublePair SpiraleAngleInMeasureSection { get; set; } = new BevelDoublePair();
        public BevelDoublePair TransverseThicknessInMeasureSection { get; set; } = new BevelDoublePair();
        public BevelDoublePair PitchChordThicknessInMeasureSection { get; set; } = new BevelDoublePair();
        public BevelDoublePair HeightToPitchChordInMeasureSection { get; set; } = new BevelDoublePair();

    }
}
