using System.Collections.Generic;
using System.Linq;
using TFlex.Gears.Plugin;
using TFlex.Gears.Plugin.Cylindrical;
using TFlex.Model;
using TFlex.Model.Model3D;
using Xunit;

namespace TFlex.Gears.Tests
{
    /// <summary>
    /// Jobs 1-7: the panels are WPF, so each test starts where the panel's OK goes on, on the pair
    /// that the command (or the mechanism's calculation) made, and runs the plug-in's generator
    /// as OK runs it.
    /// </summary>
    public class CylindricalGearingJobTests : JobTest
    {
        private Document Document => Session.Document;

        /// <summary>
        /// OK of a gearing panel or of a pinion command: in the change block of the pair's handler
        /// (made by the controls handler), the generator builds the pair, and the block is closed
        /// with the new operation.
        /// </summary>
        internal static ExternalOperation PressOk(Document document, GearPair pair)
        {
            pair.InitChangeHandler(document, false);
            var handler = pair.DocumentChangeHandler;
            handler.BeginChanges();
            var generator = new CylindricalGearGenerator(pair, document, null);
            Assert.True(generator.Run());
            handler.EndChanges(generator.ExternalOperation);
            return generator.ExternalOperation;
        }

        /// <summary>The tip radius that the part file's drawing connector holds.</summary>
        private static double PartHalfDa(Fragment3D fragment)
        {
            var part = new Document(fragment.FilePath);
            part.Load();
            var connector = part.GetLCSs().Single(GostDrawingConnector.IsValid).ConnectorParameters;
            return connector.GetRealValue(connector.Find(Constants.HalfDa));
        }

        /// <summary>
        /// The operation is in the document; each side the pair builds has its fragment in the
        /// Machinery group, its base LCS, and a part file holding the tip radius the pair's own
        /// calculation gives; a side it does not build has neither.
        /// </summary>
        private GearPair AssertBuilt(ExternalOperation operation, bool pinion, bool gear)
        {
            Assert.Contains(operation, Document.GetObjects());
            var pair = Assert.IsType<GearPair>(operation.ConstObject);
            var data = new CalculatedGearData(pair, new MaterialLoader(Document));
            data.Recalculate(new CalculationOptions());
            var group = Document.GetObjects().OfType<Model3DObjectGroup>().Single();
            foreach (var (built, fragment, baseLcs, halfDa) in new[]
            {
                (pinion, pair.Pinion.Value, pair.PinionBaseLSC.Value, data.GearData.GostSymbolDrawing.HalfDa.Pinion),
                (gear, pair.Gear.Value, pair.GearBaseLSC.Value, data.GearData.GostSymbolDrawing.HalfDa.Gear),
            })
            {
                Assert.Equal(built, fragment != null && baseLcs != null);
                if (!built)
                    continue;
                Assert.Contains(fragment, group.Items);
                Assert.Contains(baseLcs, Document.GetObjects());
                Assert.Equal(halfDa, PartHalfDa(fragment), 9);
            }

            return pair;
        }

        [Fact]
        public void GearingOkBuildsBothGearsOfTheEnteredSizes()
        {
            var pair = new CreateGearCommand(Session.Plugin, Document).GearPair;
            var data = pair.Parameters;
            data.Model = Plugin.Model.NumberGearTeeth;
            data.ShiftModel = ShiftModel.Defined;
            data.PinionTeethNumber.Set(20);
            data.GearTeethNumber.Set(40);
            data.Module.Set(2);
            data.ToothLeaningAngle.Value = 0;

            pair = AssertBuilt(PressOk(Document, pair), true, true);

            // da = m (z + 2): the parts hold 44 and 84 mm tips.
            Assert.Equal(22, PartHalfDa(pair.Pinion.Value), 9);
            Assert.Equal(42, PartHalfDa(pair.Gear.Value), 9);
            Assert.Single(Document.GetObjects().OfType<ExternalOperation>());
        }

