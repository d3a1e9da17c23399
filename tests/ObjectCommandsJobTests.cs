/*
 * Builds a worm gear pair with the worm gearing command and runs object commands on it, checks how
 * a parameter array keeps variable links when it regenerates and when an entry is inserted, and
 * presses automenu keys in running shaft and fit joint commands before OK. Each test works on the
 * document of the JobTest session.
 */
using System.Collections.Generic;
using System.Linq;
using TFlex.Command;
using TFlex.Gears.Plugin;
using TFlex.Gears.Plugin.ProxyObjects;
using TFlex.Gears.Plugin.Worm;
using TFlex.Model.Model3D;
using Xunit;

namespace TFlex.Gears.Tests
{
    /// <summary>Job 25: the object commands of the context menu, and the automenu buttons of a running command.</summary>
    public class ObjectCommandsJobTests : JobTest
    {
        /// <summary>
        /// Runs the worm gearing command with its default input and returns the operation holding
        /// the pair; Single fails unless exactly one such operation exists.
        /// </summary>
        private ExternalOperation CreateWormPair()
        {
            var command = Session.Start("WormGearing");
            ExampleHost.Session.PressOk(command);
            return Session.Document.GetObjects().OfType<ExternalOperation>().Single(operation => operation.ConstObject is WormGearPair);
        }

        [Fact]
        public void FreezeAndPrototypeModeToggleAndRefreshIsHandled()
        {
            var operation = CreateWormPair();
            var pair = (WormGearPair)operation.ConstObject;

            // FreezeGeometry is a toggle: the first call freezes the geometry and the second
            // unfreezes it, and each call reports true because the command is handled.
            Assert.True(pair.RunObjectCommand((int)ObjectCommands.FreezeGeometry));
            // Each check reads operation.ConstObject again, so it sees the state after the command
            // instead of relying on the earlier pair reference.
            Assert.True(((WormGearPair)operation.ConstObject).IsGeometryFrozen);
            Assert.True(operation.ConstObject.RunObjectCommand((int)ObjectCommands.FreezeGeometry));
            Assert.False(((WormGearPair)operation.ConstObject).IsGeometryFrozen);

            // The mode is recorded before the toggle, so the check holds whichever mode the pair
            // starts in.
            var bodyOnly = pair.IsBodyPrototypeMode;
            Assert.True(operation.ConstObject.RunObjectCommand((int)ObjectCommands.ChangePrototypeMode));
            Assert.NotEqual(bodyOnly, ((WormGearPair)operation.ConstObject).IsBodyPrototypeMode);

            Assert.True(operation.ConstObject.RunObjectCommand((int)ObjectCommands.ForceRefresh));
            // An id that is not one of the handled commands reports false.
            Assert.False(operation.ConstObject.RunObjectCommand(0));
        }

        /// <summary>
        /// ForceRefresh and editing rebuild an object when its inputs report a changed variable
        /// (CheckVariablesChanged). An array of inputs, such as a wheel's hub lengths, reports a
        /// change of any entry, and an entry inserted before a linked one starts unlinked.
        /// </summary>
        [Fact]
        public void ParameterArrayReportsAChangedEarlierEntryAndInsertsAFreshEntry()
        {
            // The array's default value is 10, so after the resize both entries hold 10 until one
            // is linked.
            var lengths = new RealParameterArray(10);
            lengths.Resize(2);
            var variable = new TFlex.Model.Variable(Session.Document, "L", 40.0);
            lengths[0].VariableHolder.Value = variable;

            // Regenerate reports a change because the linked entry's variable holds 40 while the
            // entry still holds 10, and it copies 40 into the entry.
            Assert.True(lengths.Regenerate(true));
            Assert.Equal(40, lengths[0].Value);

            // Inserting at index 0 moves the linked entry to index 1 with its variable and value,
            // and the new entry starts unlinked with the default 10.
            lengths.InsertParameter(0);
            Assert.Null(lengths[0].VariableHolder.Value);
            Assert.Equal(10, lengths[0].Value);
            Assert.Same(variable, lengths[1].VariableHolder.Value);
            Assert.Equal(40, lengths[1].Value);
        }

        [Fact]
        public void PreviewAndRecalculateButtonsAreHandledAndOkStillBuilds()
        {
            var shaft = Session.Start("Shaft");
            // The F key is handled by the running shaft command, and OK afterwards must still
            // build exactly one shaft operation.
            Assert.True(shaft.PressKey(KeyCode.F));
            ExampleHost.Session.PressOk(shaft);
            Assert.IsType<ShaftOperation>(Assert.Single(Session.Document.GetObjects().OfType<ExternalOperation>()).ConstObject);

            var fit = Session.Start("FitJoint");
            // The result of R is not checked; the command only has to keep running, and OK must
            // still add a fit joint operation.
            fit.PressKey(KeyCode.R);
            Assert.True(fit.IsRunning);
            ExampleHost.Session.PressOk(fit);
            // Contains is used because the document already holds the shaft operation from the
            // first half of the test.
            Assert.Contains(Session.Document.GetObjects().OfType<ExternalOperation>(), operation => operation.ConstObject is FitJointOperation);
        }
    }
}
