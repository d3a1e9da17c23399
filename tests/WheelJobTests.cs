using System.Collections.Generic;
using System.IO;
using System.Linq;
using TFlex.Command;
using TFlex.Dialogs;
using TFlex.Gears.Plugin.Properties;
using TFlex.Gears.Plugin.ProxyObjects;
using TFlex.Model;
using TFlex.Model.Model3D;
using Xunit;

namespace TFlex.Gears.Tests
{
    public class WheelJobTests : JobTest
    {
        [Fact]
        public void OkLeavesTheWheelWithTheHubAsEntered()
        {
            var command = Session.Start("Wheel");
            Assert.Empty(ExampleHost.Session.Apply(command, new Dictionary<string, string>
            {
                ["Wheel hub length"] = "120",
                ["Wheel hub outer diameter"] = "150",
            }));
            ExampleHost.Session.PressOk(command);

            Assert.False(command.IsRunning);
            var wheel = Session.Document.GetObjects().OfType<ExternalOperation>()
                .Select(operation => operation.ConstObject).OfType<WheelOperation>().Single();
            Assert.Equal(120, wheel.Input.Hub.Lengths[0].Value);
            Assert.Equal(150, wheel.Input.Hub.OuterDiameters[0].Value);
            // The hub editor wrote the hub's profile into its part: its outer corner at length 120, radius 75.
            Assert.Contains(PartFile.PathPoints(Path.Combine(Session.WorkDirectory, Resources.IDS_Wheel_FragmentPrefix_Hub + "1.grb")), p => p.X == 120 && p.Z == 75);
        }

        [Fact]
        public void HubBoreWiderThanTheHubBlocksOkWithTheWarning()
        {
            var command = Session.Start("Wheel");
            ExampleHost.Session.Apply(command, new Dictionary<string, string> { ["Wheel hub inner diameter"] = "200" });
            ExampleHost.Session.PressOk(command);

            Assert.True(command.IsRunning);
            Assert.Empty(Session.Document.GetObjects().OfType<ExternalOperation>());
            Assert.Contains(Session.Document.Diagnostics, message => message.Type == DiagnosticsMessageType.Warning
                && message.Text == TFlex.Gears.Plugin.Properties.Resources.IDS_Wheel_Input_Hub_InnerDiameterIsTooBig);
        }

        [Fact]
        public void TurningWeldConstructionOnShowsTheWeldingSettings()
        {
            var command = Session.Start("Wheel");
            var controls = ExampleHost.Session.Controls(command).ToList();
            var seams = controls.OfType<TFlex.Dialogs.ToggleControl>().Single(c => c.Text == Resources.IDS_Wheel_Model_AreWeldingSeamsCreated);
            Assert.False(seams.Parent.IsVisible);

            controls.OfType<TFlex.Dialogs.ToggleControl>().Single(c => c.Text == Resources.IDS_Wheel_Model_WeldConstruction).UserToggle();

            Assert.True(seams.Parent.IsVisible);
        }

        [Fact]
        public void ARolledBackWheelGetsItsTrailingBindingsBack()
        {
            var command = Session.Start("Wheel");
            ExampleHost.Session.PressOk(command);
            var wheel = Session.Document.GetObjects().OfType<ExternalOperation>()
                .Select(operation => operation.ConstObject).OfType<WheelOperation>().Single();
            wheel.Input.Model.BindingMaster.TrailingBindings.Add(new TFlex.Gears.Plugin.Wheel.WheelBinding { OffsetX = 5 });

            // A recalculation backs the bindings up, shifts them, then rolls back.
            var backup = new TFlex.Gears.Plugin.Wheel.DataForRollback();
            Assert.True(backup.BackupDataForRollback(wheel));
            wheel.Input.Model.BindingMaster.TrailingBindings[0].OffsetX = 9;
            Assert.True(backup.RetrieveDataForRollback(wheel));

            Assert.Equal(5, wheel.Input.Model.BindingMaster.TrailingBindings.Single().OffsetX);
        }

