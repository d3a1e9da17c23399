/*
 * Runs the key and spline calculations straight from input objects, with no command or panel. Each
 * test builds its own input, sets the fields its case needs and reads back a table row, a drawing
 * report value or a size list. The key tests pass the same input first through
 * CalculationKeyTypeModelData and then, with that result, through GetTableData. The spline tests
 * find a size by its displayed name, through SizeId or the size list, and call SetUseValueFalse on
 * the geometry before reading values from it.
 */
using System.Linq;
using TFlex.Gears.Plugin.Key;
using TFlex.Gears.Plugin.KeyJoints;
using TFlex.Gears.Plugin.Machinery;
using TFlex.Gears.Plugin.Spline;
using TFlex.Gears.Plugin.SplineJoints;
using Xunit;

namespace TFlex.Gears.Tests
{
    /// <summary>
    /// Plain slips on the key and spline jobs' paths, each run on an input that reaches
    /// the slip.
    /// </summary>
    public class SlipsTests : PluginTest
    {
        /// <summary>
        /// Each case pairs a standard with the width and assembly height of the row a 630 mm shaft
        /// lands on; GOST 24069 and DIN 271 expect the same values, as do GOST 24070 and DIN 268.
        /// </summary>
        [Theory]
        [InlineData(StandardForTangentialKey.GOST24069, 42.0, 157.1)]
        [InlineData(StandardForTangentialKey.GOST24070, 63.0, 189.0)]
        [InlineData(StandardForTangentialKey.DIN268, 63.0, 189.0)]
        [InlineData(StandardForTangentialKey.DIN271, 42.0, 157.1)]
        public void TangentialKeyForA630mmShaftTakesTheLastRowOfTheTable(StandardForTangentialKey standard, double width, double assemblyHeight)
        {
            var input = new KeyJointInput();
            input.CommonParameters.KeyType = KeyType.Tangential;
            input.Tangential.Model.StandardForTangentialKey = standard;
            // StandardConstrains runs once the standard is set, and the 630 mm diameter is set
            // only after it.
            input.Tangential.StandardConstrains();
            input.Tangential.Assembly.ShaftDiameter.Set(630.0);

            // GetTableData takes both the computed model data and the input it came from.
            var data = KeyModelDataCalculation.CalculationKeyTypeModelData(input);
            var table = KeyModelDataCalculation.GetTableData(data, input);

            Assert.Equal(width, table.KeyWidthTableData);
            // The width is compared exactly, as a table value; the assembly height only to six
            // decimal places.
            Assert.Equal(assemblyHeight, data.KeyModelData.TangentialKeyAssemblyHeight, 6);
            // The chamfer ranges of the panel are looked up by the width of the same row.
            Assert.Equal(width, CommonCommands.GetTangentialKeyWidth(standard, input.Tangential.Assembly.AreConditionsSevere, 630.0));
        }

        /// <summary>
        /// Both series expect the same first row.
        /// </summary>
        [Theory]
        [InlineData(WoodruffKeyTypeSeries.Series1)]
        [InlineData(WoodruffKeyTypeSeries.Series2)]
        public void WoodruffKeyForAShaftOfTheFirstTableRowTakesThatRow(WoodruffKeyTypeSeries series)
        {
            var input = new KeyJointInput();
            input.CommonParameters.KeyType = KeyType.Woodruff;
            input.Woodruff.Model.Standard = StandardForWoodruffKey.GOST24071;
            input.Woodruff.Assembly.WoodruffKeyTypeSeries = series;
            // 3.5 mm lies inside the 3 to 4 mm range of that row.
            input.Woodruff.Assembly.ShaftDiameter.Set(3.5);

            var table = KeyModelDataCalculation.GetTableData(KeyModelDataCalculation.CalculationKeyTypeModelData(input), input);

            // GOST 24071 gives a 1x1.4x4 key for shafts of 3 to 4 mm.
            Assert.Equal(new[] { 1.0, 1.4, 4.0 }, new[] { table.KeyWidthTableData, table.KeyHeightTableData, table.KeyDiameterTableData });
        }

        [Fact]
        public void SplineReportDataGivesTheDimensionOverBallsAndTheSpanFromTheInspectionTables()
        {
            // The size is found by its displayed name, including the ✕ sign, and the geometry
            // keeps only its id.
            var din = new InvoluteGeometricProperties { Standard = InvoluteSplineStandard.DIN5480, NominalSizeItemId = SizeId(InvoluteSplineStandard.DIN5480, "40✕2✕18") };
            din.SetUseValueFalse();
            // DIN 5480 40x2x18: M1 over balls of 4.5 mm on the shaft, M2 between balls of 3.5 mm in the hub.
            Assert.Equal(45.1365, new InvoluteGeometricProperties.DrawingReportData(din, JointPart.Shaft).MeasureBtwBallsOrPins.Nominal, 6);
            Assert.Equal(32.739, new InvoluteGeometricProperties.DrawingReportData(din, JointPart.Hub).MeasureBtwBallsOrPins.Nominal, 6);

            var gost = new InvoluteGeometricProperties { Standard = InvoluteSplineStandard.GOST6033, NominalSizeItemId = SizeId(InvoluteSplineStandard.GOST6033, "50✕2") };
            gost.SetUseValueFalse();
            var shaft = new InvoluteGeometricProperties.DrawingReportData(gost, JointPart.Shaft);
            // GOST 6033 50x2: span W over 5 teeth, beside Ma over balls.
            Assert.Equal(27.5276, shaft.MeasureOnToothChord.Nominal, 6);
            Assert.Equal(53.8098, shaft.MeasureBtwBallsOrPins.Nominal, 6);
        }

        [Fact]
        public void Gost6033SizeListOfTheChosenRangesHoldsEveryRowOfThem()
        {
            var input = new SplineJointInput();
            input.GeometricProperties.SplineType = SplineType.Involute;
            // Both selection flags are off, and the first diameter and module ranges are chosen.
            input.GeometricProperties.Geometry = new InvoluteGeometricProperties
            {
                Standard = InvoluteSplineStandard.GOST6033,
                SelectGostByModule = false,
                RecomendedSizes = false,
                DiameterRange = RangeNumber.First,
                ModuleRange = RangeNumber.First,
            };

            var names = SplineNameTable.GenerateStandardSizeList(input, false).DialogSizeItems.Select(it => it.Name).ToList();

            // The first rows of the first diameter and module ranges, one after the other.
            Assert.Equal(new[] { "4✕0.5", "5✕0.5", "5✕0.6", "6✕0.5" }, names.Take(4));
        }

        /// <summary>
        /// Builds a throwaway involute joint input holding only the standard, lists its sizes with
        /// the second argument true, and returns the Id of the item with that name; Single throws
        /// if no item or more than one matches, so a misspelled name fails the calling test here.
        /// </summary>
        private static int SizeId(InvoluteSplineStandard standard, string name)
        {
            var input = new SplineJointInput();
            input.GeometricProperties.SplineType = SplineType.Involute;
            input.GeometricProperties.Geometry = new InvoluteGeometricProperties { Standard = standard };
            return SplineNameTable.GenerateStandardSizeList(input, true).DialogSizeItems.Single(it => it.Name == name).Id;
        }
    }
}
