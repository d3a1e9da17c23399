/*
 * Runs the SplineJoint command through the test host as a user would. Each test adds a shaft and a
 * hub as bodies of revolution, starts the command with the spline settings fixed, picks their end
 * faces, types panel values and presses OK. The result is read from the single ExternalOperation
 * in the document and its SplineJoint. Spline geometry is checked by opening each part's fragment
 * document and finding its SplinedDetail by the operation GUID that the joint stores. StartCreate
 * has to come before the picks, because the settings it writes give the new joint its kind. Edits
 * are started again on the stored operation to check that values carry over.
 */
using System;
using System.Linq;
using TFlex.Command;
using TFlex.Dialogs;
using TFlex.Gears.Plugin.ProxyObjects;
using TFlex.Gears.Plugin.SplineJoints;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;
using Xunit;
using SplineType = TFlex.Gears.Plugin.Spline.SplineType;
using StrSplineStandard = TFlex.Gears.Plugin.Spline.StrSplineStandard;
using CalculationStandards = TFlex.Gears.Plugin.Spline.CalculationStandards;
using FactorCalculationCases = TFlex.Gears.Plugin.Spline.FactorCalculationCases;
using StressCalcGOST21425 = TFlex.Gears.Plugin.Spline.StressCalcGOST21425;

namespace TFlex.Gears.Tests
{
    /// <summary>
    /// Each test starts from JobTest's session document and adds its own bodies to it.
    /// </summary>
    public class SplineJointJobTests : JobTest
    {
        [Fact]
        public void JointOnAShaftAndAHubIsLeftInTheDocumentAndCanBeEdited()
        {
            // An outer radius of 0.013 m makes a 26 mm shaft; the hub runs from radius 13 to 30 mm
            // over z = 0.06 to 0.1 m, so it covers the last 40 mm of the shaft and both end faces
            // lie at z = 0.1.
            var shaftEnd = AddBodyOfRevolution(Session.Document, "Shaft", 0, 0.013, 0, 0.1);
            var hubEnd = AddBodyOfRevolution(Session.Document, "Hub", 0.013, 0.03, 0.06, 0.1);

            var command = StartCreate();
            Pick(command, 0, shaftEnd);
            Pick(command, 1, hubEnd);
            // Side 0 is the shaft's end selector and side 1 the hub's, so the picks come in that
            // order.
            ExampleHost.Session.PressOk(command);

            // The command no longer running shows that OK was accepted.
            Assert.False(command.IsRunning);
            // Assert.Single checks that the document holds exactly one operation and returns it.
            var operation = Assert.Single(Session.Document.GetObjects().OfType<ExternalOperation>());
            var joint = Assert.IsType<SplineJoint>(operation.ConstObject);
            Assert.True(joint.ShaftFragment.HasValue());
            Assert.True(joint.HubFragment.HasValue());
            // The size is the one of the table that fits the picked 26 mm shaft: 6 x 23 x 26.
            var straight = Assert.IsType<StraightGeometricProperties>(joint.Input.GeometricProperties.Geometry);
            // The panel values are in millimetres, while the bodies were built in metres.
            Assert.Equal(26, straight.ShaftToothTipDiameter.Value, 6);
            Assert.Equal(23, straight.ShaftToothRootDiameter.Value, 6);
            // Each part cuts its spline with a copy of its spline prototype, edited for the 6
            // splines of that size.
            var info = joint.Input.SplineCreationInfo;
            // 360° over the 6 splines gives a rotate step of 60° for each part's teeth array.
            Assert.Equal(60, TeethArray(joint.ShaftFragment.Value, info.NativeShaft.OperationGuid).RotateStep.Value, 6);
            Assert.Equal(60, TeethArray(joint.HubFragment.Value, info.NativeHub.OperationGuid).RotateStep.Value, 6);

            // Starting the command with the operation opens it in edit mode on that operation.
            var edit = Session.Start("SplineJoint", operation);
            Assert.True(edit.IsRunning);
            ExampleHost.Session.PressOk(edit);

            Assert.False(edit.IsRunning);
            // The edit keeps the same operation object and adds no second one.
            Assert.Same(operation, Assert.Single(Session.Document.GetObjects().OfType<ExternalOperation>()));
            Assert.Equal(26, Assert.IsType<StraightGeometricProperties>(((SplineJoint)operation.ConstObject).Input.GeometricProperties.Geometry).ShaftToothTipDiameter.Value, 6);
        }

