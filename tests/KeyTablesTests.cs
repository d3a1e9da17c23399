using System.Linq;
using TFlex.Gears.Plugin;
using TFlex.Gears.Plugin.Key;
using TFlex.Gears.Plugin.KeyJoints;
using Xunit;

namespace TFlex.Gears.Tests
{
    /// <summary>
    /// The key joint's choice of key size rests on the standard tables: these go through the joint's
    /// own inputs, as the dialog does, for a given shaft diameter.
    /// </summary>
    public class KeyTablesTests : PluginTest
    {
        [Fact]
        public void ParallelKeyJointPicks8x7WithItsKeywaysAndLengthsForA25mmShaft()
        {
            var input = new KeyJointParallelKeyInput();
            input.Model.StandardForParallelKey = StandardForParallelKey.GOST23360;
            input.Assembly.ShaftDiameter.Set(25.0);
            input.Assembly.IgnoreKeyLengthCalculation = true;

            input.Assembly.AvailableGauges = input.CollectGauges(false);
            input.Assembly.GaugeNumber = 0;

            var gauge = Assert.Single(input.Assembly.AvailableGauges);
            Assert.Equal("8x7", gauge.KeyName);
            Assert.Equal(4.0, input.GetCurrentParallelShaftKeywayHeight(gauge.OrdinalNumber));
            Assert.Equal(3.3, input.GetCurrentParallelHubKeywayHeight(gauge.OrdinalNumber));
            var lengths = input.CollectLengths();
            Assert.Equal(18.0, lengths.First());
            Assert.Equal(90.0, lengths.Last());
        }

        [Fact]
        public void WoodruffKeyJointPicksTheKeyOfTheChosenSeriesForA15mmShaft()
        {
            var input = new KeyJointWoodruffKeyInput();
            input.Model.Standard = StandardForWoodruffKey.GOST24071;
            input.Assembly.ShaftDiameter.Set(15.0);

            input.Assembly.WoodruffKeyTypeSeries = WoodruffKeyTypeSeries.Series1;
            var torque = Assert.Single(input.CollectGauges(false));
            input.Assembly.WoodruffKeyTypeSeries = WoodruffKeyTypeSeries.Series2;
            var fixing = Assert.Single(input.CollectGauges(false));

            Assert.Equal("4x7.5x19", torque.KeyName);
            Assert.Equal(6.0, input.GetCurrentWoodruffShaftKeywayHeight(torque.OrdinalNumber));
            Assert.Equal("3x5x13", fixing.KeyName);
        }

        [Fact]
        public void TangentialKeyIsAsThickAsTheStandardSaysForTheShaft()
        {
            Assert.Equal(9.0, CommonCommands.GetTangentialKeyWidth(StandardForTangentialKey.GOST24069, false, 100));
            Assert.Equal(20.0, CommonCommands.GetTangentialKeyWidth(StandardForTangentialKey.DIN271, false, 300));
            Assert.Equal(30.0, CommonCommands.GetTangentialKeyWidth(StandardForTangentialKey.DIN268, false, 300));
            Assert.Equal(30.0, CommonCommands.GetTangentialKeyWidth(StandardForTangentialKey.GOST24070, false, 300));
            // Between two rows, the heavy series takes the larger key, as the normal series does.
            Assert.Equal(11.0, CommonCommands.GetTangentialKeyWidth(StandardForTangentialKey.DIN268, false, 105));
        }

        /// <summary>
        /// A custom key offers no standard fits, so a change of fit leaves its sizes without a fit
        /// name and the recalculation goes on to the limits.
        /// </summary>
        [Theory]
        [InlineData(KeyType.Cylindrical)]
        [InlineData(KeyType.Woodruff)]
        public void ACustomKeyTakesAChangeOfFit(KeyType keyType)
        {
            var input = new KeyJointInput();
            input.CommonParameters.KeyType = keyType;
            input.Cylindrical.Model.KeyCreationType = KeyCreationType.Custom;
            input.Woodruff.Model.KeyCreationType = KeyCreationType.Custom;
            var data = new KeyJointIntermediateRecalculationData { Binding = new ShaftHubAssemblyInfo(null, null, null, null, null) };
            data.Options.TypeOfFitChanged = true;
            data.KeyTypeModelData = KeyModelDataCalculation.CalculationKeyTypeModelData(input);

            input.RecalculateStandardItems(data);

            var diameter = keyType == KeyType.Cylindrical ? input.Cylindrical.Tolerances.Parameters.KeyDiameter : input.Woodruff.Tolerances.Parameters.KeyDiameter;
            Assert.Equal("", diameter.Name);
            Assert.True(diameter.NominalValue.Value > 0);
            Assert.Equal(diameter.NominalValue.Value, diameter.UpperLimitValue.Value, 9);
        }

        /// <summary>
        /// A fit below nominal (h9 on 10 mm is 0/-0.036) puts the lower limit below the nominal and
        /// the mean halfway between the limits, for a default fit and for a named one alike.
        /// </summary>
        [Fact]
        public void AFitBelowNominalGivesLimitsAroundItsMean()
        {
            var byDefault = new ParameterTolerances { Nominal = 10.0 };
            byDefault.NominalValue.Set(10.0);
            byDefault.AvailableTolerances.Add("h9");
            byDefault.ResetIfEmpty(true, true);
            var byName = new ParameterTolerances { Nominal = 10.0, Name = "h9" };
            byName.ResetIfEmpty(false, false);

            foreach (var tolerance in new[] { byDefault, byName })
            {
                Assert.Equal(9.964, tolerance.LowerLimitValue.Value, 9);
                Assert.Equal(10.0, tolerance.UpperLimitValue.Value, 9);
                Assert.Equal(9.982, tolerance.MeanValue.Value, 9);
            }
        }
    }
}
