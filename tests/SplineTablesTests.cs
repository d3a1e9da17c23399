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
    public class SplineTablesTests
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
        public void Iso4156DeviationFForA40mmPitchDiameterIsMinus25Micrometres()
        {
            // ISO 4156-1 takes the fundamental deviations d, e, f, h from ISO 286 by pitch diameter.
            var formulas = new InvoluteGeometricProperties().FormulasISO416;
            Assert.Equal(3.1416 - 0.025, formulas.MaxEffectiveToothThick_mm(0.07, 40, 3.1416, ShaftToleranceISO4156.f), 6);
            Assert.Equal(3.1416 - 0.080, formulas.MaxEffectiveToothThick_mm(0.07, 40, 3.1416, ShaftToleranceISO4156.d), 6);
        }
    }
}