        [Fact]
        public void TheDiskBindingStepTakesThePickedLcs()
        {
            var lcs = new LCS(Session.Document);
            var command = Session.Start("Wheel");
            InsertElement(command, Resources.IDS_Wheel_Model_Disk);
            // The disk's binding object, beside the disk's name.
            var diskName = ExampleHost.Session.Controls(command).Single(c => c.Label == Resources.IDS_WheelDiskName);
            var binding = diskName.Parent.Descendants().OfType<ObjectSelectControl>().Single(c => c.Label == Resources.IDS_Shaft_Geometry_BindingObject && c.IsVisible);
            binding.BeginUserInsert();
            Assert.True(command.OfferObject(new SelectEventArgs(SelectEventArgs.SelectMode.Active, TFlex.Model.ObjectType.LCS, lcs)));
            binding.UserPick(lcs);
            command.PressKey(KeyCode.Enter, lcs);
            ExampleHost.Session.PressOk(command);

            Assert.False(command.IsRunning);
            var wheel = Session.Document.GetObjects().OfType<ExternalOperation>()
                .Select(operation => operation.ConstObject).OfType<WheelOperation>().Single();
            Assert.True(wheel.Input.Disk.HasBinding[0]);
            Assert.Same(lcs, wheel.DiskBindingArray.GetValue(0));
        }

        [Fact]
        public void AWheelWhoseSecondRimIsCompoundOpensForEditingAndBuilds()
        {
            // Two rims on a 200 mm hub, the second 110 mm along it.
            var command = Session.Start("Wheel");
            Assert.Empty(ExampleHost.Session.Apply(command, new Dictionary<string, string> { ["Wheel hub length"] = "200" }));
            InsertElement(command, Resources.IDS_Wheel_Model_Rim).UserSelectRow(1);
            Assert.Empty(ExampleHost.Session.Apply(command, new Dictionary<string, string> { ["Wheel rim offset x"] = "110" }));
            ExampleHost.Session.PressOk(command);
            var operation = Session.Document.GetObjects().OfType<ExternalOperation>().Single();
            var wheel = (WheelOperation)operation.ConstObject;

            // The second rim carries a worm wheel (type and worm foot diameter as the pair sets
            // them) and is made compound, as its toggle does: its inner part is inner rim 0.
            wheel.Input.Rim.TypeOfGearOnRims.Set(1, 0, TFlex.Gears.Plugin.Connector.Wheel.TypeOfGearOnRim.Worm);
            wheel.Input.Rim.IsCompoundRim.Set(1, 0, true);
            wheel.Input.Rim.MiddleDiameters.Parameters[1].Value = 230;
            wheel.Input.Rim.WormFootDiameters.Parameters[1].Value = 260;
            var edit = Session.Start("Wheel", operation);
            ExampleHost.Session.PressOk(edit);

            Assert.False(edit.IsRunning);
            Assert.Empty(Session.Document.Diagnostics);
        }