        [Fact]
        public void OkDoesNothingUntilTheHubIsPickedToo()
        {
            var shaftEnd = AddBodyOfRevolution(Session.Document, "Shaft", 0, 0.013, 0, 0.1);

            var command = StartCreate();
            Pick(command, 0, shaftEnd);
            // Without the hub, OK leaves the command open and creates nothing.
            ExampleHost.Session.PressOk(command);

            Assert.True(command.IsRunning);
            Assert.Empty(Session.Document.GetObjects().OfType<ExternalOperation>());
        }

        [Fact]
        public void TheSplinesAreTurnedByTheAngleSetOnThePanelOnCreateAndOnEdit()
        {
            var shaftEnd = AddBodyOfRevolution(Session.Document, "Shaft", 0, 0.013, 0, 0.1);
            var hubEnd = AddBodyOfRevolution(Session.Document, "Hub", 0.013, 0.03, 0.06, 0.1);
            // The hub's edges start 40° further round than the shaft's.
            foreach (var edge in hubEnd.Edges)
                ((CircleCurve)edge.Curve).XDirection = new ModelDirection(Math.Cos(Math.PI * 40 / 180), Math.Sin(Math.PI * 40 / 180), 0);

            var command = StartCreate();
            Pick(command, 0, shaftEnd);
            Pick(command, 1, hubEnd);
            // The angle is typed on the panel by its label, and the test expects Apply's result to
            // be empty.
            Assert.Empty(ExampleHost.Session.Apply(command, new System.Collections.Generic.Dictionary<string, string>
            {
                ["Spline joint face selection angle"] = "30",
            }));
            ExampleHost.Session.PressOk(command);
            var operation = Assert.Single(Session.Document.GetObjects().OfType<ExternalOperation>());
            var joint = (SplineJoint)operation.ConstObject;
            var info = joint.Input.SplineCreationInfo;
            // Both parts are turned by the 30°, the hub also back by the 40° that aligns it to the shaft.
            Assert.Equal(30, SplinedDetail(joint.ShaftFragment.Value, info.NativeShaft.OperationGuid).Angle.Value, 6);
            // 30 − 40 = −10° for the hub.
            Assert.Equal(30 - 40, SplinedDetail(joint.HubFragment.Value, info.NativeHub.OperationGuid).Angle.Value, 6);

            var edit = Session.Start("SplineJoint", operation);
            ExampleHost.Session.PressOk(edit);

            Assert.False(edit.IsRunning);
            // After the edit only the shaft's angle is checked again, and it is still 30°.
            Assert.Equal(30, SplinedDetail(joint.ShaftFragment.Value, info.NativeShaft.OperationGuid).Angle.Value, 6);
        }

        [Fact]
        public void TheFactorCaseChosenUnderGost21425IsKeptAndShownAgainOnEdit()
        {
            // The strength standard is taken from the shared settings when the command starts, so
            // it is written first.
            Settings.Instance.SplineSettings.StrSplineCalc = CalculationStandards.GOST21425;
            var shaftEnd = AddBodyOfRevolution(Session.Document, "Shaft", 0, 0.013, 0, 0.1);
            var hubEnd = AddBodyOfRevolution(Session.Document, "Hub", 0.013, 0.03, 0.06, 0.1);
            var command = StartCreate();
            Pick(command, 0, shaftEnd);
            Pick(command, 1, hubEnd);
            // Switching the panel to strength mode brings up the factor case select.
            ExampleHost.Session.Controls(command).OfType<DialogModeSelect>().Single().UserSelect("Spline joint dialog mode strength");

            // The user picks "only torque" of the three factor cases (the joint starts with the common load).
            var cases = ExampleHost.Session.Controls(command).OfType<FactorCalculationCasesSelect>().Single();
            // The item is found by casting the enum value to an index, so the items must be listed
            // in enum order.
            cases.UserSelect(cases.Items[(int)FactorCalculationCases.OnlyTorque]);
            ExampleHost.Session.PressOk(command);

            var operation = Assert.Single(Session.Document.GetObjects().OfType<ExternalOperation>());
            // IsType both checks the calculation method's type and casts it.
            var method = Assert.IsType<StressCalcGOST21425>(((SplineJoint)operation.ConstObject).Input.StrengthInput.CalculationMethod);
            Assert.Equal(FactorCalculationCases.OnlyTorque, method.Input.Main.FactorCalculationCases);

            var edit = Session.Start("SplineJoint", operation);
            // The edit panel has to be switched to strength mode again before the select can be
            // read.
            ExampleHost.Session.Controls(edit).OfType<DialogModeSelect>().Single().UserSelect("Spline joint dialog mode strength");
            Assert.Equal(FactorCalculationCases.OnlyTorque, ExampleHost.Session.Controls(edit).OfType<FactorCalculationCasesSelect>().Single().SelectedEnum);
        }

