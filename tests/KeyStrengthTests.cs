using System.IO;
using System.Linq;
using TFlex.Dialogs;
using TFlex.Gears.GeneralUtils;
using TFlex.Gears.Plugin;
using TFlex.Gears.Plugin.Key;
using TFlex.Gears.Plugin.KeyJoints;
using TFlex.Gears.Plugin.Machinery;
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

        /// <summary>
        /// The report of a Woodruff key checked by Niemann for the maximum torque gives the torques
        /// the analysis computed, not the operating and maximum torques typed as input.
        /// </summary>
        [Fact]
        public void TheWoodruffTorqueReportShowsTheComputedTorques()
        {
            var shaftEnd = SplineJointJobTests.AddBodyOfRevolution(Session.Document, "Shaft", 0, 0.0125, 0, 0.1);
            var hubEnd = SplineJointJobTests.AddBodyOfRevolution(Session.Document, "Hub", 0.0125, 0.04, 0.04, 0.1);
            var command = Session.Start("KeyJoint");
            ExampleHost.Session.Controls(command).OfType<KeyTypeSelect>().Single().UserSelect("Key joint model key type woodruff");
            KeyJointPickedPartsTests.Pick(command, 0, shaftEnd);
            KeyJointPickedPartsTests.Pick(command, 1, hubEnd);
            var controls = ExampleHost.Session.Controls(command).ToList();
            controls.OfType<WoodruffCalculationMethodSelectControl>().Single().UserSelect("Key joint strength calculation method niemann 4");
            controls.OfType<WoodruffCalculationTargetSelectControl>().Single().UserSelect("Key joint strength calculation target maximum torque");
            controls.OfType<ButtonControl>().Single(button => button.Text == "Start analysis").PerformClick();
            ExampleHost.Session.PressOk(command);

            Assert.False(command.IsRunning);
            var input = ((KeyJoint)Session.Document.GetObjects().OfType<ExternalOperation>().Last().ConstObject).Input;
            var builder = ReportTemplateBuilder.NewInstance();
            new KeyStrengthResultsReportFiller().FillReport(builder, input);
            string html;
            using (var export = new FastReport.Export.Html.HTMLExport { SinglePage = true })
            using (var stream = new MemoryStream())
            {
                builder.Build().Export(export, stream);
                html = System.Text.Encoding.UTF8.GetString(stream.ToArray());
            }

            Assert.True(input.Strength.CalculatedNominalTorque > 0);
            Assert.NotEqual(input.OperatingCharacteristics.Torque.Value, input.Strength.CalculatedNominalTorque, 3);
            Assert.Contains(Utils.ToString(input.Strength.CalculatedNominalTorque), html);
            Assert.Contains(Utils.ToString(input.Strength.CalculatedMaximalTorque), html);
        }

        /// <summary>
        /// The close fit chosen for an ISO 3912 Woodruff key stays with the joint, through an edit
        /// too, and so does the keyway width tolerance it gives (P9).
        /// </summary>
        [Fact]
        public void AWoodruffKeyKeepsTheFitChosenForIt()
        {
            var shaftEnd = SplineJointJobTests.AddBodyOfRevolution(Session.Document, "Shaft", 0, 0.0125, 0, 0.1);
            var hubEnd = SplineJointJobTests.AddBodyOfRevolution(Session.Document, "Hub", 0.0125, 0.04, 0.04, 0.1);
            var command = Session.Start("KeyJoint");
            ExampleHost.Session.Controls(command).OfType<KeyTypeSelect>().Single().UserSelect("Key joint model key type woodruff");
            KeyJointPickedPartsTests.Pick(command, 0, shaftEnd);
            KeyJointPickedPartsTests.Pick(command, 1, hubEnd);
            var controls = ExampleHost.Session.Controls(command).ToList();
            controls.OfType<WoodruffKeyStandardSelect>().Single().UserSelect("Key joint woodruff model standard ISO 3912");
            controls.OfType<WoodruffTypeOfFitSelect>().Single().UserSelect("Key joint parallel assembly type of fit close");
            ExampleHost.Session.PressOk(command);
            ExampleHost.Session.PressOk(Session.Start("KeyJoint", Session.Document.GetObjects().OfType<ExternalOperation>().Last()));

            var tolerances = ((KeyJoint)Session.Document.GetObjects().OfType<ExternalOperation>().Last().ConstObject).Input.Woodruff.Tolerances;
            Assert.Equal(TypeOfFitForWoodruffISO3912DIN6888.Close, tolerances.TypeOfFitForWoodruffISO3912DIN6888);
            Assert.Equal("P9", tolerances.Parameters.ShaftKeywayWidth.Name);
        }

        /// <summary>
        /// A Woodruff key on a shaft and a hub loads the shaft at the middle of the key (its offset
        /// of 10 plus half its 22 mm diameter), over the part of the key in the shaft keyway, and
        /// the hub over the part above it.
        /// </summary>
        [Fact]
        public void AWoodruffKeyLoadsTheShaftWithItsOwnContactWhenTheHubHasAKeywayToo()
        {
            var shaftEnd = SplineJointJobTests.AddBodyOfRevolution(Session.Document, "Shaft", 0, 0.0125, 0, 0.1);
            var hubEnd = SplineJointJobTests.AddBodyOfRevolution(Session.Document, "Hub", 0.0125, 0.04, 0.04, 0.1);
            var command = Session.Start("KeyJoint");
            ExampleHost.Session.Controls(command).OfType<KeyTypeSelect>().Single().UserSelect("Key joint model key type woodruff");
            KeyJointPickedPartsTests.Pick(command, 0, shaftEnd);
            KeyJointPickedPartsTests.Pick(command, 1, hubEnd);
            ExampleHost.Session.PressOk(command);

            var input = ((KeyJoint)Session.Document.GetObjects().OfType<ExternalOperation>().Last().ConstObject).Input;
            Assert.Equal(KeywaysToCreate.Both, input.Woodruff.Model.KeywaysToCreate);
            double offset = input.Woodruff.Assembly.KeyOffsetAgainstBase;
            Assert.Equal(offset + input.Woodruff.Assembly.CustomDiameter / 2, input.CalculateForceApplicationOffsetForShaft(), 9);
            Assert.True(input.Woodruff.Key.KeyPressureAreaForShaft > 0);
            Assert.True(input.Woodruff.Key.KeyXGravityCoordinateForHub > offset);
        }

        /// <summary>
        /// A 6x9x22 Woodruff key with chamfered edges on a 25 mm shaft loads the hub at the middle
        /// of the key, as it does the shaft.
        /// </summary>
        [Fact]
        public void AWoodruffKeyLoadsTheHubAtTheMiddleOfTheKey()
        {
            var input = WoodruffJoint(0.0125);

            Assert.True(input.Woodruff.Key.EdgeRemovalValue.Value > 0);
            Assert.Equal(input.Woodruff.Assembly.KeyOffsetAgainstBase + input.Woodruff.Assembly.CustomDiameter / 2, input.CalculateForceApplicationOffsetForHub(), 9);
        }

        /// <summary>
        /// The shaft and hub contacts of a Woodruff key share its side between them without
        /// overlapping: together they make the segment of the key's diameter and height, less the
        /// chamfer.
        /// </summary>
        [Fact]
        public void AWoodruffKeysShaftAndHubContactsMakeUpItsSide()
        {
            var input = WoodruffJoint(0.0125);

            double chamfer = input.Woodruff.Key.EdgeRemovalValue.Value;
            var side = new GeometryCalculator.Segment(input.Woodruff.Assembly.CustomDiameter / 2 - chamfer, input.Woodruff.Assembly.CustomHeight - chamfer, GeometryCalculator.SemiCircle.Orientation.Bottom);
            Assert.Equal(side.Area, input.Woodruff.Key.KeyPressureAreaForShaft + input.Woodruff.Key.KeyPressureAreaForHub, 9);
        }

        /// <summary>
        /// A Woodruff key of a diameter larger than its shaft (3x6.5x16 on 12 mm, as the standard
        /// gives) still loads the hub at a point within the key.
        /// </summary>
        [Fact]
        public void AWoodruffKeyLargerThanItsShaftLoadsTheHubWithinTheKey()
        {
            var input = WoodruffJoint(0.006);

            double offset = input.Woodruff.Assembly.KeyOffsetAgainstBase;
            Assert.True(input.Woodruff.Assembly.CustomDiameter > input.Woodruff.Assembly.ShaftDiameter);
            Assert.InRange(input.CalculateForceApplicationOffsetForHub(), offset, offset + input.Woodruff.Assembly.CustomDiameter);
        }

        /// <summary>
        /// Two parallel keys whose keyways are bound to the right edge of the shaft step are both
        /// turned end for end, not only the first of them.
        /// </summary>
        [Fact]
        public void TwoParallelKeysBoundToTheRightEdgeAreBothTurnedEndForEnd()
        {
            var input = new KeyJointInput();
            input.ParallelKey.Assembly.NumberOfKeyAssemblies = NumberOfKeyAssembles.Two;
            input.CommonParameters.KeyCreationInfo.ShaftParent.BindingOption = BindingOptions.ToRightEdge;

            var keys = new KeyModelDataCalculation(input).KeyOutParameters;

            Assert.Equal(new[] { 180.0, 180.0 }, keys.Select(key => key.KeyZAxisRotation));
        }

        /// <summary>
        /// A parallel key on a cone, bound to its surface, loads the shaft at the same point whether
        /// or not the hub gets a keyway too.
        /// </summary>
        [Fact]
        public void AParallelKeyOnAConeLoadsTheShaftAtOnePointWithOrWithoutAHubKeyway()
        {
            var input = PickedJoint("parallel", 0.025);
            input.CommonParameters.HubBoreType = TFlex.Gears.Plugin.Connector.Wheel.HubBoreType.Cone;
            input.ParallelKey.Model.TypeOfConnectedShaftSurface = TypeOfConnectedSurface.Cone;
            input.ParallelKey.Assembly.KeyDirectionBinding = KeyDirectionBinding.ToSurface;
            double ShaftLoadPoint(KeywaysToCreate keyways)
            {
                input.ParallelKey.Model.KeywaysToCreate = keyways;
                return new KeyModelDataCalculation(input).KeyAssembly_kA.Keys[0].KeyXGravityCoordinateForShaft;
            }

            // The first run takes the cone's mean diameter into the input.
            ShaftLoadPoint(KeywaysToCreate.Both);
            Assert.Equal(ShaftLoadPoint(KeywaysToCreate.ShaftKeyway), ShaftLoadPoint(KeywaysToCreate.Both), 9);
        }

        private KeyJointInput WoodruffJoint(double shaftRadius) => PickedJoint("woodruff", shaftRadius);

        private KeyJointInput PickedJoint(string keyType, double shaftRadius)
        {
            var shaftEnd = SplineJointJobTests.AddBodyOfRevolution(Session.Document, "Shaft", 0, shaftRadius, 0, 0.1);
            var hubEnd = SplineJointJobTests.AddBodyOfRevolution(Session.Document, "Hub", shaftRadius, 0.04, 0.04, 0.1);
            var command = Session.Start("KeyJoint");
            ExampleHost.Session.Controls(command).OfType<KeyTypeSelect>().Single().UserSelect("Key joint model key type " + keyType);
            KeyJointPickedPartsTests.Pick(command, 0, shaftEnd);
            KeyJointPickedPartsTests.Pick(command, 1, hubEnd);
            ExampleHost.Session.PressOk(command);
            return ((KeyJoint)Session.Document.GetObjects().OfType<ExternalOperation>().Last().ConstObject).Input;
        }

        /// <summary>
        /// A friction taper key checked for a given torque reports the safety of that torque: 480
        /// N·m on 16 · 50 · 0.15 · 40 needs 100 MPa, so a 200 MPa key holds twice over.
        /// </summary>
        [Fact]
        public void AFrictionTaperKeyReportsTheSafetyOfTheGivenTorque()
        {
            var data = new KeyTypeModelData();
            data.GeneralModelData.KeyType = KeyType.Taper;
            data.KeyModelData.IsFrictionTaperKey = true;
            data.StressCalculationModelData.CalculationTarget = CalculationTarget.MaximumStress;
            data.AssemblyModelData.KeyAssemblyWidth_kAW = 16;
            data.AssemblyModelData.KeyLength_kL = 50;
            data.AssemblyModelData.ShaftDiameter_shD = 40;
            data.StressCalculationModelData.FrictionFactor = 0.15;
            data.StressCalculationModelData.KeyMaterialStressLimit = 200;
            data.StressCalculationModelData.MaximumNormalTorque_mNT = 480;

            new KeyStressCalculation().Calculate(data);

            Assert.Equal(100, data.StressCalculationModelData.MaximumNormalStress_mNS, 9);
            Assert.Equal(2, data.StressCalculationModelData.CalculatedNormalStress_cNS, 9);
        }
    }
}
