using System;
using System.Linq;
using TFlex.Gears.Plugin.Properties;
using TFlex.Gears.Plugin.Worm;
using TFlex.Gears.Worm;
using TFlex.Model.Model3D;
using Xunit;

namespace TFlex.Gears.Tests
{
    /// <summary>
    /// The globoid pair of the job's defaults (GOST 17696, z = 2 / 41, a = 100, d1 = 40, d2 = 160,
    /// so m = 160 / 41), calculated as the panel and the parameter table do.
    /// </summary>
    public class GloboidCalculationTests : JobTest
    {
        private (WormGearPair Pair, ExternalOperation Operation) MakeGloboidPair()
        {
            var command = Session.Start("GloboidWormGearing");
            ExampleHost.Session.PressOk(command);
            var operation = Session.Document.GetObjects().OfType<ExternalOperation>().Single();
            return ((WormGearPair)operation.ConstObject, operation);
        }

        /// <summary>
        /// The lead is the axial pitch times z1: pi * 160 / 41 * 2 = 24.52; and the AGMA sliding
        /// velocity takes the worm's tip diameter: 205 rpm * 47.024 / (19098 * cos 11.041°) = 0.514.
        /// </summary>
        [Fact]
        public void LeadAndSlidingVelocityComeFromTheWorm()
        {
            var pair = MakeGloboidPair().Pair;

            var data = new CalculatedWormGearData(pair, Session.Document).Recalculate(WormCalculationOptions.GloboidStrengthAGMA, false);

            var geometry = data.WormGearData.WormStandardGeometricalParameters;
            Assert.Equal(2 * Math.PI * 160 / 41, geometry.Pitch.Lead_pz1, 1e-6);
            Assert.Equal(47.024, geometry.DiameterAndRadius.TipDiameter_da.Worm, 1e-3);
            Assert.Equal(0.5143, data.GloboidStrengthAGMA.Coefficients.SlidingVelocity_vg, 1e-3);
        }

        /// <summary>
        /// A GOST 17696 pair whose globoid pressure angle is set to 22° is calculated with 22°,
        /// not with the cylindrical worm's 20°.
        /// </summary>
        [Fact]
        public void GostBasicProfileTakesTheSetGloboidPressureAngle()
        {
            var pair = MakeGloboidPair().Pair;
            pair.Input.GloboidStandardizedInput.PressureAngle.Value = 22;
            pair.Input.GloboidStandardizedInput.PressureAngle.UseValue = true;

            var data = new CalculatedWormGearData(pair, Session.Document).Recalculate(WormCalculationOptions.Intermediate, false);

            Assert.Equal(22 * Math.PI / 180, data.WormGearData.WormStandardGeometricalParameters.GloboidBasicProfileGost.ReferenceAxialPressureAngleWorm_alfax, 1e-9);
        }

        /// <summary>
        /// The parameter table gives the calc standard and pressure angle rows once to the worm and
        /// once to the wheel.
        /// </summary>
        [Fact]
        public void TableGivesTheWheelItsStandardAndPressureAngleRows()
        {
            var (pair, operation) = MakeGloboidPair();

            var table = (WormDrawingTable)new FragmentTableInfo(Session.Document, operation, pair,
                Settings.Instance.WormSettings.ProductStructure, Settings.Instance.WormSettings.ProductStructureWheel, false).CalculateData();

            Assert.Single(table.Pinion, row => row.Id == WormPsTableParameter.SourceWorm.Id);
            Assert.Single(table.Pinion, row => row.Id == WormPsTableParameter.PressureAxialAngle.Id);
            Assert.Equal(Resources.IDS_WormPsTableParameter_SourceWorm_GloboidGost,
                Assert.Single(table.Gear, row => row.Id == WormPsTableParameter.SourceGenerationWorm.Id).Value);
            Assert.Equal("25", Assert.Single(table.Gear, row => row.Id == WormPsTableParameter.WheelPressureAxialAngle.Id).Value);
        }
    }
}
