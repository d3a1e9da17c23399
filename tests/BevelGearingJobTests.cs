using System;
using System.Collections.Generic;
using System.Linq;
using TFlex.Gears.Plugin;
using TFlex.Gears.Plugin.Bevel;
using TFlex.Gears.Plugin.Machinery;
using TFlex.Model;
using TFlex.Model.Model3D;
using Xunit;

namespace TFlex.Gears.Tests
{
    /// <summary>
    /// The bevel gearing job from OK on: its panel is WPF, so the tests give the pair the panel
    /// would hold (given values, computed by the plug-in) and run what CreateBevelGearingCommand.OnOk
    /// runs after the panel has saved its input.
    /// </summary>
    public class BevelGearingJobTests : JobTest
    {
        /// <summary>A second plug-in that hears of each document the host opens (the part files the editors edit).</summary>
        private sealed class OpenedDocuments : PluginFactory
        {
            public List<Document> Documents { get; } = new List<Document>();
            public override Guid ID { get; } = Guid.NewGuid();
            public override string Name => nameof(OpenedDocuments);
            public override TFlex.Plugin CreateInstance() => new Listener(this);

            private sealed class Listener : TFlex.Plugin
            {
                private readonly OpenedDocuments _factory;
                public Listener(OpenedDocuments factory) : base(factory) { _factory = factory; }
                protected override void DocumentOpenEventHandler(DocumentEventArgs args) => _factory.Documents.Add(args.Document);
            }
        }

        /// <summary>The pair as the panel leaves it: 20 pinion teeth, ratio 2, module 4, both gears built, computed once.</summary>
        private BevelGearPair PanelPair(CreateBevelGearingCommand command, CalcStandard standard)
        {
            var pair = command.CreateNewGearPair();
            pair.Parameters.GeometryCalcInput.CalcStandard = standard;
            pair.Parameters.GeometryCalcInput.BuildType3D = BuildType3D.PinionAndGear;
            pair.Parameters.GeometryCalcInput.Module.Set(4);
            pair.Parameters.MainGearingInput.PinionTeethNumber.Set(20);
            pair.Parameters.MainGearingInput.GearRatio.Set(2);
            pair.InitChangeHandler(Session.Document, null);
            new CalculatedBevelGearData(pair, Session.Document).Recalculate();
            return pair;
        }

        [Theory]
        [InlineData(CalcStandard.Gost19624_74_19326_73)]
        [InlineData(CalcStandard.ISO23509)]
        public void OkBuildsThePairWithBothGearsEditedToTheComputedSizes(CalcStandard standard)
        {
            var opened = new OpenedDocuments();
            Application.LoadPlugin(opened);
            var document = Session.Document;
            var command = new CreateBevelGearingCommand(Session.Plugin, document);
            var panelPair = PanelPair(command, standard);

            // CreateBevelGearingCommand.OnOk after _propWindowHandler.SaveInput()/Cleanup()
            BevelGearPair pair = command.CreateNewGearPair();
            pair.DeepAssign(panelPair);
            pair.UpdateChangeHandler(panelPair.DocumentChangeHandler);
            Assert.True(LongBuildGearChecker.Check(pair));
            DocumentChangesHandler docHandler = pair.DocumentChangeHandler;
            docHandler.BeginChanges();
            var builder = new BevelGearsBuilder(pair, document, Session.Plugin);
            builder.CreateGearing();
            GearingAndJointHelper.UpdateLinkedExternalOperations(builder.ExternalOperation, document, docHandler);
            docHandler.EndChanges(builder.ExternalOperation);

            var operation = Assert.Single(document.GetObjects().OfType<ExternalOperation>());
            var built = Assert.IsType<BevelGearPair>(operation.ConstObject);
            var fragments = new[] { built.PinionFragment.Value, built.WheelFragment.Value };
            Assert.All(fragments, Assert.NotNull);
            Assert.NotNull(built.PinionPitchConeTipLSC.Value);
            Assert.NotNull(built.WheelPitchConeTipLSC.Value);
            Assert.Equal(fragments, document.GetMachineryGroup().Items.OfType<Fragment3D>());
            Assert.Empty(Session.Messages);

            var data = new CalculatedBevelGearData(built, document).ComputedBevelData.BevelGearData;
            var computed = new[] { data.BevelOutParameters.Pinion, data.BevelOutParameters.Wheel };
            var teeth = new[] { data.BevelStandardGeometricalParameters.TeethNumber.Pinion, data.BevelStandardGeometricalParameters.TeethNumber.Wheel };
            Assert.Equal(new[] { 20.0, 40.0 }, teeth);
            for (int gear = 0; gear < 2; gear++)
            {
                // the part document as the editor saved it, then the part file read back
                var edited = opened.Documents.First(d => d.FileName == fragments[gear].FilePath);
                Assert.Equal(computed[gear].PitchConeHeight, ((CoordinateNode3D)edited.GetObjectByName("AxisNode2")).Z.Value, 9);
                Assert.Equal(360 / teeth[gear], ((CircularArrayOperation)edited.GetObjectByName("TeethArray")).RotateStep.Value, 9);
                Assert.Equal(computed[gear].Sections.Count, ((LoftOperation)edited.GetObjectByName("ToothPath")).CountSections());
                var part = Application.OpenDocument(fragments[gear].FilePath, false, true);
                Assert.Equal(computed[gear].Sections.Count, part.GetObjects().OfType<WireGeometryProfile>().Count());
                part.Close();
            }
        }

        [Fact]
        public void RatioInputWithTheWheelTeethGivenWritesBackThePinionTeeth()
        {
            // the panel in ratio mode with the wheel's teeth entered: 40 teeth, ratio 2
            var pair = new CreateBevelGearingCommand(Session.Plugin, Session.Document).CreateNewGearPair();
            var input = pair.Parameters.MainGearingInput;
            input.BevelRatioInputType = BevelRatioInputType.Ratio;
            input.RatioToothSelectedModel = RatioToothSelectedModel.Gear;
            input.GearTeethNumber.Set(40);
            input.GearRatio.Set(2);
            pair.InitChangeHandler(Session.Document, null);
            new CalculatedBevelGearData(pair, Session.Document).Recalculate();

            Assert.Equal(20, input.PinionTeethNumber.Value);
            Assert.Equal(40, input.GearTeethNumber.Value);
        }

        [Fact]
        public void StrengthOfASteelPairHasTheSteelElasticityFactorAndFiniteContactSafety()
        {
            // the default material, which the library does not hold: the plug-in takes steel
            var pair = PanelPair(new CreateBevelGearingCommand(Session.Plugin, Session.Document), CalcStandard.ISO23509);

            // what the panel's strength results button runs before its window shows them
            var calculated = new CalculatedBevelGearData(pair, Session.Document);
            var options = BevelCalcOptions.None;
            calculated.FillSelectedStrengthAnalysisOption(ref options);
            calculated.Recalculate(options, isConeDistanceChangePossuble: true);
            var strength = calculated.ComputedBevelData.StrengthAnalysisIso;

            // ZE = sqrt(E / (2π(1 - ν²))) for two gears of E = 210000 MPa, ν = 0.29: 191 √MPa
            Assert.Equal(Math.Sqrt(210000 / (2 * Math.PI * (1 - 0.29 * 0.29))), strength.ContactStress.ZEFactor, 6);
            var contact = strength.Stresses.DriveSide;
            foreach (var value in new[] { contact.SigmaHContactStress.Pinion, contact.SHSafetyFactorContactStress.Pinion, contact.SHSafetyFactorContactStress.Wheel })
                Assert.InRange(value, double.Epsilon, double.MaxValue);
        }
    }
}
