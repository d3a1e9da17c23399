using System.Linq;
using TFlex.Gears.Plugin;
using TFlex.Gears.Plugin.Spline;
using TFlex.Gears.Plugin.SplineJoints;
using Xunit;

namespace TFlex.Gears.Tests
{
    /// <summary>
    /// The involute spline sizes and deviations come from the standard tables shipped as resources.
    /// </summary>
    public class SplineTablesTests : PluginTest
    {
        [Fact]
        public void Din5480SizeForModule2Gives40x2x18WithItsDiameters()
        {
            var input = new SplineJointInput();
            input.GeometricProperties.SplineType = SplineType.Involute;
            input.GeometricProperties.Geometry = new InvoluteGeometricProperties { Standard = InvoluteSplineStandard.DIN5480, ModuleDin = ModuleDIN5480.M200 };

            // The list the user picks from for module 2: reference diameter x module x teeth.
            var item = Assert.Single(SplineNameTable.GenerateStandardSizeList(input, false).DialogSizeItems, it => it.Name == "40✕2✕18");

            var geometry = new InvoluteGeometricProperties { Standard = InvoluteSplineStandard.DIN5480, NominalSizeItemId = item.Id };
            geometry.SetUseValueFalse();
            // DIN 5480: x*m = (dB - m*z - 1.1*m)/2, shaft tip dB - 0.2*m, hub tip dB - 2*m.
            Assert.Equal(0.9, geometry.ProfileShift_xm.In_mm(), 6);
            Assert.Equal(39.6, geometry.ShaftTipDiameter.In_mm(), 6);
            Assert.Equal(36, geometry.HubTipDiameter.In_mm(), 6);
        }

        [Fact]
        public void Gost6033Size50x2HasTwentyThreeTeeth()
        {
            var input = new SplineJointInput();
            input.GeometricProperties.SplineType = SplineType.Involute;
            input.GeometricProperties.Geometry = new InvoluteGeometricProperties { Standard = InvoluteSplineStandard.GOST6033 };
            var item = Assert.Single(SplineNameTable.GenerateStandardSizeList(input, true).DialogSizeItems, it => it.Name == "50✕2");

            var geometry = new InvoluteGeometricProperties { Standard = InvoluteSplineStandard.GOST6033, NominalSizeItemId = item.Id };
            geometry.SetUseValueFalse();
            Assert.Equal(23, (double)geometry.TeethNumber, 6);
            Assert.Equal(0.9, geometry.ProfileShift_xm.In_mm(), 6);
        }

        [Fact]
        public void Gost6033ShaftAddendumUnderOuterDiameterCenteringReachesTheTipOnTheNominalDiameter()
        {
            var input = new SplineJointInput();
            input.GeometricProperties.SplineType = SplineType.Involute;
            input.GeometricProperties.Geometry = new InvoluteGeometricProperties { Standard = InvoluteSplineStandard.GOST6033 };
            var item = Assert.Single(SplineNameTable.GenerateStandardSizeList(input, true).DialogSizeItems, it => it.Name == "50✕2");

            var geometry = new InvoluteGeometricProperties { Standard = InvoluteSplineStandard.GOST6033, Centering = CenteringType.OuterDiameter, NominalSizeItemId = item.Id };
            geometry.SetUseValueFalse();
            // The shaft tip is D = 50 over the pitch diameter 46 shifted by x*m = 0.9: (50 - 46) / 2 - 0.9 = 1.1 = 0.55*m.
            Assert.Equal(50, geometry.ShaftTipDiameter.In_mm(), 6);
            Assert.Equal(1.1, geometry.ShaftAddendum.In_mm(), 6);
            Assert.Equal(1.1 + geometry.ShaftDedendum.In_mm(), geometry.ShaftToothHeight.In_mm(), 6);
        }

        [Theory]
        // Table 34 of GOST 6033, pitch diameter 46 (25 to 50), module 2 (1.75 to 4.5): ES, EIe, EI in µm.
        [InlineData(ToleranceHubGost6033.H7, 72, 0, 18)]
        [InlineData(ToleranceHubGost6033.H9, 179, 0, 36)]
        [InlineData(ToleranceHubGost6033.H11, 448, 0, 73)]
        public void Gost6033HubSpaceWidthDeviationsComeFromTheHubTable(ToleranceHubGost6033 tolerance, double es, double eie, double ei)
        {
            var input = new SplineJointInput();
            input.GeometricProperties.SplineType = SplineType.Involute;
            input.GeometricProperties.Geometry = new InvoluteGeometricProperties { Standard = InvoluteSplineStandard.GOST6033 };
            var item = Assert.Single(SplineNameTable.GenerateStandardSizeList(input, true).DialogSizeItems, it => it.Name == "50✕2");

            var geometry = new InvoluteGeometricProperties { Standard = InvoluteSplineStandard.GOST6033, NominalSizeItemId = item.Id };
            geometry.ToleranceGOST6033.HubToleranceSelect = tolerance;
            var width = geometry.ToleranceGOST6033.HubToothWidth;
            foreach (var thick in new[] { ToothThick.Effective, ToothThick.Actual })
            {
                geometry.ToleranceGOST6033.ToothThickSelect = thick;
                geometry.SetUseValueFalse();
                geometry.UpdateDimensions();
                Assert.Equal(46, geometry.PitchDiameter.In_mm(), 6);
                Assert.Equal(es / 1000, width.UpperDev.In_mm(), 6);
                Assert.Equal((thick == ToothThick.Effective ? eie : ei) / 1000, width.LowerDev.In_mm(), 6);
            }
        }