        [Fact]
        public void AToothThicknessTypedBeyondItsLimitIsReportedInTheDiagnostics()
        {
            var shaftEnd = AddBodyOfRevolution(Session.Document, "Shaft", 0, 0.013, 0, 0.1);
            var hubEnd = AddBodyOfRevolution(Session.Document, "Hub", 0.013, 0.03, 0.06, 0.1);
            var command = StartCreate();
            Pick(command, 0, shaftEnd);
            Pick(command, 1, hubEnd);

            // 20 mm teeth do not fit six times round the 23 mm root circle (its limit is 23·sin 30° = 11.5 mm).
            var thickness = ExampleHost.Session.Controls(command).OfType<NumericInputControl>().First(c => c.Label == "Spline joint geom params straight tooth thickness shaft");
            // The field's check box is cleared before the value is typed.
            thickness.LockState = CheckState.Unchecked;
            thickness.UserInput(20);

            // Exactly one diagnostic is expected: a warning whose text ends with the field's label
            // and a period.
            var warning = Assert.Single(Session.Document.Diagnostics);
            Assert.Equal(TFlex.Model.DiagnosticsMessageType.Warning, warning.Type);
            Assert.EndsWith("straight tooth thickness shaft.", warning.Text);
        }

        [Fact]
        public void OnlyGost21425IsBarredFromTheStrengthStandardsOfASerratedSpline()
        {
            // Niemann is written to the settings as the strength standard the new joint starts
            // with.
            Settings.Instance.SplineSettings.StrSplineCalc = CalculationStandards.Niemann;
            var command = StartCreate();
            // The spline type is switched to serration by typing its label on the panel.
            Assert.Empty(ExampleHost.Session.Apply(command, new System.Collections.Generic.Dictionary<string, string>
            {
                ["Spline joint main params spline type"] = "Spline joint main params spline type serration",
            }));
            ExampleHost.Session.Controls(command).OfType<DialogModeSelect>().Single().UserSelect("Spline joint dialog mode strength");

            // Outside the Russian version the list starts with Niemann, by which the joint is calculated.
            var standards = ExampleHost.Session.Controls(command).OfType<CalculationStandardsSelect>().Single();
            Assert.Equal(CalculationStandards.Niemann, standards.SelectedEnum);
            // Each item is enabled exactly when its text does not end with "GOST 21425".
            Assert.All(standards.Items, item => Assert.Equal(!item.Text.EndsWith("GOST 21425"), item.IsEnabled));
        }

        [Fact]
        public void AnInvoluteSplineChosenOnThePanelIsRecalculatedWithItsStandardSize()
        {
            // This test uses the straight GOST 1139 settings of StartCreate and then changes the
            // type on the panel.
            var command = StartCreate();

            // The recalculation builds the involute profile, whose cutter takes its working angle in radians.
            Assert.Empty(ExampleHost.Session.Apply(command, new System.Collections.Generic.Dictionary<string, string>
            {
                ["Spline joint main params spline type"] = "Spline joint main params spline type involute",
            }));

            // The first GOST 6033 size, 30 x 0.5, with the shaft tip on its 30 mm nominal diameter.
            Assert.Contains(ExampleHost.Session.Controls(command).OfType<NumericInputControl>(),
                c => c.Label == "Spline joint geom params involute shaft tip diameter" && c.Value == 30);
        }

        /// <summary>The teeth array of the spline fragment that the spline operation of a part cuts with.</summary>
        private static CircularArrayOperation TeethArray(Fragment3D part, string operationGuid)
        {
            var detail = TFlex.Application.OpenDocument(part.FullFilePath, false).GetObjectByAttribute<SplinedDetail>(operationGuid);
            return TFlex.Application.OpenDocument(detail.SplineFragmentPath, false).GetObjects().OfType<CircularArrayOperation>().Single();
        }

        /// <summary>The spline operation of a part.</summary>
        private static SplinedDetail SplinedDetail(Fragment3D part, string operationGuid) =>
            TFlex.Application.OpenDocument(part.FullFilePath, false).GetObjectByAttribute<SplinedDetail>(operationGuid);

