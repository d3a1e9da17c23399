using TFlex.Gears.Plugin;
using TFlex.Gears.Plugin.BeltDrive;
using TFlex.Gears.Plugin.RopeDrive;
using Xunit;

namespace TFlex.Gears.Tests
{
    /// <summary>
    /// Strength rules of the gearing jobs that rest on the shipped standard tables: the hardness
    /// conversion table, ISO 6336-5 Table 1 and the K1 factors of ISO 6336-1; and the ISO 10300-3
    /// root chord of the bevel gearing job. Also the groove table of the V-belt pulley.
    /// </summary>
    public class GearTablesTests : PluginTest
    {
        private static StandardValuesLoader Tables => StandardValuesLoader.Instance;

        [Fact]
        public void GostContactLimitConvertsAVickersInputThroughTheHardnessTable()
        {
            // GOST 21354: 2 HB + 70 without hardening, 23 HRC for case hardening; 200 HV = 190 HB
            // and 697 HV = 60 HRC in the conversion table.
            Assert.Equal(450, GostContactStressCalculation.CalculateSigmaHlim(SurfaceMaterialСharacteristic.WithoutHardening,
                TypeOfSurfaceHardening.Harding, 200, TypeHardnessUnit.HV, Tables), 6);
            Assert.Equal(1380, GostContactStressCalculation.CalculateSigmaHlim(SurfaceMaterialСharacteristic.SurfaceHardening,
                TypeOfSurfaceHardening.Cementation, 697, TypeHardnessUnit.HV, Tables), 6);
        }

        [Fact]
        public void IsoContactLimitTakesTheRowOfMaterialAndQuality()
        {
            // Case-hardened wrought steel, MQ: sigmaHlim = 1500 N/mm2 for 660..800 HV.
            var caseHardened = new IsoSigmaLimTableParameters().CalculateParam(IsoMaterialsAbbreviation.Eh,
                IsoStrengthTypeQuality.MQ, IsoStrengthTypeStress.Contact, Tables);
            var limit = new IsoStressLimCalculation().CalculateSigmaHFlim(caseHardened, Tables, false, TypeHardnessUnit.HV, 0);
            Assert.Equal(1500, limit.SigmaHFlim, 6);
            Assert.Equal(660, limit.MinHardness, 6);
            Assert.Equal(800, limit.MaxHardness, 6);

            // Through-hardened alloy steel, MQ: 1.313 HV + 373 at the middle of 200..360 HV.
            var alloy = new IsoSigmaLimTableParameters().CalculateParam(IsoMaterialsAbbreviation.VAlloySteels,
                IsoStrengthTypeQuality.MQ, IsoStrengthTypeStress.Contact, Tables);
            Assert.Equal(1.313 * 280 + 373, new IsoStressLimCalculation().CalculateSigmaHFlim(alloy, Tables, false, TypeHardnessUnit.HV, 0).SigmaHFlim, 6);
        }

        [Fact]
        public void IsoDynamicFactorUsesTheK1OfTheAccuracyGrade()
        {
            // Spur pair, grade 7 (K1 = 26.8, K2 = 0.0193): Ft = 4000 N, b = 40 mm, KA Ft / b = 100,
            // v = 1910 * 50 / 19098 m/s, z1 = 20, u = 2.
            double s = 1910 * 50 / 19098.0 * 20 / 100 * System.Math.Sqrt(4.0 / 5);
            double expected = 1 + (26.8 / 100 + 0.0193) * s * (-0.357 * s + 2.071);
            Assert.Equal(expected, IsoDynamicParametersCalculation.CalculateFactorKVE36(IsoDinSwitch.Iso,
                IsoStrengthTypeGearing.SpurGears, Tables, 7, 1, 100, 1910, 50, 20, 2, 40), 6);
        }

        [Fact]
        public void BevelRootChordIsTakenAtTheThirtyDegreeTangent()
        {
            // ISO 10300-3: the 30° tangent to the root fillet gives a root chord sFn between the
            // pitch tooth thickness (π/2 mmn) and the pitch (π mmn) of the virtual spur gear.
            var pair = new BevelGearPair();
            var data = BevelModelDataCalculation.CalculationBevelGearData(pair, null, null, false);
            var iso = BevelStandardOperationalСharacteristicsIso.CalculateStrength(pair, data, Tables);

            double m = data.BevelStandardGeometricalParameters.Module.MeanNormalModule;
            var sFn = iso.BendingStress.DriveSideFactors.YFAFactorParam.SFnToothRootChordBySide;
            Assert.InRange(sFn.Pinion / m, System.Math.PI / 2, System.Math.PI);
            Assert.InRange(sFn.Wheel / m, System.Math.PI / 2, System.Math.PI);
        }

        [Fact]
        public void HardnessBetweenTwoRowsIsInterpolatedBetweenThoseRows()
        {
            // 626 HB lies between the rows 618 HB = 57.8 HRC and 634 HB = 59 HRC: 57.8 + 8 * 1.2 / 16.
            Assert.Equal(58.4, HardnessConversion.Calculate(626, TypeHardnessUnit.HB, TypeHardnessUnit.HRC, Tables), 6);
            // And back: 58.4 HRC gives 626 HB.
            Assert.Equal(626, HardnessConversion.Calculate(58.4, TypeHardnessUnit.HRC, TypeHardnessUnit.HB, Tables), 6);
        }

        [Fact]
        public void VBeltPulleyTakesItsGrooveFromTheStandardTable()
        {
            // DIN 2211-1 table 1, section SPZ (the first): groove width 8.5 mm, groove step 12 mm.
            var pulley = (VBeltPulleyInput)RopeDriveItemInputBase.CreateInstance(RopeItemTypes.VBeltPulley, new RopeDriveInputParameters());
            pulley.Standard = VBeltPulleyStandards.DIN2211;
            pulley.Recalculate();
            Assert.Equal(8.5, pulley.GrooveWidthOnBaseDiameter.In_mm(), 9);
            Assert.Equal(12, pulley.StepBetweenGrooves.In_mm(), 9);
        }
    }
}
