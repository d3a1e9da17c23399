/*
 * Drives the Shaft command through the example host. Inputs are typed by control label, OK is
 * pressed, and the external operation the command leaves in the document is inspected. The later
 * tests take the single step of a built shaft and give it other bodies: a centre hole, a polygon
 * and a disk. Each body is checked on its geometry or its unit, or after an XML round trip through
 * the base step type.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using ExampleHost;
using TFlex.Gears.Plugin;
using TFlex.Gears.Plugin.Properties;
using TFlex.Gears.Plugin.ProxyObjects;
using TFlex.Gears.Plugin.Shaft;
using TFlex.Model.Model3D;
using Xunit;

namespace TFlex.Gears.Tests
{
    public class ShaftJobTests : JobTest
    {
        /// <summary>
        /// Control labels, used as keys of the dictionaries passed to Apply.
        /// </summary>
        private const string Diameter = "Shaft geometry cylinder diameter";
        private const string Length = "Shaft geometry cylinder length";

        /// <summary>
        /// Runs the command as new, or on editObject when one is given. Apply must report no
        /// errors, and the command must have stopped after OK. Single also requires the document to
        /// hold exactly one external operation, so an edit that added a second one would fail here.
        /// </summary>
        private ExternalOperation RunShaft(Dictionary<string, string> inputs, ExternalOperation editObject = null)
        {
            var command = Session.Start("Shaft", editObject);
            Assert.Empty(Session.Apply(command, inputs));
            Session.PressOk(command);
            Assert.False(command.IsRunning);
            return Session.Document.GetObjects().OfType<ExternalOperation>().Single();
        }

        /// <summary>
        /// The shaft must have exactly one outer step and its body must be a cylinder; IsType both
        /// checks and casts.
        /// </summary>
        private static CylinderStepInput OnlyStep(ExternalOperation operation)
        {
            var shaft = Assert.IsType<ShaftOperation>(operation.ConstObject);
            return Assert.IsType<CylinderStepInput>(shaft.Input.Geometry.OuterShaftSteps.List.Single().Body);
        }

        [Fact]
        public void OkLeavesAShaftOperationWithTheTypedStep()
        {
            var operation = RunShaft(new Dictionary<string, string> { [Diameter] = "60", [Length] = "200" });

            var step = OnlyStep(operation);
            Assert.Equal(60, step.Diameter.Value, 6);
            Assert.Equal(200, step.Length.Value, 6);
            Assert.NotNull(((ShaftOperation)operation.ConstObject).ShaftFragment.Value);
            // The rotation editor wrote the step's profile into the shaft body's part: length 200, radius 30.
            var geometry = ((ShaftOperation)operation.ConstObject).Input.Geometry;
            // The whole-rotation key picks the body's boolean fragment, whose prototype file is
            // the part read back here. X = 200 is the typed length and Y = 30 is half the typed
            // diameter of 60.
            var body = geometry.BooleanFragments.GetByKey(geometry.GetEntireRotationKey()).PrototypeSource.Path;
            Assert.Contains(PartFile.PathPoints(body), p => p.X == 200 && p.Y == 30);
        }

        [Fact]
        public void EditingTheShaftChangesTheSameOperation()
        {
            var created = RunShaft(new Dictionary<string, string> { [Diameter] = "60" });
            var fragment = ((ShaftOperation)created.ConstObject).ShaftFragment.Value;

            var edited = RunShaft(new Dictionary<string, string> { [Diameter] = "70" }, created);

            // Same, not Equal: editing must change the created operation and keep its very
            // fragment object.
            Assert.Same(created, edited);
            Assert.Equal(70, OnlyStep(edited).Diameter.Value, 6);
            Assert.Same(fragment, ((ShaftOperation)edited.ConstObject).ShaftFragment.Value);
        }

        [Fact]
        public void TheToothUseListNamesEachKindOfTeeth()
        {
            // Items are indexed by the enum value cast to int, so the list order has to follow
            // ToothUseType.
            var items = new ToothUseTypeSelect().Items;
            Assert.Equal(Resources.IDS_Shaft_Geometry_ToothGearing, items[(int)ToothUseType.Gearing].Text);
            Assert.Equal(Resources.IDS_Shaft_Geometry_SplineConnection, items[(int)ToothUseType.Spline].Text);
        }

        [Fact]
        public void ATurningOfAToolOutToARoundingGivesTheStepARounding()
        {
            var command = Session.Start("Shaft");
            // Takes the panel's first edge select and picks the item whose enum is the given type
            // through UserSelect, the way a user's pick goes.
            void PickLeftEdge(EdgeElements type)
            {
                var select = ExampleHost.Session.Controls(command).OfType<EdgeTypeSelect>().First();
                select.UserSelect(select.Items.First(item => select.GetEnumByItem(item) == type));
            }
            PickLeftEdge(EdgeElements.ToolOut);
            PickLeftEdge(EdgeElements.Rounding);
            Session.PressOk(command);

            var step = OnlyStep(Session.Document.GetObjects().OfType<ExternalOperation>().Single()).GetOwnerStep();
            Assert.IsType<RoundingInput>(step.LeftEdge);
        }

        [Fact]
        public void ACenterHoleGivesItsDiameterWhereverItsStepStarts()
        {
            var step = OnlyStep(RunShaft(new Dictionary<string, string> { [Diameter] = "60" })).GetOwnerStep();
            // The hole replaces the cylinder as the step's body before RecalculateInput. It is
            // then placed at 100, so its length runs from 100 to 100 + Length.
            var hole = new CenterHoleStepInput(step);
            step.Body = hole;
            hole.RecalculateInput();
            hole.StartCoordinate = 100;
            hole.EndCoordinate = 100 + hole.Length.In_mm();

            // Form A, not reversed: the cylinder of diameter d follows the countersink of length l1.
            Assert.Equal(hole.Diameter_d.In_mm(), hole.GetDiameterAtAnyLength(hole.Length_l1.In_mm() + 0.1), 6);
        }

        [Fact]
        public void APolygonalStepsRotationAngleHasItsDefaultUnit()
        {
            var step = OnlyStep(RunShaft(new Dictionary<string, string> { [Diameter] = "60" })).GetOwnerStep();
            var polygon = new MultAngularStepInput(step);

            // Same reference: the step's unit object must be the default unit instance itself.
            Assert.Same(polygon.RotationAngle.Unit, ShaftGeometryParameters.RotationAngle.GetDefaultUnit());
        }

        [Fact]
        public void ASavedCenterHoleKeepsItsFormAndRow()
        {
            var step = OnlyStep(RunShaft(new Dictionary<string, string> { [Diameter] = "60" })).GetOwnerStep();
            var hole = new CenterHoleStepInput(step) { SelectedStandard = CenterHoleStandardTypes.GOST14034FormB };
            hole.StandardData.SelectedIndex = 3;

            // Serialized and read back through the base step type. The loaded hole must again
            // carry the form B data class and its row index 3.
            var serializer = new XmlSerializer(typeof(ShaftStepInputBase));
            var text = new StringWriter();
            serializer.Serialize(text, hole);
            var loaded = (CenterHoleStepInput)serializer.Deserialize(new StringReader(text.ToString()));

            Assert.IsType<CenterHoleStepInput.GOST14034FormB>(loaded.StandardData);
            Assert.Equal(3, loaded.StandardData.SelectedIndex);
        }

        [Fact]
        public void ASavedCenterHoleOfFormRLoadsWithItsRow()
        {
            var step = OnlyStep(RunShaft(new Dictionary<string, string> { [Diameter] = "60" })).GetOwnerStep();
            var hole = new CenterHoleStepInput(step) { SelectedStandard = CenterHoleStandardTypes.GOST14034FormB };
            hole.StandardData.SelectedIndex = 3;

            var serializer = new XmlSerializer(typeof(ShaftStepInputBase));
            var text = new StringWriter();
            serializer.Serialize(text, hole);
            // The same step as saved with form R chosen.
            var saved = text.ToString().Replace("GOST14034FormB", "GOST14034FormR");
            var loaded = (CenterHoleStepInput)serializer.Deserialize(new StringReader(saved));

            Assert.IsType<CenterHoleStepInput.GOST14034FormR>(loaded.StandardData);
            Assert.Equal(3, loaded.StandardData.SelectedIndex);
        }

        [Fact]
        public void ASavedDiskStepReadsItsGroovesFromItsStepAgain()
        {
            var step = OnlyStep(RunShaft(new Dictionary<string, string> { [Diameter] = "60" })).GetOwnerStep();
            var disk = new DiskStepInput(step);

            var serializer = new XmlSerializer(typeof(ShaftStepInputBase));
            var text = new StringWriter();
            serializer.Serialize(text, disk);
            var loaded = (DiskStepInput)serializer.Deserialize(new StringReader(text.ToString()));
            // After loading, the disk is tied back to its step.
            loaded.UpdateReferences(step);

            // NotNull comes first so the Same checks below cannot pass on two nulls. Same means
            // the loaded slots hold the very objects of the original disk, taken from the step
            // rather than new ones read from XML.
            Assert.NotNull(disk.LeftSlot.Depth);
            Assert.Same(disk.LeftSlot.Depth, loaded.LeftSlot.Depth);
            Assert.Same(disk.RightSlot.Angle, loaded.RightSlot.Angle);
        }
    }
}