        [Fact]
        public void InnerGearingOkBuildsThePinionAndTheInternalGear()
        {
            var pair = AssertBuilt(PressOk(Document, new CreateInnerGearingCommand(Session.Plugin, Document).GearPair), true, true);
            Assert.Equal(GeneralUtils.Type.Internal, pair.Parameters.Type);
        }

        [Fact]
        public void RackGearingOkBuildsThePinionAndTheRackFromTheRackPrototype()
        {
            var pair = AssertBuilt(PressOk(Document, new CreateRackGearingCommand(Session.Plugin, Document).GearPair), true, true);
            var rack = new Document(pair.Gear.Value.FilePath);
            rack.Load();
            Assert.Single(rack.GetObjects().OfType<LinearArrayOperation>());
        }

        /// <summary>
        /// The rack body is extruded by the lengths its calculation gives on either side, not
        /// through all.
        /// </summary>
        [Fact]
        public void RackGearingOkExtrudesTheRackByItsCalculatedLengths()
        {
            var pair = AssertBuilt(PressOk(Document, new CreateRackGearingCommand(Session.Plugin, Document).GearPair), true, true);
            var data = new CalculatedGearData(pair, new MaterialLoader(Document));
            data.Recalculate(new CalculationOptions());
            var elements = data.GearData.GeometricOutParametrs3D.GearElements;
            var rack = new Document(pair.Gear.Value.FilePath);
            rack.Load();

            var extrusion = rack.GetObjects().OfType<ThickenExtrusion>().Single();

            Assert.Equal(ThickenExtrusion.LengthValue.Length, extrusion.LengthType);
            Assert.True(elements.RackLenghtLeft > 0 && elements.RackLenghtRight > 0);
            Assert.Equal(elements.RackLenghtLeft, extrusion.ForwardLength.Value, 9);
            Assert.Equal(elements.RackLenghtRight, extrusion.BackwardLength.Value, 9);
        }

        /// <summary>
        /// The pair a pinion command starts from (CreatePinionCommand.GetDefaultInput): a single
        /// gear of the type, with its tooth count entered; OK then builds it (CreateGearPair).
        /// </summary>
        private ExternalOperation PressPinionOk(GeneralUtils.Type type, BuildType3D side, int teeth)
        {
            var pair = new GearPairDocumentDefault(Document).Load();
            pair.Parameters.Type = type;
            pair.Parameters.GearEditMode = GearEditMode.SingleGear;
            pair.Parameters.BuildType3D = side;
            pair.Parameters.Model = Plugin.Model.NumberGearTeeth;
            pair.Parameters.ShiftModel = ShiftModel.Defined;
            // The panel's tooth count goes to both sides of an external pinion, to the gear of an
            // internal one (CreatePinionCommandInterface.SaveFromControls).
            if (type == GeneralUtils.Type.External)
                pair.Parameters.PinionTeethNumber.Set(teeth);
            pair.Parameters.GearTeethNumber.Set(teeth);
            return PressOk(Document, pair);
        }

        [Fact]
        public void PinionExternalOkBuildsThePinionOnly()
        {
            AssertBuilt(PressPinionOk(GeneralUtils.Type.External, BuildType3D.Pinion, 25), true, false);
        }

        [Fact]
        public void PinionInternalOkBuildsTheInternalGearOnly()
        {
            AssertBuilt(PressPinionOk(GeneralUtils.Type.Internal, BuildType3D.Gear, 60), false, true);
        }

        /// <summary>
        /// CreatePairs of a mechanism command on the first variant that the mechanism's calculation
        /// offers: the pairs are built in one batch, whose change block the command closes.
        /// </summary>
        private List<ExternalOperation> BuildPairs(string undoName, params GearPair[] pairs)
        {
            var builder = new GearingBatchBuilder(Document, Session.Plugin, undoName);
            foreach (var pair in pairs)
            {
                pair.Parameters.BuildVersion = CylindricalBuildVersion.Version1;
                builder.AddPair(pair, undoName);
            }

            var operations = builder.BuildPairsForNewVersion();
            Document.EndChanges(new EndChangesOptions { Merge = builder.UndoBlockCreated });
            return operations;
        }