        /// <summary>
        /// Fixes the spline type and standard in the shared settings, then starts a new SplineJoint
        /// command.
        /// </summary>
        private PluginCommand StartCreate()
        {
            // The spline settings that the host last wrote give a new joint its kind: here a
            // straight spline to GOST 1139, light series.
            Settings.Instance.SplineSettings.SplineType = SplineType.Straight;
            Settings.Instance.SplineSettings.StrSplineStandard = StrSplineStandard.GOST1139;
            return Session.Start("SplineJoint");
        }

        /// <summary>The user clicks the end selector of the shaft (0) or hub (1) side, then the end face in the model.</summary>
        internal static void Pick(PluginCommand command, int side, ModelFace face)
        {
            // The selectors with this label come in panel order, and side picks one of them by
            // position.
            var select = ExampleHost.Session.Controls(command).OfType<ObjectSelectControl>()
                .Where(c => c.Label == "Spline joint face selection end").ElementAt(side);
            // The steps run in order: open the selector for input, check that the command accepts
            // the face (OfferObject must return true), pick it, then confirm with Enter.
            select.BeginUserInsert();
            var reference = face.CreateReference();
            Assert.True(command.OfferObject(new SelectEventArgs(SelectEventArgs.SelectMode.Select, reference.GroupType, reference)));
            select.UserPick(reference);
            command.PressKey(KeyCode.Enter, reference);
        }

        /// <summary>
        /// A body of revolution about Z (model units: metres) from z0 to z1 between two radii (inner
        /// 0: a solid shaft); gives its end face at z1.
        /// </summary>
        internal static ModelFace AddBodyOfRevolution(TFlex.Model.Document document, string name, double inner, double outer, double z0, double z1)
        {
            // The body is built by hand as host objects owned by a Cylinder operation, with no
            // modelling kernel involved.
            var operation = new Cylinder(document) { Name = name };
            var body = new ModelBody { Owner = operation, TopOperation = operation };
            operation.Geometry.Solid.Bodies.Add(body);
            // The host gives each face an identifier within its body.
            ModelFace Plane(double z, double sign) => new ModelFace
            {
                Owner = operation, Body = body, Identify = name + (sign > 0 ? "/end" : "/start"),
                Surface = new PlaneSurface { Plane = new Plane(new Point3D(0, 0, z), new Direction(0, 0, sign)) },
                Geometry = { Direction = new ModelDirection(0, 0, sign) },
                Box = new Box(new Point3D(-outer, -outer, z), new Point3D(outer, outer, z)),
            };
            // A side face is a cylinder about Z with radius r: sense true gives the outside, false
            // the bore; its UV box covers the full turn 0 to 2π and z0 to z1.
            ModelFace Side(double r, bool sense) => new ModelFace
            {
                Owner = operation, Body = body, Sense = sense, Identify = name + (sense ? "/outside" : "/bore"),
                Surface = new CylinderSurface { Axis = new Axis(new Point3D(0, 0, 0), new Direction(0, 0, 1)), Radius = r },
                UVBox = new BaseUVBox { LowU = 0, HighU = 2 * Math.PI, LowV = z0, HighV = z1 },
                Box = new Box(new Point3D(-r, -r, z0), new Point3D(r, r, z1)),
            };
            // Joins two faces with a full circle of radius r at height z, and records the edge on
            // both faces and on the body.
            void Join(ModelFace a, ModelFace b, double r, double z)
            {
                var edge = new ModelEdge { Owner = operation, Curve = new CircleCurve { Center = new ModelPoint3D(0, 0, z), Radius = r }, Interval = { Start = 0, End = 2 * Math.PI } };
                edge.Geometry.CurvePoint = new ModelPoint3D(0, 0, z);
                edge.Faces.AddRange(new[] { a, b });
                a.Edges.Add(edge);
                b.Edges.Add(edge);
                body.Edges.Add(edge);
            }

            // The end face points along +Z at z1, and the start face along −Z at z0.
            var end = Plane(z1, 1);
            var start = Plane(z0, -1);
            var outside = Side(outer, true);
            body.Faces.AddRange(new[] { end, start, outside });
            Join(end, outside, outer, z1);
            Join(start, outside, outer, z0);
            // A solid shaft (inner 0) gets three faces and two edges; the hub, with inner 0.013,
            // also gets a bore, which makes four faces and four edges.
            if (inner > 0)
            {
                var bore = Side(inner, false);
                body.Faces.Add(bore);
                Join(end, bore, inner, z1);
                Join(start, bore, inner, z0);
            }

            // The face at z1 is returned, so the shaft and hub in these tests both give end faces
            // in the plane z = 0.1.
            return end;
        }
    }
}
