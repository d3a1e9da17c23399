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
    public class BevelCalculationTests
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
    }
}