        [Fact]
        public void SingleRowPlanetaryBuildsTheSunEverySatelliteAndTheCrown()
        {
            var calculation = new SingleRowPlanetaryGearCalculation(StandardValuesLoader.Instance);
            var input = new SingleRowPlanetaryGear();
            var planetary = calculation.CalculateParam(input, input.BuildVersion).First();
            var pairs = new SingleRowGearPairs();
            calculation.FillGearPairs(planetary, pairs, planetary.BuildVersion);

            var operations = BuildPairs("planetary", new[] { pairs.Sun, pairs.Crown }.Concat(pairs.Satellites).ToArray());

            AssertBuilt(operations[0], true, true);
            AssertBuilt(operations[1], false, true);
            foreach (var satellite in operations.Skip(2))
                AssertBuilt(satellite, false, true);
            Assert.Equal(2 + planetary.Parameters.SatelliteGearCount, Document.GetObjects().OfType<Fragment3D>().Count());
        }

        [Fact]
        public void ThreePinionChainBuildsThePinionAndBothGears()
        {
            var calculation = new ThreePinionChainCalculation(StandardValuesLoader.Instance);
            var input = new ThreePinionChain();
            var chain = calculation.CalculateParam(input, input.BuildVersion).First();
            var pairs = new ThreePinionChainPairs();
            calculation.FillGearPairs(chain, pairs, chain.BuildVersion);

            var operations = BuildPairs("chain", pairs.First, pairs.Second);

            AssertBuilt(operations[0], true, true);
            AssertBuilt(operations[1], false, true);
        }

        /// <summary>Each gear's tooth array gets its own tooth count, beside the step of that count.</summary>
        [Fact]
        public void GearingOkGivesEachToothArrayItsToothCount()
        {
            var pair = new CreateGearCommand(Session.Plugin, Document).GearPair;
            pair.Parameters.Model = Plugin.Model.NumberGearTeeth;
            pair.Parameters.ShiftModel = ShiftModel.Defined;
            pair.Parameters.PinionTeethNumber.Set(20);
            pair.Parameters.GearTeethNumber.Set(40);

            pair = AssertBuilt(PressOk(Document, pair), true, true);

            foreach (var (fragment, teeth) in new[] { (pair.Pinion.Value, 20), (pair.Gear.Value, 40) })
            {
                var part = new Document(fragment.FilePath);
                part.Load();
                var array = part.GetObjects().OfType<CircularArrayOperation>().Single();
                Assert.Equal(teeth, array.RotateNumber.Value, 9);
                Assert.Equal(360.0 / teeth, array.RotateStep.Value, 9);
            }
        }

        /// <summary>
        /// The gearing panel in centre distance mode: a rack leaves the pinion tooth count to the
        /// calculation, and switching back to an external pair makes it editable again.
        /// </summary>
        [Fact]
        public void PinionTeethAreEditableAgainWhenARackIsSwitchedBackToAGear()
        {
            // The groups as Controls builds them (BuildStandardGrid, BuildMainParametersGrid).
            var events = new DialogEvents();
            var geometry = new GeometricParametersGroup(StandardValuesLoader.Instance, events, BuildType3DSelectControl.BuildMode.Both);
            var main = new MainParametersGroup(events, Document, geometry.ModelRadioBtns, geometry.CalcOffsetsGroup,
                geometry.GeometricCalcStandardSelectControl, geometry.PairingTypeRadioBtns, new BindingSelectControl(), new BindingSelectControl());
            geometry.ModelRadioBtns.SelectedEnum = Plugin.Model.CenterDistance;
            geometry.PairingTypeRadioBtns.SelectedEnum = GeneralUtils.Type.Rack;
            main.UpdateAvailability();
            Assert.False(main.PinionTeethNumberControl.IsEnabled);

            geometry.PairingTypeRadioBtns.SelectedEnum = GeneralUtils.Type.External;
            main.UpdateAvailability();

            Assert.True(main.PinionTeethNumberControl.IsEnabled);
            Assert.True(main.GearTeethNumberControl.IsEnabled);
        }