        [Fact]
        public void ACompoundSecondRimOffTheHubIsTheRimMarkedAsUnlinked()
        {
            // Two rims on a 200 mm hub, the second 110 mm along it.
            var command = Session.Start("Wheel");
            Assert.Empty(ExampleHost.Session.Apply(command, new Dictionary<string, string> { ["Wheel hub length"] = "200" }));
            InsertElement(command, Resources.IDS_Wheel_Model_Rim).UserSelectRow(1);
            Assert.Empty(ExampleHost.Session.Apply(command, new Dictionary<string, string> { ["Wheel rim offset x"] = "110" }));
            ExampleHost.Session.PressOk(command);
            var wheel = (WheelOperation)Session.Document.GetObjects().OfType<ExternalOperation>().Single().ConstObject;

            // The second rim is made compound (its inner part is inner rim 0) and the hub is cut to
            // 100 mm, so that inner rim touches no hub, disk or spoke row.
            wheel.Input.Rim.TypeOfGearOnRims.Set(1, 0, TFlex.Gears.Plugin.Connector.Wheel.TypeOfGearOnRim.Worm);
            wheel.Input.Rim.IsCompoundRim.Set(1, 0, true);
            wheel.Input.Rim.MiddleDiameters.Parameters[1].Value = 230;
            wheel.Input.Rim.WormFootDiameters.Parameters[1].Value = 260;
            wheel.Input.Hub.Lengths.Parameters[0].Value = 100;
            var calculation = new TFlex.Gears.Plugin.Connector.Wheel.WheelModelDataCalculation(wheel.Input);
            Assert.False(calculation.Run(true, false));

            // The preview marks the second rim, not the first, which still sits on the hub.
            Assert.Contains(Resources.IDS_Wheel_Input_LinkingError, calculation.ModelData.ErrorMessagesContainer.Messages.Select(m => m.Message));
            Assert.Equal(new[] { true, false }, calculation.ModelData.Preview2DRims.Select(rim => rim.IsPlacedCorrectly));
        }

        [Fact]
        public void APlanarSpokeRowMeetsTheInnerRimOfACompoundSecondRimWhereItStands()
        {
            // Two rims on a 200 mm hub, the second 110 mm along it, and a spoke row.
            var command = Session.Start("Wheel");
            Assert.Empty(ExampleHost.Session.Apply(command, new Dictionary<string, string> { ["Wheel hub length"] = "200" }));
            InsertElement(command, Resources.IDS_Wheel_Model_Rim).UserSelectRow(1);
            Assert.Empty(ExampleHost.Session.Apply(command, new Dictionary<string, string> { ["Wheel rim offset x"] = "110" }));
            InsertElement(command, Resources.IDS_Wheel_Model_Spokes);
            ExampleHost.Session.PressOk(command);
            var wheel = (WheelOperation)Session.Document.GetObjects().OfType<ExternalOperation>().Single().ConstObject;

            // The second rim is made compound (its inner part is inner rim 0) and the spoke row,
            // planar, is moved under it, 40 mm into the rim; no construction edges.
            wheel.Input.Rim.TypeOfGearOnRims.Set(1, 0, TFlex.Gears.Plugin.Connector.Wheel.TypeOfGearOnRim.Worm);
            wheel.Input.Rim.IsCompoundRim.Set(1, 0, true);
            wheel.Input.Rim.MiddleDiameters.Parameters[1].Value = 230;
            wheel.Input.Rim.WormFootDiameters.Parameters[1].Value = 260;
            wheel.Input.Spokes.SpokeTypes[0] = TFlex.Gears.Plugin.Connector.Wheel.TypeOfSpokes.Planar;
            wheel.Input.Spokes.OffsetsX.Parameters[0].Value = 150;
            wheel.Input.Model.FacetConstructionEdgeUniversalType = TFlex.Gears.Plugin.Connector.Wheel.FacetEdgeType.None;
            var calculation = new TFlex.Gears.Plugin.Connector.Wheel.WheelModelDataCalculation(wheel.Input);
            Assert.True(calculation.Run(true, false));

            // The row's sides meet the inner rim 40 and 80 mm along it, inside its 80 mm length.
            var innerSurface = calculation.WheelAssembly_wA.InnerRims[0].Parameters.RotationEntitySections[0].Section;
            Assert.Equal((40.0, 80.0), (System.Math.Round(innerSurface[1].X, 6), System.Math.Round(innerSurface[2].X, 6)));
        }

