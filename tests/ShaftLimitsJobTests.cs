/*
 * Tests the shaft at its limits. A zero diameter keeps the command open with a warning, and a good
 * value then builds. A shaft whose diameter turns zero fails to regenerate. The strength
 * calculation of the default shaft gives zero deflection at its supports, reactions that sum to
 * the whole load, and axial and torsion curves that match the values shown from them.
 */
using System.Collections.Generic;
using System.Linq;
using ExampleHost;
using TFlex.Gears.Plugin.Properties;
using TFlex.Gears.Plugin.ProxyObjects;
using TFlex.Gears.Plugin.Shaft;
using TFlex.Model;
using TFlex.Model.Model3D;
using Xunit;

namespace TFlex.Gears.Tests
{
    public class ShaftLimitsJobTests : JobTest
    {
        private const string Diameter = "Shaft geometry cylinder diameter";

        [Fact]
        public void AZeroDiameterIsBlockedWithTheLimitsMessageAndAGoodOneBuilds()
        {
            var command = Session.Start("Shaft");
            Assert.Empty(Session.Apply(command, new Dictionary<string, string> { [Diameter] = "0" }));
            Session.PressOk(command);

            // Still running after OK means the zero diameter was refused: no operation was added,
            // and a warning starting with the limits message was posted.
            Assert.True(command.IsRunning);
            Assert.Empty(Session.Document.GetObjects().OfType<ExternalOperation>());
            Assert.Contains(Session.Document.Diagnostics, message => message.Type == DiagnosticsMessageType.Warning
                && message.Text.StartsWith(Resources.IDS_Shaft_Geometry_RealParameterErrorMessage));

            // The same running command takes the good value, and the second OK finishes it.
            Assert.Empty(Session.Apply(command, new Dictionary<string, string> { [Diameter] = "60" }));
            Session.PressOk(command);

            Assert.False(command.IsRunning);
            var operation = Assert.Single(Session.Document.GetObjects().OfType<ExternalOperation>());
            Assert.NotNull(Assert.IsType<ShaftOperation>(operation.ConstObject).ShaftFragment.Value);
        }

        [Fact]
        public void AShaftWhoseDiameterTurnedZeroIsNotRebuilt()
        {
            var command = Session.Start("Shaft");
            Assert.Empty(Session.Apply(command, new Dictionary<string, string> { [Diameter] = "60" }));
            Session.PressOk(command);
            var operation = Assert.Single(Session.Document.GetObjects().OfType<ExternalOperation>());
            // True here confirms the shaft regenerates while intact, so the later false comes from
            // the zero diameter alone.
            Assert.True(operation.Regenerate(true));

            // The diameter is set to zero on the input of the operation's VolatileObject, and
            // Regenerate must then report failure.
            var step = (TFlex.Gears.Plugin.Shaft.CylinderStepInput)((ShaftOperation)operation.VolatileObject).Input.Geometry.OuterShaftSteps.List.Single().Body;
            step.Diameter.Set(0);

            Assert.False(operation.Regenerate(true));
        }

        /// <summary>
        /// The default shaft (one step, 100 long) on its default supports at 10 and 50, with one
        /// load of 1000 at 30.
        /// </summary>
        private static ShaftStrengthCalculator Strength(LoadTypes load, double supportAt = 50)
        {
            var input = new ShaftInput(null);
            // List[1] is the second support, moved to supportAt. The pointed load at 30 is the
            // single load, so the Single cast to LoadInput holds.
            input.Strength.Supports.List[1].StartPointCoordinate.Set(supportAt);
            input.Strength.Loads.AddNewLoad(30, LoadInputType.Pointed, load);
            ((LoadInput)input.Strength.Loads.List.Single()).NominalLoadValue.Set(1000);
            return input.StrengthCalculation;
        }

        [Fact]
        public void AShaftDoesNotBendAtASupportOnItsEnd()
        {
            // Support moved to 100, the shaft's end.
            var deflection = Strength(LoadTypes.RadialForce, 100).Epures_XY.Deflection;
            var most = deflection.Max(System.Math.Abs);

            // The grid has a point every 0.1 mm up to 99.9: the support at 10 is point 100, the one
            // at the shaft end is taken at the last point.
            Assert.True(most > 0);
            // most > 0 is checked first so the relative bounds are not trivially met. Index 100 on
            // the 0.1 mm grid is 10 mm, the first support. Both supports only need to stay under
            // 1% of the largest deflection, since grid values come near zero without reaching it.
            Assert.True(System.Math.Abs(deflection[100]) < 1e-2 * most);
            Assert.True(System.Math.Abs(deflection.Last()) < 1e-2 * most);
        }

        [Fact]
        public void TheSupportsCarryTheWholeOfADistributedLoad()
        {
            // 1000 N spread over 40 mm about 30, between the default supports at 10 and 50.
            var input = new ShaftInput(null);
            input.Strength.Loads.AddNewLoad(30, LoadInputType.Continious, LoadTypes.RadialForce);
            var load = (ContinuiousLoadInput)input.Strength.Loads.List.Single();
            // 0.04 is the 40 mm of the comment above. Recalculate runs after length and value are
            // set, and before the calculation is read.
            load.Length.Set(0.04);
            load.NominalLoadValue.Set(1000);
            load.Recalculate();

            var strength = input.StrengthCalculation;
            // The reactions of both planes are summed. The result is taken as an absolute value,
            // so only its size of 1000, the whole load, is checked, not its sign.
            var reactions = strength.SupportsXY.Sum(s => s.TotalResistance) + strength.SupportsXZ.Sum(s => s.TotalResistance);
            Assert.Equal(1000, System.Math.Abs(reactions), 6);
        }

        [Fact]
        public void TensionAndTwistAreShownAsTheirCurvesAreBuilt()
        {
            var tension = Strength(LoadTypes.AxialForce);
            // At 20 mm, between the fixed support and the load: the curve and a value read there agree.
            var curve = tension.AxialEpure.SelectEpure(EpureTypeResult.TensionForce)[200];
            Assert.NotEqual(0, curve, 6);
            Assert.Equal(curve, tension.GetValuesForGraphIllustration(EpureTypeResult.TensionForce, StrengthResultPlane.Summed, 0.02), 6);

            // The twist angle is built in degrees and shown in degrees.
            var twist = Strength(LoadTypes.Torque).TorsionEpure;
            Assert.NotEqual(0, twist.TwistAngle.Last(), 9);
            // The last twist angle must be nonzero and equal to the shown curve's last value, so
            // no unit conversion happens between building and showing.
            Assert.Equal(twist.TwistAngle.Last(), twist.SelectEpure(EpureTypeResult.TwistAngle).Last(), 9);
        }
    }
}