        /// <summary>
        /// The ISO bending hardness row of the strength coefficients: the unit can be chosen only
        /// for the user's own value (lock open), not for the default (lock closed).
        /// </summary>
        [Fact]
        public void HardnessUnitIsSelectableOnlyForTheUsersValue()
        {
            var hardness = new IsoBendingCoefficientsControls().ToothFlanksBendingHardnessControl.Pinion;

            hardness.NumericControl.LockState = TFlex.Dialogs.CheckState.Unchecked;
            Assert.True(hardness.SelectControl.IsEnabled);

            hardness.NumericControl.LockState = TFlex.Dialogs.CheckState.Checked;
            Assert.False(hardness.SelectControl.IsEnabled);
        }

        /// <summary>
        /// The GOST strength tab of the gear: checking "same as pinion" locks the gear's fields and
        /// is saved as the gear taking the pinion's values.
        /// </summary>
        [Fact]
        public void GostGearSameAsPinionToggleIsSavedAsSameAsPinion()
        {
            var gear = new GearOperationalGostAnalysisGroup(StandardValuesLoader.Instance);
            var parameters = new GostOperatingParameters();
            gear.LoadData(parameters);
            Assert.False(gear.SameAsPinionControl.IsChecked);
            Assert.True(gear.HardnessGroup.IsEnabled);

            gear.SameAsPinionControl.UserToggle();
            gear.LoadDataFromControls(parameters);

            Assert.True(parameters.SameAsPinionGearParameters);
            Assert.False(gear.HardnessGroup.IsEnabled);
        }

        /// <summary>
        /// A pair of the first build version copies its parts into the document's folder, numbered
        /// past the parts already there, so a second pair gets parts of its own.
        /// </summary>
        [Fact]
        public void SecondPairOfTheFirstBuildVersionGetsPartsOfItsOwn()
        {
            var fragments = new List<Fragment3D>();
            for (int i = 0; i < 2; i++)
            {
                var pair = new CreateGearCommand(Session.Plugin, Document).GearPair;
                pair.Parameters.BuildVersion = CylindricalBuildVersion.CleanObjects;
                var operation = GearingConstruction.CreateNewGearing(Document, pair, Session.Plugin);
                pair = Assert.IsType<GearPair>(Assert.IsType<ExternalOperation>(operation).ConstObject);
                fragments.Add(pair.Pinion.Value);
                fragments.Add(pair.Gear.Value);
            }

            Assert.Equal(4, fragments.Select(f => f.FileLink.FullFilePath).Distinct().Count());
        }

        /// <summary>
        /// Job 20 on a built helical pair (β = 15°, α = 20°): the parameter table's base helix
        /// angle row holds βb = arcsin(sin β cos α) in degrees.
        /// </summary>
        [Fact]
        public void ParameterTableOfAHelicalPairGivesTheBaseHelixAngle()
        {
            var pair = new CreateGearCommand(Session.Plugin, Document).GearPair;
            pair.Parameters.Model = Plugin.Model.NumberGearTeeth;
            pair.Parameters.ShiftModel = ShiftModel.Defined;
            pair.Parameters.PinionTeethNumber.Set(20);
            pair.Parameters.GearTeethNumber.Set(40);
            var operation = PressOk(Document, pair);
            var settings = new ProductStructureSettings();
            GostDrawingTable.InitializeSettings(settings);

            var table = (GearingDrawingTable)new SpurFragmentTableInfo(Document, operation, (GearPair)operation.ConstObject, settings, false).CalculateData();

            var row = table.Pinion.Single(p => p.Id == PsTableParameter.RadToothLeaningAngle.Id);
            double expected = System.Math.Asin(System.Math.Sin(15 * System.Math.PI / 180) * System.Math.Cos(20 * System.Math.PI / 180)) * 180 / System.Math.PI;
            Assert.InRange(double.Parse(row.Value, System.Globalization.CultureInfo.CurrentCulture), expected - 1e-3, expected + 1e-3);
        }
    }
}