        [Fact]
        public void TheInnerRimKeepsTheFirstSpokeSlopeLevelUpToTheNextSpokeRow()
        {
            // Two ellipsoidal spoke rows under a compound worm-wheel rim, the first nearer its end
            // of the rim than the second, with a 10 degree pattern taper and no construction edges.
            var command = Session.Start("Wheel");
            InsertElement(command, Resources.IDS_Wheel_Model_Spokes);
            InsertElement(command, Resources.IDS_Wheel_Model_Spokes);
            ExampleHost.Session.PressOk(command);
            var wheel = (WheelOperation)Session.Document.GetObjects().OfType<ExternalOperation>().Single().ConstObject;
            wheel.Input.Rim.TypeOfGearOnRims.Set(0, 0, TFlex.Gears.Plugin.Connector.Wheel.TypeOfGearOnRim.Worm);
            wheel.Input.Rim.IsCompoundRim.Set(0, 0, true);
            wheel.Input.Rim.MiddleDiameters.Parameters[0].Value = 230;
            wheel.Input.Rim.WormFootDiameters.Parameters[0].Value = 260;
            wheel.Input.Model.PatternTaper.Value = 10;
            wheel.Input.Model.FacetConstructionEdgeUniversalType = TFlex.Gears.Plugin.Connector.Wheel.FacetEdgeType.None;
            wheel.Input.Spokes.OffsetsX.Parameters[0].Value = 15;
            wheel.Input.Spokes.InnerLength.Parameters[0].Value = 10;
            wheel.Input.Spokes.InnerLength.Parameters[1].Value = 10;
            var calculation = new TFlex.Gears.Plugin.Connector.Wheel.WheelModelDataCalculation(wheel.Input);
            Assert.True(calculation.Run(true, false));

            // Point 1 ends the first slope and point 2 carries it on level; the last slope is lower.
            var innerSurface = calculation.WheelAssembly_wA.InnerRims[0].Parameters.RotationEntitySections[0].Section;
            Assert.True(innerSurface[1].Z > innerSurface[4].Z + 1);
            Assert.Equal(innerSurface[1].Z, innerSurface[2].Z, 6);
        }

        [Theory]
        // The first rim, compound, is moved to 150 mm, behind the second, now at 0.
        [InlineData(new[] { 0 }, 150, 0)]
        // Both rims are compound, and only the second, at 150 mm, stands over the spoke rows.
        [InlineData(new[] { 0, 1 }, 0, 150)]
        public void ACompoundRimOverTheSpokeRowsGetsItsSpokeSlopes(int[] compoundRims, double firstOffset, double secondOffset)
        {
            // Two rims on a 250 mm hub and two ellipsoidal spoke rows.
            var command = Session.Start("Wheel");
            Assert.Empty(ExampleHost.Session.Apply(command, new Dictionary<string, string> { ["Wheel hub length"] = "250" }));
            InsertElement(command, Resources.IDS_Wheel_Model_Rim).UserSelectRow(1);
            Assert.Empty(ExampleHost.Session.Apply(command, new Dictionary<string, string> { ["Wheel rim offset x"] = "110" }));
            InsertElement(command, Resources.IDS_Wheel_Model_Spokes);
            InsertElement(command, Resources.IDS_Wheel_Model_Spokes);
            ExampleHost.Session.PressOk(command);
            var wheel = (WheelOperation)Session.Document.GetObjects().OfType<ExternalOperation>().Single().ConstObject;

            // The compound rims carry worm wheels; the spoke rows stand at 165 and 200 mm; 10
            // degree pattern taper and no construction edges.
            foreach (var rim in compoundRims)
            {
                wheel.Input.Rim.TypeOfGearOnRims.Set(rim, 0, TFlex.Gears.Plugin.Connector.Wheel.TypeOfGearOnRim.Worm);
                wheel.Input.Rim.IsCompoundRim.Set(rim, 0, true);
                wheel.Input.Rim.MiddleDiameters.Parameters[rim].Value = 230;
                wheel.Input.Rim.WormFootDiameters.Parameters[rim].Value = 260;
            }
            wheel.Input.Rim.OffsetsX.Parameters[0].Value = firstOffset;
            wheel.Input.Rim.OffsetsX.Parameters[1].Value = secondOffset;
            wheel.Input.Model.PatternTaper.Value = 10;
            wheel.Input.Model.FacetConstructionEdgeUniversalType = TFlex.Gears.Plugin.Connector.Wheel.FacetEdgeType.None;
            wheel.Input.Spokes.OffsetsX.Parameters[0].Value = 165;
            wheel.Input.Spokes.OffsetsX.Parameters[1].Value = 200;
            wheel.Input.Spokes.InnerLength.Parameters[0].Value = 10;
            wheel.Input.Spokes.InnerLength.Parameters[1].Value = 10;
            var calculation = new TFlex.Gears.Plugin.Connector.Wheel.WheelModelDataCalculation(wheel.Input);
            Assert.True(calculation.Run(true, false));

            // The inner rim over the spoke rows slopes down from 100 to 97.78 mm at the first row.
            var innerSurface = calculation.WheelAssembly_wA.InnerRims.Last().Parameters.RotationEntitySections[0].Section;
            Assert.Equal((12.6, 97.78, 97.78), (System.Math.Round(innerSurface[1].X, 2), System.Math.Round(innerSurface[1].Z, 2), System.Math.Round(innerSurface[2].Z, 2)));
        }

