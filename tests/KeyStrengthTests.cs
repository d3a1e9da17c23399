using System.Linq;
using TFlex.Dialogs;
using TFlex.Gears.Plugin.KeyJoints;
using TFlex.Gears.Plugin.ProxyObjects;
using TFlex.Model.Model3D;
using Xunit;

namespace TFlex.Gears.Tests
{
    /// <summary>
    /// The strength check of a parallel key joint, run from the key joint command as a user does.
    /// </summary>
    public class KeyStrengthTests : JobTest
    {
        /// <summary>
        /// Niemann 5 checks by DIN 6892:2012, where (with no material data) the key support factor
        /// is 1.1 for raw and cast steel and 0 for bright steel; the key safety is proportional to
        /// it.
        /// </summary>
        [Fact]
        public void TheKeySupportFactorFollowsTheKeyMaterial()
        {
            double rawSteel = KeySafety("Raw steel");

            Assert.True(rawSteel > 0);
            Assert.Equal(rawSteel, KeySafety("Cast steel"), 9);
            Assert.Equal(0, KeySafety("Bright steel"));
        }

        private double KeySafety(string keyMaterial)
        {
            var command = Session.Start("KeyJoint");
            var controls = ExampleHost.Session.Controls(command).ToList();
            controls.OfType<ParallelKeyStandardSelect>().Single().UserSelect("Key joint parallel model standard GOST 23360");
            controls.OfType<KeywaysToCreateSelect>().Single().LockState = CheckState.Checked;
            controls.OfType<ParallelCalculationMethodSelectControl>().Single().UserSelect("Key joint strength calculation method niemann 5");
            controls.OfType<KeyMaterialTypeSelectControl>().Single().UserSelect(keyMaterial);
            controls.OfType<ButtonControl>().Single(button => button.Text == "Start analysis").PerformClick();
            ExampleHost.Session.PressOk(command);

            var joint = (KeyJoint)Session.Document.GetObjects().OfType<ExternalOperation>().Last().ConstObject;
            return joint.Input.Strength.CalculatedMaxKeySafetyFactor;
        }
    }
}
