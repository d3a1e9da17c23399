using System;
using TFlex.Gears.Plugin;
using TFlex.Gears.Plugin.Bevel;
using Xunit;

namespace TFlex.Gears.Tests
{
    /// <summary>
    /// The calculation the bevel gearing job runs on OK, fed with the command's default pair and
    /// checked against textbook values.
    /// </summary>
    public class BevelCalculationTests : PluginTest
    {
        // CreateBevelGearingCommand.CreateNewGearPair without the subcommand mode
        private static BevelGearPair DefaultPair()
        {
            var pair = new BevelGearPair();
            BevelSettings settings = Settings.Instance.BevelSettings;
            pair.Parameters.GeometryCalcInput.CalcStandard = settings.CalculationStandard;
            pair.Parameters.GeometryAnalysis.Standard = settings.GeometricAnalysisStandard;
            pair.Parameters.AccuracyInput.AccuracyStandard = settings.AccuracyStandard;
            return pair;
        }

        private static double Rad(double degrees) => degrees * Math.PI / 180;

        [Theory]
        [InlineData(CalcStandard.Gost19624_74_19326_73)]
        [InlineData(CalcStandard.ISO23509)]
        [InlineData(CalcStandard.Din3971)]
        public void BevelGearing_DefaultStraightPairHasTextbookCones(CalcStandard standard)
        {
            var pair = DefaultPair();
            pair.Parameters.GeometryCalcInput.CalcStandard = standard;   // the settings give GOST

            var data = BevelModelDataCalculation.CalculationBevelGearData(pair, null, null, false);

            var p = data.BevelStandardGeometricalParameters;
            Assert.False(data.BevelOutParameters.ParametersDiagnostic.InCorrectionFaceWidth);
            double z1 = p.TeethNumber.Pinion, z2 = p.TeethNumber.Wheel, m = p.Module.OuterTransverseModule.Pinion;
            Assert.Equal((25, 38, 3.0), (z1, z2, m));         // the command's default pair
            Assert.Equal(90, p.AnglesInDg.ShaftAngle, 9);
            Assert.Equal(Math.Atan(z1 / z2), p.Angles.PitchAngle.Pinion, 9);   // tan δ1 = z1/z2 for Σ = 90°
            Assert.Equal(Math.PI / 2, p.Angles.PitchAngle.Pinion + p.Angles.PitchAngle.Wheel, 9);
            Assert.Equal(m * z1, p.Diameters.OuterPitchDiameter.Pinion, 9);
            Assert.Equal(m * z2, p.Diameters.OuterPitchDiameter.Wheel, 9);
            double re = m / 2 * Math.Sqrt(z1 * z1 + z2 * z2);
            Assert.Equal(re, p.ConeDistance.OuterPitchConeDistance.Pinion, 9);
            Assert.Equal(re - p.FaceWidth.Pinion / 2, p.ConeDistance.MeanPitchConeDistance.Pinion, 9);
            // dae = de + 2·ha·cos δ, ha = m for an uncorrected pair
            Assert.Equal(m * z1 + 2 * m * Math.Cos(Math.Atan(z1 / z2)), p.Diameters.OutsideDiameterOfAddendumDae.Pinion, 9);
            Assert.Equal(m * z2 + 2 * m * Math.Sin(Math.Atan(z1 / z2)), p.Diameters.OutsideDiameterOfAddendumDae.Wheel, 9);
        }

        [Fact]
        public void BevelGearing_DinPlanarGearHasTheTeethNumberOverTheSineOfThePitchAngle()
        {
            var pair = DefaultPair();
            pair.Parameters.GeometryCalcInput.CalcStandard = CalcStandard.Din3971;

            var p = BevelModelDataCalculation.CalculationBevelGearData(pair, null, null, false).BevelStandardGeometricalParameters;

            // zp = z / sin δ, for Σ = 90° the same √(z1² + z2²) from either member
            double zp = Math.Sqrt(25 * 25 + 38 * 38);
            Assert.Equal(zp, p.SpecialGeneralParamDin.ConePlanardTeethNumber.Pinion, 9);
            Assert.Equal(zp, p.SpecialGeneralParamDin.ConePlanardTeethNumber.Wheel, 9);
            // smn = mmn·(π/2 + 2·x·tan αn + xsmn): x = 0.3, xsmn = 0.1, αn = 20°, mmn = 2·50/50 = 2
            Assert.Equal(2 * (Math.PI / 2 + 2 * 0.3 * Math.Tan(Rad(20)) + 0.1),
                BevelDinCalculation.BevelDinAdjustedParamCalc.AdjustedToothNormalThickness(Rad(20), 0.3, 0.1, 50, 0, 50, false, null), 9);
        }