        [Fact]
        public void ARimThatTakesItsGearShowsTheGearAtBothBoundEnds()
        {
            // A worm pair, and a wheel whose rim takes the pair's worm wheel (the gear moves to the
            // wheel) with both of its ends bound to the pair.
            var worm = Session.Start("WormGearing");
            Assert.Empty(ExampleHost.Session.Apply(worm, new Dictionary<string, string> { ["Worm gearing wheel"] = "42" }));
            ExampleHost.Session.PressOk(worm);
            var pair = Session.Document.GetObjects().OfType<ExternalOperation>().Single();
            var command = Session.Start("Wheel");
            ExampleHost.Session.PressOk(command);
            var operation = Session.Document.GetObjects().OfType<ExternalOperation>().Single(o => o != pair);
            var wheel = (WheelOperation)operation.ConstObject;
            wheel.Input.Rim.TypeOfGearOnRims.Set(0, 0, TFlex.Gears.Plugin.Connector.Wheel.TypeOfGearOnRim.Worm);
            wheel.Input.Rim.TypeOfBindingWithGears.Set(0, 0, TFlex.Gears.Plugin.Connector.Wheel.TypeOfBindingWithGear.MoveGearToWheel);
            foreach (var position in new[] { TFlex.Gears.Plugin.Connector.Wheel.BindingPosition.Start, TFlex.Gears.Plugin.Connector.Wheel.BindingPosition.End })
                wheel.Input.Model.BindingMaster.AddBinding(new TFlex.Gears.Plugin.Wheel.WheelBinding
                {
                    ObjectId = (ulong)pair.ObjectId, Owner = TFlex.Gears.Plugin.Connector.Wheel.WheelEntity.Rim, OwnerId = wheel.Input.Rim.IDs[0], BindingPosition = position,
                });
            var edit = Session.Start("Wheel", operation);

            // Each of the rim's binding groups shows the pair, not the edge or LCS picker.
            var rimGroup = ExampleHost.Session.Controls(edit).Single(c => c.Label == "Wheel rim length").Parent;
            foreach (var header in new[] { Resources.IDS_Wheel_Model_Start_Binding_Position, Resources.IDS_Wheel_Model_End_Binding_Position })
            {
                var frame = rimGroup.Descendants().OfType<FrameControl>().Single(f => f.HeaderText == header);
                var selects = frame.Descendants().OfType<ObjectSelectControl>().Where(c => c.Label == Resources.IDS_Shaft_Geometry_BindingObject).ToList();
                Assert.Equal((true, false), (selects[0].IsVisible, selects[1].IsVisible));
            }
        }

