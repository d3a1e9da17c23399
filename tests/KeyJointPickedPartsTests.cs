/*
 * Runs the key joint command on parts the user picks: bodies of revolution added to the document,
 * or shafts made first by the Shaft command. Pick and PickOperation copy the host's selection
 * steps for the shaft side (0) or hub side (1), and Handler reads the command's private dialog
 * handler so a test can check what a pick left behind before OK. After OK, Part opens the file
 * behind a fragment so the test can find the keyway booleans and the key's specification name
 * inside it. SleeveShaft makes a shaft whose second bore step serves as a hub.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using TFlex.Command;
using TFlex.Dialogs;
using TFlex.Gears.Plugin.KeyJoints;
using TFlex.Gears.Plugin.ProxyObjects;
using TFlex.Gears.Plugin.Shaft;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;
using Xunit;

namespace TFlex.Gears.Tests
{
    public class KeyJointPickedPartsTests : JobTest
    {
        [Fact]
        public void JointOnAPickedShaftAndHubCutsBothKeywaysAndMakesTheKeyAndCanBeEdited()
        {
            var shaftEnd = SplineJointJobTests.AddBodyOfRevolution(Session.Document, "Shaft", 0, 0.0175, 0, 0.1);
            // The shaft body has radius 0.0175 m, the 35 mm shaft of the key size checked below;
            // the hub body takes that radius as its bore and runs from 0.04 to 0.1 m, the 60 mm
            // hub length the next test reads.
            var hubEnd = SplineJointJobTests.AddBodyOfRevolution(Session.Document, "Hub", 0.0175, 0.04, 0.04, 0.1);

            var command = Session.Start("KeyJoint");
            ExampleHost.Session.Controls(command).OfType<ParallelKeyStandardSelect>().Single().UserSelect("Key joint parallel model standard GOST 23360");
            Pick(command, 0, shaftEnd);
            Pick(command, 1, hubEnd);
            ExampleHost.Session.PressOk(command);

            Assert.False(command.IsRunning);
            var operation = Assert.Single(Session.Document.GetObjects().OfType<ExternalOperation>());
            var joint = Assert.IsType<KeyJoint>(operation.ConstObject);
            // Each picked body went to a part of its own, which takes the keyway (a copy of the key
            // prototype) away from the body of the picked faces.
            var info = joint.Input.CommonParameters.KeyCreationInfo;
            // Each keyway boolean is found in its part by the GUID that KeyCreationInfo keeps for
            // that side, so a non-null result on both sides shows that both keyways were cut.
            Assert.NotNull(Part(joint.ShaftFragment.Value).GetObjectByAttribute<BooleanOperation>(info.NativeShaft.OperationGuid));
            Assert.NotNull(Part(joint.HubFragment.Value).GetObjectByAttribute<BooleanOperation>(info.NativeHub.OperationGuid));
            // The key for the 35 mm shaft is 10 x 8 (GOST 23360), as long as the hub allows.
            Assert.Contains("10x8x36", KeyName(joint));

            var edit = Session.Start("KeyJoint", operation);
            Assert.Empty(ExampleHost.Session.Apply(edit, new Dictionary<string, string> { ["Key joint parallel assembly length"] = "32" }));
            ExampleHost.Session.PressOk(edit);

            Assert.False(edit.IsRunning);
            // Assert.Same shows the edit kept the same operation object, and the name then follows
            // the typed length: 10x8x36 becomes 10x8x32.
            Assert.Same(operation, Assert.Single(Session.Document.GetObjects().OfType<ExternalOperation>()));
            Assert.Contains("10x8x32", KeyName((KeyJoint)operation.ConstObject));
        }

        [Fact]
        public void WithTheAutoHubLengthOffTheTypedHubKeywayLengthIsKept()
        {
            var shaftEnd = SplineJointJobTests.AddBodyOfRevolution(Session.Document, "Shaft", 0, 0.0175, 0, 0.1);
            var hubEnd = SplineJointJobTests.AddBodyOfRevolution(Session.Document, "Hub", 0.0175, 0.04, 0.04, 0.1);

            var command = Session.Start("KeyJoint");
            ExampleHost.Session.Controls(command).OfType<ParallelKeyStandardSelect>().Single().UserSelect("Key joint parallel model standard GOST 23360");
            Pick(command, 0, shaftEnd);
            Pick(command, 1, hubEnd);
            var toggles = ExampleHost.Session.Controls(command).OfType<ToggleControl>().ToList();
            toggles.Single(t => t.Text == "Key joint connection create bore").UserToggle();
            var autoHubLength = toggles.Single(t => t.Text == "Key joint parallel hub auto hub length");
            var hubLength = ExampleHost.Session.Controls(command).OfType<NumericInputControl>()
                .Single(c => c.Parent == autoHubLength.Parent && c.Label == "Key joint parallel shaft length");
            // While the length is automatic, the field shows the hub's own length (60) and is locked.
            Assert.Equal(true, autoHubLength.IsChecked);
            Assert.False(hubLength.IsEnabled);

            // Unchecking the automatic length unlocks the field; the typed 50 must then be stored
            // as the hub length, with IsBoreSameAsHubLength false, instead of the 60 read from the
            // hub.
            autoHubLength.UserToggle();
            Assert.True(hubLength.IsEnabled);
            hubLength.UserInput(50);
            ExampleHost.Session.PressOk(command);

            Assert.False(command.IsRunning);
            var joint = (KeyJoint)Assert.Single(Session.Document.GetObjects().OfType<ExternalOperation>()).ConstObject;
            Assert.False(joint.Input.CommonParameters.IsBoreSameAsHubLength);
            Assert.Equal(50, joint.Input.CommonParameters.HubLength.Value, 9);
        }

        [Fact]
        public void PickingTheEndFaceOfAPluginShaftKeepsTheCylinderFaceFoundNextToIt()
        {
            ExampleHost.Session.PressOk(Session.Start("Shaft"));
            var shaft = (ShaftOperation)Assert.Single(Session.Document.GetObjects().OfType<ExternalOperation>()).ConstObject;
            // The end face the user clicks belongs to the shaft's fragment.
            var shaftEnd = SplineJointJobTests.AddBodyOfRevolution(Session.Document, "Shaft", 0, 0.0175, 0, 0.1);
            // Giving every face of the added body the shaft's fragment as owner makes the picked
            // end face count as a face of the plugin shaft.
            foreach (var face in shaftEnd.Body.Faces)
                face.Owner = shaft.ShaftFragment.Value;

            var command = Session.Start("KeyJoint");
            Pick(command, 0, shaftEnd);

            var handler = (KeyJointDialogHandler)typeof(BaseKeyJointCommand).GetField("_dialogHandler", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(command);
            // After the pick of the end face, the handler's cylinder reference must hold a face
            // whose surface is a cylinder.
            Assert.IsType<CylinderSurface>(((ModelFace)handler.Context.ShaftTopolRefs.Cylinder.Topol).Surface);
        }

        [Fact]
        public void AHubPickedAsAPluginShaftIsPlacedAtTheShaftsBoreStep()
        {
            var operation = SleeveShaft();
            // The inner step whose Id is not 0 is the step SleeveShaft added; Single fails if
            // there were more than one.
            var boreStep = ((ShaftOperation)operation.ConstObject).Input.Geometry.InternalShaftSteps.List.Single(step => step.Id != 0);

            var command = Session.Start("KeyJoint");
            PickOperation(command, 1, operation);

            var handler = (KeyJointDialogHandler)typeof(BaseKeyJointCommand).GetField("_dialogHandler", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(command);
            var hub = handler.Input.CommonParameters.ConnectedHubPluginEntity;
            // Picking the shaft operation for the hub side stores that bore step's Id and list
            // index in the hub entity.
            Assert.Equal(boreStep.Id, hub.SelectedId);
            Assert.Equal(boreStep.Index, hub.IndexInList);
            // The key starts where that bore step starts.
            Assert.Equal(60, handler.Input.CommonParameters.AdditionalAxialKeyOffset, 9);
        }

        [Fact]
        public void AKeyBoundToAHubOnAPluginShaftIsMadeAtTheShaftsBoreStep()
        {
            var operation = SleeveShaft();

            var command = Session.Start("KeyJoint");
            ExampleHost.Session.Controls(command).OfType<ParallelKeyStandardSelect>().Single().UserSelect("Key joint parallel model standard GOST 23360");
            ExampleHost.Session.Controls(command).OfType<KeywaysToCreateSelect>().Single().UserSelect("Key joint parallel model keyways to create hub");
            Assert.Empty(ExampleHost.Session.Apply(command, new Dictionary<string, string> { ["Key joint parallel model key binding"] = "Key joint parallel model key binding to hub" }));
            PickOperation(command, 1, operation);
            ExampleHost.Session.PressOk(command);

            Assert.False(command.IsRunning);
            // OfType picks the joint out of the document, where the sleeve shaft is an external
            // operation too.
            var joint = Session.Document.GetObjects().OfType<ExternalOperation>().Select(o => o.ConstObject).OfType<KeyJoint>().Single();
            // With the key bound to the hub and only the hub keyway made, the 60 mm start of the
            // bore step must survive OK into the stored joint, not only the dialog.
            Assert.Equal(60, joint.Input.CommonParameters.AdditionalAxialKeyOffset, 9);
        }

        [Fact]
        public void APluginShaftPickedForTheShaftSideTakesTheKeyOnItsFirstStep()
        {
            ExampleHost.Session.PressOk(Session.Start("Shaft"));
            var operation = Assert.Single(Session.Document.GetObjects().OfType<ExternalOperation>());

            var command = Session.Start("KeyJoint");
            PickOperation(command, 0, operation);

            var firstStep = ((ShaftOperation)operation.ConstObject).Input.Geometry.OuterShaftSteps.List.First();
            // Picking a whole shaft rather than a face leaves the step choice to the command,
            // which takes the first outer step.
            Assert.Equal(firstStep.Id, Handler(command).Input.CommonParameters.KeyCreationInfo.ShaftParent.SelectedId);
        }

        /// <summary>
        /// A keyway file that can no longer be edited (here it lost its hub bore path) is replaced
        /// by a fresh copy of the prototype, and the joint keeps the path of that copy.
        /// </summary>
        [Theory]
        [InlineData(0)]
        [InlineData(1)]
        public void AKeywayFileThatCannotBeEditedIsReplacedByTheFreshCopyTheJointThenKeeps(int side)
        {
            ExternalOperation part;
            // Side 0 cuts a shaft keyway into a default shaft; side 1 cuts a hub keyway into the
            // sleeve shaft's bore step.
            if (side == 0)
            {
                ExampleHost.Session.PressOk(Session.Start("Shaft"));
                part = Assert.Single(Session.Document.GetObjects().OfType<ExternalOperation>());
            }
            else
                part = SleeveShaft();
            var command = Session.Start("KeyJoint");
            ExampleHost.Session.Controls(command).OfType<ParallelKeyStandardSelect>().Single().UserSelect("Key joint parallel model standard GOST 23360");
            ExampleHost.Session.Controls(command).OfType<KeywaysToCreateSelect>().Single().UserSelect(side == 0 ? "Key joint parallel model keyways to create shaft" : "Key joint parallel model keyways to create hub");
            PickOperation(command, side, part);
            ExampleHost.Session.PressOk(command);
            Assert.False(command.IsRunning);
            var operation = Session.Document.GetObjects().OfType<ExternalOperation>().Single(o => o.ConstObject is KeyJoint);
            // Reads the path from operation.ConstObject on every call, so after the edit it
            // returns the path the joint then holds.
            string KeywayPath()
            {
                var parameters = ((KeyJoint)operation.ConstObject).Input.CommonParameters;
                return side == 0 ? parameters.ShaftKeywayPath : parameters.HubKeywayPath;
            }

            var damaged = KeywayPath();
            // Every line holding HubBorePlanePathway is dropped from the keyway file, which is
            // what makes it uneditable for the edit below.
            File.WriteAllLines(damaged, File.ReadAllLines(damaged).Where(line => !line.Contains("HubBorePlanePathway")));
            var edit = Session.Start("KeyJoint", operation);
            ExampleHost.Session.PressOk(edit);

            Assert.False(edit.IsRunning);
            // The joint's path now names a different file, and that file has the
            // HubBorePlanePathway text back, as a fresh copy of the prototype does.
            Assert.NotEqual(damaged, KeywayPath());
            Assert.Contains("HubBorePlanePathway", File.ReadAllText(KeywayPath()));
        }

        /// <summary>A sleeve shaft: after the free part of its bore comes a 40 mm bore step, at 60 mm.</summary>
        private ExternalOperation SleeveShaft()
        {
            var command = Session.Start("Shaft");
            // The main column is switched to inner steps before the list is used, so the added
            // step is a bore step.
            Assert.Empty(ExampleHost.Session.Apply(command, new Dictionary<string, string> { ["Shaft main column type"] = "Shaft geometry inner steps" }));
            var steps = ExampleHost.Session.Controls(command).OfType<SimpleListControl>().Single(l => l.Buttons.Count > 2);
            // The step list is the list control with more than two buttons; AddAfter adds the step
            // that the next Apply gives a length of 40 mm.
            steps.UserPressButton(steps.Buttons[ListControlStandardButton.AddAfter]);
            Assert.Empty(ExampleHost.Session.Apply(command, new Dictionary<string, string> { ["Shaft geometry cylinder length"] = "40" }));
            ExampleHost.Session.PressOk(command);
            return Assert.Single(Session.Document.GetObjects().OfType<ExternalOperation>());
        }

        /// <summary>
        /// Reads the private field declared on BaseKeyJointCommand, so it serves any key joint
        /// command derived from it.
        /// </summary>
        private static KeyJointDialogHandler Handler(PluginCommand command)
            => (KeyJointDialogHandler)typeof(BaseKeyJointCommand).GetField("_dialogHandler", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(command);

        /// <summary>
        /// Opens the file behind a fragment as a document so the objects and variables of the part
        /// can be read.
        /// </summary>
        private static Document Part(Fragment3D fragment) => Application.OpenDocument(fragment.FullFilePath, false);

        /// <summary>The specification name that the key editor wrote into the key's part.</summary>
        private static string KeyName(KeyJoint joint)
            => Part(Assert.Single(joint.KeyFragmentArray)).GetVariables().Single(v => v.Name == "$spFull").TextValue;

        /// <summary>The user clicks the end selector of the shaft (0) or hub (1) side, then the end face in the model.</summary>
        internal static void Pick(PluginCommand command, int side, ModelFace face)
        {
            // The shaft and hub end selectors share one label, so ElementAt(side) picks between
            // them by their order: 0 for the shaft, 1 for the hub.
            var select = ExampleHost.Session.Controls(command).OfType<ObjectSelectControl>()
                .Where(c => c.Label == "Spline joint face selection end").ElementAt(side);
            select.BeginUserInsert();
            var reference = face.CreateReference();
            // The command must accept the face's reference when it is offered in user-select mode
            // under the reference's group type; UserPick and Enter then put it into the selector
            // and close the insert.
            Assert.True(command.OfferObject(new SelectEventArgs(SelectEventArgs.SelectMode.UserSelect, reference.GroupType, reference)));
            select.UserPick(reference);
            command.PressKey(KeyCode.Enter, reference);
        }

        /// <summary>The user clicks the end selector of the shaft (0) or hub (1) side, then a shaft or wheel itself.</summary>
        private static void PickOperation(PluginCommand command, int side, ExternalOperation operation)
        {
            ExampleHost.Session.Controls(command).OfType<ObjectSelectControl>()
                .Where(c => c.Label == "Spline joint face selection end").ElementAt(side).BeginUserInsert();
            // Here the shaft or wheel operation itself is offered under its group type, and Enter
            // ends the insert without a UserPick on the selector.
            Assert.True(command.OfferObject(new SelectEventArgs(SelectEventArgs.SelectMode.UserSelect, operation.GroupType, operation)));
            command.PressKey(KeyCode.Enter, operation);
        }
    }
}
