using System.Collections.Generic;
using System.Linq;
using TFlex.Dialogs;
using TFlex.Gears.Plugin;
using TFlex.Gears.Plugin.ProxyObjects;
using TFlex.Gears.Plugin.Spring;
using TFlex.Model.Model3D;
using TFlex.Model.Units;
using Xunit;

namespace TFlex.Gears.Tests
{
    public class MachinerySpringJobTests : JobTest
    {
        /// <summary>The spring that the last run left in the document.</summary>
        private MachinerySpringOperation _spring;

        // F2 = 80 N, F1 = 20 N, h = 30 mm: c = (F2 - F1) / h = 2 N/mm, F3 within 84..107 N, D1 of 10..12 mm.
        private CompressionSpringGost13765Input RunWithEndurance(string endurance, params KeyValuePair<string, string>[] more)
        {
            var command = Session.Start("MachinerySpring");
            Assert.Empty(ExampleHost.Session.Apply(command, new Dictionary<string, string>
            {
                ["Compression spring geometry working deformation force"] = "80",
                ["Compression spring geometry pretension deformation force"] = "20",
                ["Compression spring geometry operating run"] = "30",
                ["Compression spring operation endurance"] = endurance,
            }.Concat(more)));
            ExampleHost.Session.PressOk(command);

            Assert.False(command.IsRunning);
            var spring = _spring = Session.Document.GetObjects().OfType<ExternalOperation>()
                .Select(operation => operation.ConstObject).OfType<MachinerySpringOperation>().Single();
            return Assert.IsType<CompressionSpringGost13765Input>(spring.Input.Data);
        }

        [Fact]
        public void OkLeavesTheSpringPickedFromTheStandardTable()
        {
            var data = RunWithEndurance("100000");

            // Class II: the 1.4 x 10 mm spring of GOST 13770, c1 = 59.26 N/mm.
            Assert.Equal(2, data.SpringRigidity_c.Value, 6);
            Assert.Equal(59.26, data.SingleTurnRigidity_c1.Value, 6);
            Assert.Equal(59.26 / 2, data.WorkingTurns_n.Value, 6);
        }

        [Fact]
        public void TheStoredEnergyOfTheSpringIsInJoules()
        {
            var data = RunWithEndurance("100000");

            // The 1.4 x 10 mm spring: F3 = 101 N, F0 = 10.1 N, s3 = 50.5 mm:
            // U = (F3 + F0) · s3 / 2 = 2805.275 N·mm = 2.805275 J.
            Assert.Equal(2.805275, data.MaxStoredEnergy_U.Unit.ConvertTo(StandardUnits.Energy.Joule, data.MaxStoredEnergy_U.Value), 6);
        }

        [Fact]
        public void TheMaximumForceOfThePickedSpringIsGiven()
        {
            var data = RunWithEndurance("100000");

            // The 1.4 x 10 mm spring of GOST 13770 takes F3 = 101 N at its maximum deformation.
            Assert.Equal(101, data.MaxDeformationForce_F3.Value, 6);
        }

        [Fact]
        public void TheWindingDirectionAndTheMaximumVelocityAreSetOnThePanel()
        {
            // Both controls are on the panel (the run fails on a control it cannot find).
            RunWithEndurance("100000",
                new KeyValuePair<string, string>("Compression spring geometry turns direction", "Compression spring geometry thread right direction"),
                new KeyValuePair<string, string>("Compression spring operation max velocity vmax", "4"));

            // The spring part is wound right-handed (winding 0; 1 is left-handed).
            var part = TFlex.Application.OpenDocument(_spring.SpringFragment.Value.FullFilePath, false);
            Assert.Equal(0, part.GetObjects().OfType<SpringOperation>().Single().Winding);
        }

        [Fact]
        public void AMaximumSpeedBelowTheCriticalSpeedMeansNoImpact()
        {
            var data = RunWithEndurance("100000");

            // vmax = 5 m/s against vk = 5.867 m/s of the 1.4 x 10 mm spring: the ratio is 0.85, not 852.
            Assert.Equal(5.8668, data.CriticalVelocity_vk.Value, 4);
            Assert.False(new SpringGOST13765TableSelection(data).ImpactionCheck);
        }

        [Fact]
        public void ACriticalSpeedEnteredInMetresPerMinuteIsComparedInMetresPerSecond()
        {
            var data = RunWithEndurance("100000");
            data.CriticalVelocity_vk = new DoubleDefaultUnitParameter(240, StandardUnits.Velocity.MeterPerMinute) { UseValue = true };

            // vmax = 5 m/s against vk = 240 m/min = 4 m/s: the ratio is 1.25, not 5 / 240.
            Assert.True(new SpringGOST13765TableSelection(data).ImpactionCheck);
        }

        [Fact]
        public void NoSpringWithinTheDiameterRangeStillGivesTheImpactCheck()
        {
            var data = RunWithEndurance("100000");
            data.OuterDiamLow = new DoubleDefaultUnitParameter(100, StandardUnits.Length.Millimeter);
            data.OuterDiamUpper = new DoubleDefaultUnitParameter(101, StandardUnits.Length.Millimeter);

            var selection = new SpringGOST13765TableSelection(data);

            // No table spring is 100..101 mm wide, so none is selected and vk reads 0: vmax = 5 m/s exceeds it.
            Assert.Null(selection.SelectedByUser);
            Assert.True(selection.ImpactionCheck);
        }

