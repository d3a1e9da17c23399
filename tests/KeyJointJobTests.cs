/*
 * Drives the key joint command in the example host as a user does: each test starts it in the
 * JobTest session, works its controls by type or label, presses OK and then reads the document's
 * external operations. IsRunning after OK tells whether the command finished or stayed open. For a
 * key made from a shaft step, reflection reaches the shaft panel's private dialog handler, whose
 * current step holds the key's sub-command.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using TFlex.Dialogs;
using TFlex.Gears.Plugin;
using TFlex.Gears.Plugin.ProxyObjects;
using TFlex.Gears.Plugin.KeyJoints;
using TFlex.Gears.Plugin.Shaft;
using TFlex.Model.Model3D;
using Xunit;

namespace TFlex.Gears.Tests
{
    public class KeyJointJobTests : JobTest
    {
        [Fact]
        public void HostFindsTheCommandDisabledWithoutALicence()
        {
            Assert.False(Session.RunCommand(Commands.KeyJoint));
        }

        [Fact]
        public void WithoutShaftAndHubOkStaysDisabledAndNothingIsMade()
        {
            var command = Session.Start("KeyJoint");

            ExampleHost.Session.PressOk(command);

            // With neither a shaft nor a hub picked, OK leaves the command running; checking both
            // that and the empty document separates a refused OK from one that closed without
            // making anything.
            Assert.True(command.IsRunning);
            Assert.Empty(Session.Document.GetObjects().OfType<ExternalOperation>());
        }

        [Fact]
        public void OnlyTheKeyIsMadeWithoutShaftAndHubAndCanBeEdited()
        {
            var command = Session.Start("KeyJoint");
            // The standard is picked, as the last one used is kept in the settings; the lock of
            // "keyways to create" asks for the key alone.
            ExampleHost.Session.Controls(command).OfType<ParallelKeyStandardSelect>().Single().UserSelect("Key joint parallel model standard GOST 23360");
            ExampleHost.Session.Controls(command).OfType<KeywaysToCreateSelect>().Single().LockState = CheckState.Checked;

            ExampleHost.Session.PressOk(command);

            Assert.False(command.IsRunning);
            var operation = Assert.Single(Session.Document.GetObjects().OfType<ExternalOperation>());
            var joint = Assert.IsType<KeyJoint>(operation.ConstObject);
            Assert.True(joint.Input.ParallelKey.Model.CreateOnlyKey);
            // CreateOnlyKey shows the stored choice; the Fragment3D shows that a key part was
            // actually placed.
            Assert.NotEmpty(Session.Document.GetObjects().OfType<Fragment3D>());

            var edit = Session.Start("KeyJoint", operation);
            ExampleHost.Session.PressOk(edit);

            Assert.False(edit.IsRunning);
            // Opening the command on the existing operation and pressing OK must still leave one
            // external operation, so the edit updates the joint in place rather than adding a
            // second one.
            Assert.IsType<KeyJoint>(Assert.Single(Session.Document.GetObjects().OfType<ExternalOperation>()).ConstObject);
        }

        [Fact]
        public void MoreThanEightCylindricalKeysAreCappedAtEight()
        {
            var command = Session.Start("KeyJoint");
            ExampleHost.Session.Controls(command).OfType<KeyTypeSelect>().Single().UserSelect("Key joint model key type cylindrical");

            Assert.Empty(ExampleHost.Session.Apply(command, new Dictionary<string, string> { ["Key joint cylindrical assembly number of keys"] = "9" }));

            var numberOfKeys = ExampleHost.Session.Controls(command).OfType<NumericInputControl>().Single(c => c.Label == "Key joint cylindrical assembly number of keys");
            // Typing 9 gets no error from Apply, yet the field then reads 8: the cap changes the
            // value instead of rejecting the input.
            Assert.Equal(8, numberOfKeys.Value);
        }

        [Fact]
        public void ChoosingACutterWithoutRunOutZeroesTheShaftKeywayOffset()
        {
            var command = Session.Start("KeyJoint");
            ExampleHost.Session.Controls(command).OfType<ToggleControl>().Single(t => t.Text == "Key joint parallel shaft is keyway same as key dimentions").UserToggle();
            var tool = ExampleHost.Session.Controls(command).OfType<KeywayToolTypeSelect>().Single();
            tool.UserSelect("Key joint parallel shaft keyway tool type endmill cutter with wayout");
            var offset = ExampleHost.Session.Controls(command).OfType<NumericInputControl>().Single(c => c.Label == "Key joint parallel shaft offset against base");
            offset.UserInput(5);

            // With the run-out cutter chosen the offset was typed as 5; choosing the face cutter
            // must bring it back to 0.
            tool.UserSelect("Key joint parallel shaft keyway tool type face cutter without wayout");

            Assert.Equal(0, offset.Value);
        }

        /// <summary>
        /// A key made from a shaft step runs as a sub-command of the shaft's panel, which holds the
        /// document changes itself: the key's OK finishes and leaves the key joint.
        /// </summary>
        [Fact]
        public void AKeyMadeFromAShaftStepFinishes()
        {
            ExampleHost.Session.PressOk(Session.Start("Shaft"));
            var shaft = Session.Start("Shaft", Assert.Single(Session.Document.GetObjects().OfType<ExternalOperation>()));
            ExampleHost.Session.Controls(shaft).OfType<ProxyOnShaftStepSelect>().Single().UserSelect("Shaft geometry key on shaft step");
            // The visible button with the create icon starts the key for the step chosen in the
            // proxy select, as a command of its own.
            ExampleHost.Session.Controls(shaft).OfType<ButtonControl>().Single(b => b.Icon == ShaftCommandIcons.CreateIcon && b.IsVisible).PerformClick();
            var handler = (ShaftDialogHandler)typeof(ShaftCommand).GetField("_dialogHandler", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(shaft);
            // The running key command is reached through the private _dialogHandler field of
            // ShaftCommand, then the current step's modification.
            var key = handler.Shaft.CurrentStep.Modification.RelatedCommand;
            ExampleHost.Session.Controls(key).OfType<ParallelKeyStandardSelect>().Single().UserSelect("Key joint parallel model standard GOST 23360");
            ExampleHost.Session.Controls(key).OfType<KeywaysToCreateSelect>().Single().LockState = CheckState.Checked;

            ExampleHost.Session.PressOk(key);

            Assert.False(key.IsRunning);
            // Contains rather than Single, because the shaft's own external operation is in the
            // document too.
            Assert.Contains(Session.Document.GetObjects().OfType<ExternalOperation>(), o => o.ConstObject is KeyJoint);
        }
    }
}