        /// <summary>
        /// Below the start of the involute the tooth space goes on along the tangent line of
        /// BevelThrohoid, in the direction of the involute, down to the root circle: no kink at
        /// the joint on either gear of the default pair (the wheel's involute starts above its
        /// base circle, where the tangent leans by the pressure angle there).
        /// </summary>
        [Theory]
        [InlineData(CalcStandard.Gost19624_74_19326_73)]
        [InlineData(CalcStandard.ISO23509)]
        public void BevelGearing_FilletLineGoesOnInTheDirectionOfTheInvolute(CalcStandard standard)
        {
            var pair = DefaultPair();
            pair.Parameters.GeometryCalcInput.CalcStandard = standard;

            var data = BevelModelDataCalculation.CalculationBevelGearData(pair, null, null, false);

            double Angle(TFlex.Model.Model3D.Geometry.Point3D a0, TFlex.Model.Model3D.Geometry.Point3D a1,
                TFlex.Model.Model3D.Geometry.Point3D b0, TFlex.Model.Model3D.Geometry.Point3D b1)
            {
                double ax = a1.X - a0.X, ay = a1.Y - a0.Y, az = a1.Z - a0.Z, bx = b1.X - b0.X, by = b1.Y - b0.Y, bz = b1.Z - b0.Z;
                return Math.Acos(Math.Min(1, (ax * bx + ay * by + az * bz) / Math.Sqrt((ax * ax + ay * ay + az * az) * (bx * bx + by * by + bz * bz))));
            }
            foreach (var gear in new[] { data.BevelOutParameters.Pinion, data.BevelOutParameters.Wheel })
                foreach (var section in gear.Sections)
                {
                    var fillet = section.LeftThrohoidPathSegment2;
                    var involute = section.LeftEvolPathSegment3;
                    // the chord of the involute's first step turns by some 0.06 rad on the pinion,
                    // whose involute starts on its base circle
                    Assert.InRange(Angle(fillet[0], fillet[fillet.Count - 1], involute[0], involute[1]), 0, 0.1);
                }
        }

        /// <summary>
        /// The constant chord of the mean section lies below the mean tip by half the chord
        /// times tan α: h = ha,m − sc·tan α / 2 (the height is taken from the mean addendum, not
        /// the outer one).
        /// </summary>
        [Fact]
        public void BevelGearing_MeanConstantChordHeightIsTakenFromTheMeanAddendum()
        {
            var pair = DefaultPair();
            var data = BevelModelDataCalculation.CalculationBevelGearData(pair, null, null, false);

            var chords = BevelStandardParameters.CalculateParam(pair, data);

            var p = data.BevelStandardGeometricalParameters;
            double tan = Math.Tan(p.Angles.MeanNormalPressureAngle);
            Assert.Equal(p.Depth.MeanAddendum.Pinion - chords.MeanConstantChord.Pinion * tan / 2, chords.HeightToMeanConstantChord.Pinion, 9);
            Assert.Equal(p.Depth.MeanAddendum.Wheel - chords.MeanConstantChord.Wheel * tan / 2, chords.HeightToMeanConstantChord.Wheel, 9);
        }

        /// <summary>
        /// ISO 23509, constant slot width: Σθf = 90°·met2 / (Re2·tan αn·cos βm2) ·
        /// (1 − Rm2·sin βm2 / rc0), the wheel's addendum and dedendum angles summing to it.
        /// </summary>
        [Fact]
        public void BevelGearing_ConstantSlotWidthSumOfDedendumAnglesTakesTheOuterModuleInDegrees()
        {
            var pair = DefaultPair();
            pair.Parameters.GeometryCalcInput.CalcStandard = CalcStandard.ISO23509;
            pair.Parameters.GeometryCalcInput.BevelToothFormType = BevelToothFormType.Spiral;
            pair.Parameters.StandardizedInput.BevelDepthwiseTaper = BevelDepthwiseTaper.ConstantSlotWidth;

            var p = BevelModelDataCalculation.CalculationBevelGearData(pair, null, null, false).BevelStandardGeometricalParameters;

            double beta = p.Angles.MeanSpiralAngle.Wheel, rc0 = 100;   // the default cutter radius
            double sum = Rad(90) * p.Module.OuterTransverseModule.Wheel
                / (p.ConeDistance.OuterPitchConeDistance.Wheel * Math.Tan(p.Angles.MeanNormalPressureAngle) * Math.Cos(beta))
                * (1 - p.ConeDistance.MeanPitchConeDistance.Wheel * Math.Sin(beta) / rc0);
            Assert.Equal(sum, p.Angles.AddendumAngle.Wheel + p.Angles.DedendumAngle.Wheel, 9);
        }

        /// <summary>
        /// DIN 3971 with a profile shift (x2 = -x1): the clearance at the pinion root, under the
        /// wheel tip, equals the one at the wheel root, and the working depth is the two addenda.
        /// </summary>
        [Theory]
        [InlineData(0.3)]
        [InlineData(-0.2)]
        public void BevelGearing_DinClearanceIsTakenUnderTheMatingTip(double shift)
        {
            var pair = DefaultPair();
            pair.Parameters.GeometryCalcInput.CalcStandard = CalcStandard.Din3971;
            pair.Parameters.MainGearingInput.OffsetCoefPinionDin.Value = shift;

            var depth = BevelModelDataCalculation.CalculationBevelGearData(pair, null, null, false).BevelStandardGeometricalParameters.Depth;

            Assert.Equal(depth.MeanDedendum.Wheel - depth.MeanAddendum.Pinion, depth.Clearance, 9);
            Assert.Equal(depth.MeanAddendum.Pinion + depth.MeanAddendum.Wheel, depth.MeanWorkingDepth, 9);
        }
    }
}