        [Fact]
        public void AFixedWorkingForceStillTakesASpringWithinTheClearanceWindow()
        {
            // The user unlocks F2 (F2 = 80 N fixed): F3 is still sought within F2 / (1 - δ), 84..107 N.
            var command = Session.Start("MachinerySpring");
            ExampleHost.Session.Controls(command).OfType<NumericInputControl>()
                .Single(c => c.Label == "Compression spring loads working deformation force f 2").LockState = CheckState.Unchecked;
            ExampleHost.Session.PressOk(command);

            var spring = Session.Document.GetObjects().OfType<ExternalOperation>()
                .Select(operation => operation.ConstObject).OfType<MachinerySpringOperation>().Single();
            var data = Assert.IsType<CompressionSpringGost13765Input>(spring.Input.Data);
            Assert.True(data.WorkingDeformationForce_F2.UseValue);
            Assert.Equal(59.26, data.SingleTurnRigidity_c1.Value, 6);
        }

        [Fact]
        public void TheSpringIndexIsTakenOnTheMeanDiameter()
        {
            var data = RunWithEndurance("100000");

            // The 1.4 x 10 mm spring: i = D / d = (10 - 1.4) / 1.4 = 6.143, not D1 / d = 7.143.
            Assert.Equal(8.6 / 1.4, data.SpringIndex_i.Value, 6);
        }

        [Fact]
        public void TheSolidLengthTakesOffTheGroundTurns()
        {
            var data = RunWithEndurance("100000");

            // The 1.4 x 10 mm spring: n1 = 31.63 turns, 0.5 + 0.5 of them ground:
            // l3 = (n1 + 1 - n3) · d = 31.63 · 1.4 = 44.282 mm, not (n1 + 1 - 2) · d = 42.882 mm.
            Assert.Equal(44.282, data.MaximalDeformationLength_l3.Value, 6);
        }

        [Fact]
        public void TheRopeSqueezeFactorComesFromTheSpringIndex()
        {
            var data = RunWithEndurance("100000");

            // The 1.4 x 10 mm spring: i = 8.6 / 1.4 = 6.143, so Δ = 1.005 - 0.005 · 0.143 = 1.00429, not s3 = 50.5.
            Assert.Equal(1.0042857, data.RopeSqueezeFactor_Delta.Value, 6);

            // A three-rope spring of d1 = 2 mm, D = 9 mm (i = 4.5, Δ = 1.021) and n = 60 / 2 = 30 turns:
            // l3 = (n + 1) · d1 · Δ = 63.302 mm and t = s3' + d1 · Δ = 3.042 mm.
            var selection = new SpringGOST13765TableSelection(data) { Type = SpringTypes.ThreeRope };
            selection.SelectedByUser = new SpringGOST13765TableSelection.SelectedSpringRowGOST13765(new CompressionSpringGOST133766to13376Row
            {
                MaxDeformationForce = 101, RodDiameter = 1, OuterDiameter = 10, SingleTurnRigidity = 60, MaxDeflectionOfSingleTurn = 1, RopeDiameter = 2,
            });
            Assert.Equal(63.302, selection.MaximalDeformationLength_l3.Value, 6);
            Assert.Equal(3.042, selection.SpringLoosePitch_t.Value, 6);
        }

        [Fact]
        public void TheStressFieldsCarryTheStressCaptions()
        {
            var command = Session.Start("MachinerySpring");
            var labels = ExampleHost.Session.Controls(command).OfType<NumericInputControl>().Select(c => c.Label).ToList();

            // Only the pretension force field is captioned as that force; τ1, τ2 and τ3 have captions of their own.
            Assert.Single(labels, label => label == "Compression spring geometry pretension deformation force");
            Assert.Contains(SpringGOST13765TableSelection.ElementNames.IDS_SpringCalculation_Gost13765Term_SpringStressByPreDeformation_tau1, labels);
            Assert.Contains(SpringGOST13765TableSelection.ElementNames.IDS_SpringCalculation_Gost13765Term_SpringStressByWorkingDeformation_tau2, labels);
            Assert.Contains(SpringGOST13765TableSelection.ElementNames.IDS_SpringCalculation_Gost13765Term_MaxTangentSpringStress_tau3, labels);
        }

        [Fact]
        public void ThePanelShowsTheSpringMass()
        {
            var command = Session.Start("MachinerySpring");
            var mass = ExampleHost.Session.Controls(command).OfType<NumericInputControl>()
                .Single(c => c.Label == "Compression spring factors spring mass");

            // The 1.4 x 10 mm spring: m = 19.25e-6 · D · d² · n1 = 19.25e-6 · 8.6 · 1.96 · 31.63 = 0.010263 kg, not 0.
            Assert.Equal(0.010263, mass.Value, 6);
        }

        [Fact]
        public void AnEnduranceBeyondClassTwoTakesAClassOneSpring()
        {
            var data = RunWithEndurance("10000000");

            // Class I: the 1.6 x 10 mm spring of GOST 13766, c1 = 108.5 N/mm.
            Assert.Equal(108.5, data.SingleTurnRigidity_c1.Value, 6);
        }
    }
}