        [Fact]
        public void EveryRimGetsAStepRowOfItsOwn()
        {
            var rims = new TFlex.Gears.Plugin.Wheel.RimInput();
            rims.Insert(0);
            rims.InnerStepLengths.Parameters[0][0].Value = 30;
            rims.Insert(0);

            // The new rim has one default 25 mm step; the first rim, now second, keeps its 30 mm step.
            Assert.Equal(new[] { 1, 1 }, rims.InnerStepLengths.Parameters.Select(row => row.Count));
            Assert.Equal((25.0, 30.0), (rims.InnerStepLengths.Parameters[0][0].Value, rims.InnerStepLengths.Parameters[1][0].Value));

            // A step table with one rim's row of two steps, checked against two rims, gets the second row.
            var table = new TFlex.Gears.Plugin.RealParameter2DArray(25d);
            table.InsertParameter(0, 0);
            table.InsertParameter(0, 1);
            rims.CheckAndResize2DArray(table, new[] { 2, 1 });
            Assert.Equal(new[] { 2, 1 }, table.Parameters.Select(row => row.Count));
        }

        [Fact]
        public void ACopiedGearConnectionKeepsItsToolGapAndSizes()
        {
            var source = new TFlex.Gears.Plugin.Wheel.RimStepInput();
            source.ConnectedGearParameters.ToolGap.Value = 12;
            source.ConnectedGearParameters.CrownOffsets.Value = 4;
            var copy = new TFlex.Gears.Plugin.Wheel.RimStepInput();
            copy.Assign(source);

            // The copy holds 12 and 4, not the defaults 8 and 10, in parameters of its own.
            Assert.Equal((12.0, 4.0), (copy.ConnectedGearParameters.ToolGap.Value, copy.ConnectedGearParameters.CrownOffsets.Value));
            Assert.NotSame(source.ConnectedGearParameters.ToolGap, copy.ConnectedGearParameters.ToolGap);

            // A cylindrical gear connection's copy takes the 12 mm tool gap and 300 mm foot diameter too.
            var cylindrical = new TFlex.Gears.Plugin.Wheel.ConnectedCylindricalGearParameters();
            cylindrical.ToolGap.Value = 12;
            cylindrical.ToothFootDiameter.Value = 300;
            var cylindricalCopy = new TFlex.Gears.Plugin.Wheel.ConnectedCylindricalGearParameters();
            cylindricalCopy.Assign(cylindrical);
            Assert.Equal((12.0, 300.0), (cylindricalCopy.ToolGap.Value, cylindricalCopy.ToothFootDiameter.Value));
        }

        [Fact]
        public void APermanentBindingWithNoOffsetIsPlacedOnTheLeadingAxis()
        {
            var permanent = new TFlex.Gears.Plugin.Wheel.PermanentOriginBinding();
            permanent.LeadingPoint.X = 5;
            permanent.LeadingPoint.Y = 7;
            var leading = new TFlex.Gears.Plugin.Wheel.WheelBinding();
            leading.LeadingPoint.X = 10;
            leading.LeadingAxisDirection.X = 1;
            permanent.SetPermanentBindingPosition(leading);

            // Zero offset along the leader's X axis from (10, 0, 0) is that point itself, not (5, 7, 0).
            Assert.Equal((10.0, 0.0, 0.0), (permanent.LeadingPoint.X, permanent.LeadingPoint.Y, permanent.LeadingPoint.Z));
        }

        /// <summary>Opens the tab of a part list and presses its Insert button, as a user does.</summary>
        private static SimpleListControl InsertElement(PluginCommand command, string listLabel)
        {
            var list = ExampleHost.Session.Controls(command).OfType<SimpleListControl>().Single(c => c.Parent?.Label == listLabel);
            var tabs = ExampleHost.Session.Controls(command).OfType<TabControl>().Single(t => t.Tabs.Any(tab => tab.Control == list.Parent));
            tabs.SelectedTab = tabs.Tabs.Single(tab => tab.Control == list.Parent);
            list.UserPressButton(list.Buttons[ListControlStandardButton.Insert]);
            return list;
        }