        [Fact]
        public void Iso4156DeviationFForA40mmPitchDiameterIsMinus25Micrometres()
        {
            // ISO 4156-1 takes the fundamental deviations d, e, f, h from ISO 286 by pitch diameter.
            var formulas = new InvoluteGeometricProperties().FormulasISO416;
            Assert.Equal(3.1416 - 0.025, formulas.MaxEffectiveToothThick_mm(0.07, 40, 3.1416, ShaftToleranceISO4156.f), 6);
            Assert.Equal(3.1416 - 0.080, formulas.MaxEffectiveToothThick_mm(0.07, 40, 3.1416, ShaftToleranceISO4156.d), 6);
        }

        [Fact]
        public void Iso4156ToothHeightsAreHalfTheDifferencesOfTheirDiameters()
        {
            // The smallest ISO 4156 size, flat root: 6 teeth of module 0.25 on the pitch diameter 1.5.
            var geometry = new InvoluteGeometricProperties { Standard = InvoluteSplineStandard.ISO4156, NominalSizeItemId = 0 };
            geometry.SetUseValueFalse();
            Assert.Equal(1.5, geometry.PitchDiameter.In_mm(), 6);

            // Shaft: tip 1.7, root 1.2; hub: tip 1.3, root 1.8. Each addendum and dedendum runs
            // from the pitch circle, and each tooth height is their sum.
            Assert.Equal((1.7 - 1.5) / 2, geometry.ShaftAddendum.In_mm(), 6);
            Assert.Equal((1.5 - 1.2) / 2, geometry.ShaftDedendum.In_mm(), 6);
            Assert.Equal((1.7 - 1.2) / 2, geometry.ShaftToothHeight.In_mm(), 6);
            Assert.Equal((1.5 - 1.3) / 2, geometry.HubAddendum.In_mm(), 6);
            Assert.Equal((1.8 - 1.5) / 2, geometry.HubDedendum.In_mm(), 6);
            Assert.Equal((1.8 - 1.3) / 2, geometry.HubToothHeight.In_mm(), 6);
        }

        [Fact]
        public void SerrationDefaultChamfersAreAFifthOfTheModule()
        {
            var input = new SplineJointInput();
            input.GeometricProperties.SplineType = SplineType.Serration;
            var geometry = new SerrationGeometricProperties { Standard = SerrSplineStandard.DIN5481 };
            geometry.Module.Set(1.25);
            input.GeometricProperties.Geometry = geometry;

            SplineGeometry.InitializeDefaultInput(input);

            // 0.2 * m = 0.25 mm on every tip and root, not rounded away to nothing.
            Assert.Equal(0.25, input.ChamferInput.ShaftToothTip.Length.Value, 6);
            Assert.Equal(0.25, input.ChamferInput.ShaftToothRoot.Rounding.Value, 6);
            Assert.Equal(0.25, input.ChamferInput.HubToothTip.Length.Value, 6);
            Assert.Equal(0.25, input.ChamferInput.HubToothRoot.Rounding.Value, 6);
        }

        [Fact]
        public void Gost21425RecalculationFollowsTheNewTorque()
        {
            // A straight 6 x 23 x 26 spline checked by GOST 21425.
            var input = new SplineJointInput();
            input.GeometricProperties.SplineType = SplineType.Straight;
            input.GeometricProperties.Geometry = new StraightGeometricProperties();
            var calc = new StressCalcGOST21425();
            input.StrengthInput.CalculationMethod = calc;
            calc.LoadIntermediate(input);
            calc.Calculate(CalculationMode.Check);
            var sigma = calc.Input.Stress.StressCalculatedSigma.Value;

            // The user doubles the torque and recalculates: the stress doubles with it.
            calc.Input.Loads.Torque_T.Set(2 * calc.Input.Loads.Torque_T.Value);
            calc.Calculate(CalculationMode.Check);

            Assert.Equal(2 * sigma, calc.Input.Stress.StressCalculatedSigma.Value, 6);
        }

        [Fact]
        public void NiemannBrittleHubSafetyIsPermissibleOverMaximumPressure()
        {
            var calc = new StressCalcNiemann();
            calc.Input.Geometry.TeethNumber_z.Set(6);
            calc.Input.Geometry.HubTipDiam.Set(24);
            calc.Input.Material.MaterialPropHub = MaterialProp.Sprode;
            calc.Calculate(CalculationMode.Check);
            var output = calc.Output;

            // The flanks bear between the shaft tip 26 and the hub tip 24: hw = 1 mm.
            Assert.Equal(1, output.WirkHeight_hw.Value, 6);
            // Brittle hub: fL * fs * Rm = 1 * 1 * 600 MPa allowed against the pressure of the
            // maximum torque.
            Assert.Equal(600, output.FlankPressureHub_pmax.Value, 6);
            Assert.Equal(600 / output.FlankPressure_pmax.Value, output.FlankPressureSafetyHub, 6);
        }
    }
}
