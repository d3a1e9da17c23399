using System.Collections.Generic;
using System.IO;
using System.Linq;
using TFlex.Gears.Plugin;
using TFlex.Gears.Plugin.Properties;
using TFlex.Gears.Plugin.Worm;
using TFlex.Gears.Worm;
using TFlex.Gears.Worm.Calculation;
using TFlex.Model.Model3D;
using Xunit;

namespace TFlex.Gears.Tests
{
    /// <summary>
    /// The worm gearing job's pair (z₂ = 42, m = 4, a = 100) under the calculation standard the
    /// user picks on its panel, recalculated as the panel and the report do.
    /// </summary>
    public class WormCalculationTests : JobTest
    {
        private WormGearPair Run(string calcStandard)
        {
            var command = Session.Start("WormGearing");
            Assert.Empty(ExampleHost.Session.Apply(command, new Dictionary<string, string>
            {
                ["Worm gearing wheel"] = "42",
                ["Worm gearing geometry calc standard"] = "Worm gearing geometry calc standard " + calcStandard,
            }));
            ExampleHost.Session.PressOk(command);
            return (WormGearPair)Session.Document.GetObjects().OfType<ExternalOperation>().Single().ConstObject;
        }

        /// <summary>
        /// DIN 3975: the wheel's depth is h₂ = (dₐ₂ − d𝒻₂)/2 = (176 − 158.4)/2. GOST 19650: the worm
        /// face width is b₁ = 2·√((dₐₑ₂/2)² − (a − dₐ₁/2)²) + πm/2 = 2·√(89² − 78²) + 2π.
        /// </summary>
        [Theory]
        [InlineData("din", 8.8, 82.462)]
        [InlineData("gost", 8.8, 92.004)]
        public void StandardGivesTheWheelDepthAndTheWormFaceWidth(string standard, double wheelDepth, double wormFaceWidth)
        {
            var geometry = new CalculatedWormGearData(Run(standard), Session.Document)
                .Recalculate(WormCalculationOptions.Intermediate, false).WormGearData.WormStandardGeometricalParameters;

            Assert.Equal(wheelDepth, geometry.Depth.ReferenceToothDepth_h.Wheel, 1e-3);
            Assert.Equal(wormFaceWidth, geometry.FaceWidth.WormFaceWidth_b1.Value, 1e-3);
        }

        /// <summary>
        /// A reference wear intensity the user enters (in the table's unit of 1e-10) is the one
        /// every strength run uses and shows, however often the pair is recalculated.
        /// </summary>
        [Fact]
        public void UserWearIntensitySurvivesRecalculation()
        {
            var pair = Run("iso");
            var wearIntensity = pair.Input.StrengthInput.IsoAndDin.Coeff.WearLoadCapacityTab.ReferenceWearIntensity_JOT;
            wearIntensity.UseValue = true;
            wearIntensity.Value = 5;
            var calculation = new CalculatedWormGearData(pair, Session.Document);

            calculation.Recalculate(WormCalculationOptions.StrengthIsoDin, false);
            var strength = calculation.Recalculate(WormCalculationOptions.StrengthIsoDin, false).StrengthIsoDin;

            Assert.Equal(5, wearIntensity.Value, 1e-9);
            Assert.Equal(5, strength.OutputWindows.Coefficient.WearLoadCapacityTab.ReferenceWearIntensity_JOT.Value, 1e-9);
        }

        /// <summary>
        /// DIN 3996 asks for a wheel facewidth of b₂H = 2·√((dₘ₁/2)² − (a − dₑ₂/2)²) + mₓ =
        /// 2·√(16² − 10²) + 4; the DIN pair's wheel rim (24.98) is narrower, which puts p*ₘ and h*
        /// out of the standard's range.
        /// </summary>
        [Fact]
        public void DinStrengthFlagsAWheelNarrowerThanItsRequiredFacewidth()
        {
            var pair = Run("din");
            pair.Input.StrengthInput.Standard = WormStrengthStandard.Din3996;

            var physical = new CalculatedWormGearData(pair, Session.Document)
                .Recalculate(WormCalculationOptions.StrengthIsoDin, false).StrengthIsoDin.DynamicParam.PhysicalParam;

            Assert.Equal(28.980, physical.RadbreiteByDin_b2H, 1e-3);
            Assert.False(physical.MeanHertzianStress_pstarm.ValidRangeByStandard);
            Assert.False(physical.MeanLubricantFilmThickness_hstar.ValidRangeByStandard);
        }

        /// <summary>
        /// The copies of a GOST 19650 pair that the wheel profiles are cut from keep the pair's
        /// generating tool (m₀ = 4, q₀ = 9).
        /// </summary>
        [Fact]
        public void GostCutterCopiesKeepTheToolRack()
        {
            var gearData = new CalculatedWormGearData(Run("gost"), Session.Document)
                .Recalculate(WormCalculationOptions.Intermediate, false).WormGearData;
            var geometry = gearData.WormStandardGeometricalParameters;

            var copies = new WheelOffsetParam(geometry, gearData.WormTypeModelData, geometry);

            Assert.Equal(4, copies.TypeModelDataByWormCutter.ToolGost.Module_m0, 9);
            Assert.Equal(9, copies.TypeModelDataByWormCutter.ToolGost.DiameterQuotient_q0, 9);
            Assert.Equal(4, copies.GeomParamByWormCutter.ToolGost.Module_m0, 9);
        }

        /// <summary>
        /// The main-parameters chapter of a cylindrical GOST 19650 pair holds the generating
        /// contour, also when the globoid standard the input keeps from an earlier choice is AGMA.
        /// </summary>
        [Fact]
        public void GostReportHoldsTheGeneratingContourWhateverTheGloboidStandard()
        {
            var pair = Run("gost");
            pair.Input.GeometryInput.GloboidWormCalcStandard = GloboidWormCalcStandard.AGMA6135A02;
            var data = new CalculatedWormGearData(pair, null).Recalculate(WormCalculationOptions.Intermediate, false);
            var builder = ReportTemplateBuilder.NewInstance();
            new MainParamsReport().FillReport(builder, pair.Input, data);

            string html;
            using (var export = new FastReport.Export.Html.HTMLExport { SinglePage = true })
            using (var stream = new MemoryStream())
            {
                builder.Build().Export(export, stream);
                html = System.Text.Encoding.UTF8.GetString(stream.ToArray());
            }

            Assert.Contains(Resources.IDS_WormGearing_Report_SourceGenerateContour_Title, html);
        }
    }
}
