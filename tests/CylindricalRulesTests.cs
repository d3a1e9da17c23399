using System;
using TFlex.Gears.Cylindrical.Calculation;
using TFlex.Gears.Plugin;
using Xunit;

namespace TFlex.Gears.Tests
{
    public class CylindricalRulesTests : PluginTest
    {
        [Fact]
        public void CentreDistanceOfUncorrectedSpurPairIsHalfTheTeethSumTimesModule()
        {
            double alpha = 20 * Math.PI / 180;
            Assert.Equal(60, CalculateCenetrDistance.Distance(2, alpha, 0, 60, alpha), 9);
            Assert.Equal(Math.Tan(0.349) - 0.349, Inv.CalculateInv(0.349), 12);
        }

        [Theory]
        [InlineData(18, 0)]
        [InlineData(100, 4)]
        [InlineData(120, 4)]
        [InlineData(120.1, 5)]
        [InlineData(2600, 17)]
        public void CentreDistanceBandsOfDin3964HaveInclusiveUpperLimits(double centreDistance, int row)
        {
            Assert.Equal(row, Din3964.RowTable1(centreDistance));
        }

        [Theory]
        [InlineData(50, 1)]
        [InlineData(50.1, 2)]
        [InlineData(7000, 10)]
        public void PitchDiameterBandsOfDin3967HaveInclusiveUpperLimits(double diameter, int row)
        {
            Assert.Equal(row, Din3967.RowTable(diameter));
        }

        [Fact]
        public void MaximumBacklashAddsTheRootOfANegativeRadicand()
        {
            // radicand -deltaJae² = -4: the root 2 is added; a radicand of 9 subtracts 3
            Assert.Equal(2, Din3967.CalculateJtMax(0, 2, 0, 0, 0, 0, 0, 0, 0), 9);
            Assert.Equal(-3, Din3967.CalculateJtMax(0, 0, 3, 0, 0, 0, 0, 0, 0), 9);
        }

        [Theory]
        [InlineData(20, 1000, 4)]      // v = 2.6 m/s: yα = 160 fpb / σHlim
        [InlineData(100, 3000, 16)]    // v = 7.9 m/s: fpb taken at most 80, yα at most 12800 / σHlim
        [InlineData(20, 5000, 4)]      // v = 13 m/s: under the cap of 6400 / σHlim
        public void RunningInAllowanceOfASteelGearGrowsWithTheBasePitchDeviation(double fpb, double revolution, double expected)
        {
            // ISO 6336-1 (77): a 50 mm steel pinion with σHlim = 800 N/mm²
            Assert.Equal(expected, IsoDynamicParametersCalculation.CalculateCoefficientYAlfa(IsoMaterialsAbbreviation.St, fpb, revolution, 50, 800), 9);
        }
    }
}
