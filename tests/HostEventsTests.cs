/*
 * Drives the plug-in's static Application entry points against a fresh JobTest session: building
 * objects from saved type ids, listing property descriptors, deleting, undoing and regenerating,
 * editing, and product-structure updates. Most tests first build a key joint and rely on the
 * document then holding exactly one ExternalOperation and one Fragment3D.
 */
using System;
using System.Linq;
using TFlex;
using TFlex.Dialogs;
using TFlex.Gears.Plugin;
using TFlex.Gears.Plugin.KeyJoints;
using TFlex.Gears.Plugin.ProxyObjects;
using TFlex.Model;
using TFlex.Model.Model3D;
using Xunit;

namespace TFlex.Gears.Tests
{
    /// <summary>What the host asks of the plug-in outside its commands: saved objects, deletion, undo, regeneration.</summary>
    public class HostEventsTests : JobTest
    {
        /// <summary>
        /// Runs the KeyJoint command through OK and returns its operation; Single throws if the
        /// document holds any other ExternalOperation.
        /// </summary>
        private ExternalOperation MakeKeyOnlyJoint()
        {
            var command = Session.Start("KeyJoint");
            // The standard is picked, as the last one used is kept in the settings.
            ExampleHost.Session.Controls(command).OfType<ParallelKeyStandardSelect>().Single().UserSelect("Key joint parallel model standard GOST 23360");
            ExampleHost.Session.Controls(command).OfType<KeywaysToCreateSelect>().Single().LockState = CheckState.Checked;
            ExampleHost.Session.PressOk(command);
            return Session.Document.GetObjects().OfType<ExternalOperation>().Single();
        }

        /// <summary>
        /// The type ids are not contiguous (1 to 5, then 100 and up), so each saved type needs its
        /// own row mapping the id to the class name CreateObject must produce.
        /// </summary>
        [Theory]
        [InlineData(1, "GearPair")]
        [InlineData(2, "SingleRowPlanetaryGear")]
        [InlineData(3, "ThreePinionChain")]
        [InlineData(4, "BevelGearPair")]
        [InlineData(5, "WormGearPair")]
        [InlineData(100, "SplineJoint")]
        [InlineData(101, "KeyJoint")]
        [InlineData(102, "WheelOperation")]
        [InlineData(103, "ShaftOperation")]
        [InlineData(120, "RollingBearingOperation")]
        [InlineData(130, "FitJointOperation")]
        [InlineData(140, "MachinerySpringOperation")]
        [InlineData(160, "LoadsDiagramOperation")]
        public void EachSavedTypeIdGivesItsObject(int typeId, string typeName)
        {
            // IntPtr.Zero is passed as the pointer argument; only the runtime class name of the
            // result is checked.
            var created = Application.CreateObject(Session.Plugin, Session.Document, IntPtr.Zero, typeId);

            Assert.NotNull(created);
            Assert.Equal(typeName, created.GetType().Name);
        }

        [Fact]
        public void AnUnknownTypeIdGivesNoObject()
        {
            // 999 matches no listed id, and CreateObject must answer with null rather than throw.
            Assert.Null(Application.CreateObject(Session.Plugin, Session.Document, IntPtr.Zero, 999));
        }

        [Fact]
        public void ThePluginOffersPropertyDescriptors()
        {
            Assert.NotEmpty(Application.GetPropertyDescriptorEnumerators(Session.Plugin));
        }

        [Fact]
        public void DeletingAKeyJointTakesItsKeyFragmentWithIt()
        {
            var operation = MakeKeyOnlyJoint();
            var key = Assert.Single(Session.Document.GetObjects().OfType<Fragment3D>());

            // The returned collection must include the key fragment the joint created, so deleting
            // the joint removes it too.
            var parents = Application.DeleteObject(Session.Document, operation);

            Assert.Contains(key, parents);
        }

        [Fact]
        public void UndoAndFullRegenerationKeepTheJoint()
        {
            var operation = MakeKeyOnlyJoint();

            // After undo and a full regeneration the same operation instance must remain, still
            // holding a KeyJoint.
            Application.Undo(Session.Document);
            Application.RegenerateAll(Session.Document);

            Assert.Same(operation, Assert.Single(Session.Document.GetObjects().OfType<ExternalOperation>()));
            Assert.IsType<KeyJoint>(operation.ConstObject);
        }

        [Fact]
        public void EditingFromTheObjectAsksForTheLicence()
        {
            var operation = MakeKeyOnlyJoint();

            // Editing here must leave a host message and keep the single operation unchanged in
            // the document.
            Session.Plugin.RunEditCommand(Commands.KeyJoint, operation);

            Assert.NotEmpty(Session.Messages);
            Assert.Same(operation, Assert.Single(Session.Document.GetObjects().OfType<ExternalOperation>()));
        }

        [Fact]
        public void TheProductStructureUpdateRuns()
        {
            MakeKeyOnlyJoint();

            // Only checks that the update returns non-null arguments for a document holding a
            // joint.
            var args = Application.UpdateProductStructure(Session.Document, new ProductStructure(Session.Document));

            Assert.NotNull(args);
        }
    }
}
