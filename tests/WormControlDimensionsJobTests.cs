using System.Collections.Generic;
using System.Linq;
using TFlex.Gears.Plugin.Worm;
using TFlex.Gears.Worm;
using TFlex.Model.Model3D;
using Xunit;

namespace TFlex.Gears.Tests
{
    public class WormControlDimensionsJobTests : JobTest
    {
        /// <summary>
        /// The control-dimensions button of the worm panel recalculates the pair with the control
        /// option and opens the window of the standard; DIN is the default standard.
        /// </summary>
        [Fact]
        public void DinControlDimensionsAreComputedWithTheirLimits()
        {
            var command = Session.Start("WormGearing");
            ExampleHost.Session.Apply(command, new Dictionary<string, string> { ["Worm gearing wheel"] = "42" });
            ExampleHost.Session.PressOk(command);
            var pair = (WormGearPair)Session.Document.GetObjects().OfType<ExternalOperation>().Single().ConstObject;
            Assert.Equal(StandardParametersType.Din, pair.Input.StandardControllInput.Standard);

            var din = new CalculatedWormGearData(pair, Session.Document).Recalculate(WormCalculationOptions.StandardControll, false).StandardControll.Din;

            Assert.Equal(42.679, din.DimensionByRoll.Worm, 3);
            Assert.True(din.DimensionByRoll.Wheel > 0 && din.Chord.Worm > 0 && din.Chord.Wheel > 0);
            Assert.True(din.DimensionByRollMin.Worm < din.DimensionByRollMax.Worm && din.DimensionByRollMax.Worm < din.DimensionByRoll.Worm);
        }

        /// <summary>
        /// GOST 3674: the worm's height to the chord is h̅ₐ₁ = hₐ₁ + 0.5·s̅ₐ₁·tan(0.5·asin(s̅ₐ₁·sin²γ/d₁)),
        /// with s̅ₐ₁ = 2π·cos γ = 6.0956, γ = 14.036° and d₁ = 32 for the job's pair.
        /// </summary>
        [Fact]
        public void GostWormHeightToTheChordDividesByTheReferenceDiameter()
        {
            var command = Session.Start("WormGearing");
            ExampleHost.Session.Apply(command, new Dictionary<string, string> { ["Worm gearing wheel"] = "42" });
            ExampleHost.Session.PressOk(command);
            var pair = (WormGearPair)Session.Document.GetObjects().OfType<ExternalOperation>().Single().ConstObject;
            pair.Input.StandardControllInput.Standard = StandardParametersType.Gost;

            var gost = new CalculatedWormGearData(pair, Session.Document).Recalculate(WormCalculationOptions.StandardControll, false).StandardControll.Gost;

            Assert.Equal(6.0956, gost.ChordWorm, 4);
            Assert.Equal(4.0171, gost.HeightChordWorm, 4);
        }
    }
}
