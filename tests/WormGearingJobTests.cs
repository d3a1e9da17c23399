/*
 * Tests that drive the cylindrical and globoid worm gearing jobs through a plugin command session
 * and check the pair they leave in the document. Run starts a job, or the edit of an existing
 * operation, enters the wheel's tooth count and presses OK; WormOperations then finds the
 * resulting pairs among the document's external operations. A command whose IsRunning is false
 * after OK has closed, and one still running has refused OK. Some tests go on to recalculate the
 * pair, render a report to HTML, or bind the wheel to a face built in memory before the tooth
 * count is entered.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using TFlex.Command;
using TFlex.Dialogs;
using TFlex.Gears.Plugin;
using TFlex.Gears.Plugin.Properties;
using TFlex.Gears.Plugin.Worm;
using TFlex.Gears.Worm;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;
using Xunit;

namespace TFlex.Gears.Tests
{
    public class WormGearingJobTests : JobTest
    {
        /// <summary>Starts the job (or its edit), enters the wheel's tooth count and presses OK.</summary>
        private PluginCommand Run(string job, string wheelTeeth, ExternalOperation editObject = null)
        {
            // With editObject left null a new job starts; passing an operation reopens that
            // operation's job for editing.
            var command = Session.Start(job, editObject);
            // The test fails here if Apply returns any entries for the entered tooth count.
            Assert.Empty(ExampleHost.Session.Apply(command, new Dictionary<string, string> { ["Worm gearing wheel"] = wheelTeeth }));
            ExampleHost.Session.PressOk(command);
            return command;
        }

        /// <summary>
        /// Only external operations whose object is a WormGearPair count, so other operations in
        /// the document are never picked up.
        /// </summary>
        private ExternalOperation[] WormOperations() => Session.Document.GetObjects().OfType<ExternalOperation>()
            .Where(operation => operation.ConstObject is WormGearPair).ToArray();

        [Fact]
        public void OkLeavesThePairAndEditingItChangesTheSameOperation()
        {
            Assert.False(Run("WormGearing", "42").IsRunning);
            var operation = Assert.Single(WormOperations());
            Assert.Equal(42, ((WormGearPair)operation.ConstObject).Input.MainParamsInput.WheelTeethNumber.Value);

            // Editing the existing operation with 40 teeth must update it in place: Assert.Same
            // below shows no second pair was added.
            Assert.False(Run("WormGearing", "40", operation).IsRunning);
            Assert.Same(operation, Assert.Single(WormOperations()));
            Assert.Equal(40, ((WormGearPair)operation.ConstObject).Input.MainParamsInput.WheelTeethNumber.Value);
        }

        [Fact]
        public void GloboidOkLeavesAGloboidPair()
        {
            Assert.False(Run("GloboidWormGearing", "40").IsRunning);
            var pair = (WormGearPair)Assert.Single(WormOperations()).ConstObject;
            Assert.Equal(WormType.Globoid, pair.Input.GeometryInput.CylindricalOrGloboid);
            Assert.Equal(40, pair.Input.MainParamsInput.WheelTeethNumber.Value);
        }

        [Fact]
        public void WheelTooBigForTheCentreDistanceBlocksOkWithThePluginsWarning()
        {
            // With 50 teeth the command stays open after OK and no pair is created; the only sign
            // of the refusal is the plugin's general warning in the document's diagnostics.
            Assert.True(Run("WormGearing", "50").IsRunning);
            Assert.Empty(WormOperations());
            Assert.Contains(Session.Document.Diagnostics, message => message.Type == DiagnosticsMessageType.Warning
                && message.Text == Resources.IDS_WormGearing_Error_General);
        }

        /// <summary>
        /// The DIN accuracy analysis takes every computed deviation into the pair's input, the
        /// wheel's profile form deviation ff₂ (the same formula as the worm's ff₁) with them.
        /// </summary>
        [Fact]
        public void DinAccuracyLoadsTheWheelProfileFormDeviation()
        {
            Assert.False(Run("WormGearing", "42").IsRunning);
            var pair = (WormGearPair)Assert.Single(WormOperations()).ConstObject;

            // The recalculation with the DIN accuracy option also writes its results into the
            // pair's input, which the asserts below read back.
            var din = new CalculatedWormGearData(pair, Session.Document).Recalculate(WormCalculationOptions.AccuracyDin, false).AccuracyDin;

            var results = pair.Input.AccuracyInput.Din.Din3967Results;
            Assert.True(din.Parameter_ffalfa2.Value > 0);
            Assert.Equal(din.Parameter_ffalfa2.Value, results.Parameter_ffalfa2.Value, 6);
            // The worm's ff₁ and the wheel's ff₂ come from the same formula here, so the two
            // stored values must match to six decimals.
            Assert.Equal(results.Parameter_ffalfa1.Value, results.Parameter_ffalfa2.Value, 6);
        }

        /// <summary>
        /// The DIN 3967 table of the accuracy report captions each limit tooth thickness row by
        /// its own parameter: normal max and min, axial max and min.
        /// </summary>
        [Fact]
        public void DinAccuracyReportCaptionsEachToothThicknessRow()
        {
            Assert.False(Run("WormGearing", "42").IsRunning);
            var pair = (WormGearPair)Assert.Single(WormOperations()).ConstObject;
            // The report is built from the pair's input and this calculated data, with no document
            // passed.
            var data = new CalculatedWormGearData(pair, null).Recalculate(WormCalculationOptions.AccuracyDin, false);
            var builder = ReportTemplateBuilder.NewInstance();
            new AccuracyReport().FillReport(builder, pair.Input, data);

            // The report is exported as one HTML page into memory and decoded as UTF-8, so its
            // captions can be searched as plain strings.
            string html;
            using (var export = new FastReport.Export.Html.HTMLExport { SinglePage = true })
            using (var stream = new MemoryStream())
            {
                builder.Build().Export(export, stream);
                html = System.Text.Encoding.UTF8.GetString(stream.ToArray());
            }

            Assert.Contains(Resources.IDS_WormGearing_Accuracy_DinResults_Parameter_NormalToothThicknessMin, html);
            Assert.Contains(Resources.IDS_WormGearing_Accuracy_DinResults_Parameter_AxialToothThicknessMax, html);
            Assert.Contains(Resources.IDS_WormGearing_Accuracy_DinResults_Parameter_AxialToothThicknessMin, html);
        }

        /// <summary>
        /// A wheel bound to a plane face with a circular edge gets a binding LCS whose X axis is
        /// the face normal, as the worm's.
        /// </summary>
        [Fact]
        public void WheelBoundToAFaceGetsAnLcsAlongTheFaceNormal()
        {
            var command = Session.Start("WormGearing");
            // A cylinder is created only to own the edge and face; the circular edge is centred at
            // (0, 0, 0.05) with radius 0.02, on a plane face whose direction is (0, 0, 1).
            var operation = new Cylinder(Session.Document) { Name = "Wheel shaft" };
            var edge = new ModelEdge { Owner = operation, Curve = new CircleCurve { Center = new ModelPoint3D(0, 0, 0.05), Radius = 0.02 } };
            edge.Geometry.CurvePoint = new ModelPoint3D(0, 0, 0.05);
            edge.Geometry.MiddlePoint = new ModelPoint3D(0.02, 0, 0.05);
            var face = new ModelFace { Owner = operation, Surface = new PlaneSurface(), Geometry = { Direction = new ModelDirection(0, 0, 1) } };
            face.Edges.Add(edge);

            // The wheel binding selector is found by its resource label, so a changed caption
            // breaks this lookup.
            var select = ExampleHost.Session.Controls(command).OfType<ObjectSelectControl>()
                .Single(c => c.Label == Resources.IDS_WormGearing_Binding_Binding_Wheel);
            // The pick is made as a user would: begin inserting, pick the face reference, then
            // confirm with Enter.
            select.BeginUserInsert();
            var reference = face.CreateReference();
            select.UserPick(reference);
            command.PressKey(KeyCode.Enter, reference);
            Assert.Empty(ExampleHost.Session.Apply(command, new Dictionary<string, string> { ["Worm gearing wheel"] = "42" }));
            ExampleHost.Session.PressOk(command);

            var pair = (WormGearPair)Assert.Single(WormOperations()).ConstObject;
            // The binding LCS's X axis must equal the face direction (0, 0, 1) to nine decimals.
            var axisX = pair.WheelBindingLCS.Value.Geometry.AxisX.Direction;
            Assert.Equal(0, axisX.X, 9);
            Assert.Equal(0, axisX.Y, 9);
            Assert.Equal(1, axisX.Z, 9);
        }
    }
}