        [Fact]
        public void ABoundInternalGearRimOnTheOppositeSideHasAClosedProfile()
        {
            var rim = new TFlex.Gears.Plugin.Connector.Wheel.Rim
            {
                HasBinding = true, IsCylindricalGearExternal = false, EntityIndex = 1,
                RimLength_rL = 20, RimInnerGearToolGap = 3, RimGearFaceLenght_rGFL = 10,
                RimInnerDiameter_rID = 100, RimOuterDiameter_rOD = 200, RimInnerToothDiameter_rITD = 160, RimInnerGearToolCutoutDiameter = 180,
            };
            rim.CalculationRimOutParameters();

            // Each section starts where the one before it ends, and the outer edge (section 12)
            // runs from the tooth face back to the far face at -23.
            var sections = rim.Parameters.RotationEntitySections;
            for (int i = 1; i < sections.Count; i++)
                Assert.Equal((sections[i - 1].Section.Last().X, sections[i - 1].Section.Last().Z), (sections[i].Section.First().X, sections[i].Section.First().Z));
            Assert.Equal((10.0, 100.0), (sections[12].Section.First().X, sections[12].Section.First().Z));
            Assert.Equal((-23.0, 100.0), (sections[12].Section.Last().X, sections[12].Section.Last().Z));
        }

        [Fact]
        public void AHubTakesTheWheelsConstructionEdgeOnItsCorners()
        {
            var hub = new TFlex.Gears.Plugin.Connector.Wheel.Hub { HubLength_hL = 100, HubOuterDiameter_hOD = 100, HubLeftInnerDiameter_hLID = 50, HubRightInnerDiameter_hRID = 50 };
            hub.CalculationHubOutParameters();
            var modelData = new TFlex.Gears.Plugin.Connector.Wheel.WheelTypeModelData();
            modelData.UniversalConstructionEdge.EdgeType = TFlex.Gears.Plugin.Connector.Wheel.FacetEdgeType.Rounded;
            modelData.UniversalConstructionEdge.RadiusValue = 2;

            Assert.True(hub.AddInnerFacets(modelData));
            Assert.True(hub.AddOuterFacets(modelData));

            // The bore corners (sections 5 and 3) and the outer corners (7 and 1) are rounded by 2.
            var sections = hub.Parameters.RotationEntitySections;
            Assert.Equal((2.0, 25.0, 2.0), (sections[5].Section[0].X, sections[5].Section[0].Z, sections[5].Section[1].Rounding));
            Assert.Equal((100.0, 27.0, 2.0), (sections[3].Section[0].X, sections[3].Section[0].Z, sections[3].Section[1].Rounding));
            Assert.Equal((0.0, 48.0, 2.0), (sections[7].Section[0].X, sections[7].Section[0].Z, sections[7].Section[1].Rounding));
            Assert.Equal((98.0, 50.0, 2.0), (sections[1].Section[0].X, sections[1].Section[0].Z, sections[1].Section[1].Rounding));
        }

        [Fact]
        public void WheelConstructionLinesCrossWhereTheyShould()
        {
            // Lines at +45 and -45 degrees cross at (1, 1), inside the allowed X range.
            var rising = new TFlex.Gears.Plugin.Connector.Wheel.ConstructionLine(1, -1, 0);
            var falling = new TFlex.Gears.Plugin.Connector.Wheel.ConstructionLine(1, 1, -2);
            Assert.True(TFlex.Gears.Plugin.Connector.Wheel.Point2D.LinesIntersectionWithConstrain(rising, falling, out var crossing, 0, 2));
            Assert.Equal((1.0, 1.0), (crossing.X, crossing.Y));
            // A vertical line built through a point lies on that point.
            Assert.True(new TFlex.Gears.Plugin.Connector.Wheel.ConstructionLine(new TFlex.Gears.Plugin.Connector.Wheel.Point2D(0, 3), 90).IsPointOnLine(new TFlex.Gears.Plugin.Connector.Wheel.Point2D(0, 3)));
        }
    }
}
