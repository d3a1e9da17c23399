/*
 * Builds and refreshes the wheel preview shown in two plot controls, one for the front view and
 * one for the left view. UpdatePlot clears both controls, then PrepareSeries walks the rims,
 * disks, spokes, hubs and slots of the handler's input. For each drawable part it adds one empty
 * contour series to each control and records a PreviewEntityDataElement whose EntityContourIndex
 * points at that series, together with the part's view, visibility and selection state. IsSelected
 * decides selection from the handler's SelectionData. After that, UpdatePlot fills, places and
 * redraws the plots, and the static helpers turn OxyPlot points into Point2D lists and line
 * segments.
 */
using OxyPlot;
using System;
using System.Collections.Generic;
using System.Linq;
using TFlex.Gears.Plugin.Connector.Wheel;
using TFlex.Gears.Plugin.Wheel;

namespace TFlex.Gears.Plugin.Interface.Wheel
{
    internal partial class WheelPositioningPreviewDialog
    {
        /// <summary>
        /// Registers one slot per drawable part in this fixed order: all rims, then all disks,
        /// spokes, hubs and slots. Each part gets an EntityContour in both controls and a matching
        /// element record. The method relies on both Series lists being empty on entry, as
        /// UpdatePlot ensures. Only then does each EntityContourIndex equal the position of its
        /// contour in both lists. The same PreviewEntityData object is added to both controls'
        /// PreviewPartDatas, so both share every element record and its flags.
        /// </summary>
        private void PrepareSeries(WheelDialogHandler handler)
        {
            WheelTypeModelData wheelTypeModelData = handler.WheelModelData;
            SelectionData selectionData = handler.SelectionData;
            WheelInput input = handler.Input;

            // Running series index shared by all five entity loops. It is never reset between
            // entity types, so indices for disks continue after the last rim, and so on. After
            // each element it equals the number of contours added so far to each control.
            int currentEntityIndex = 0;
            // Stays 0 throughout and is passed as the second argument of HasBinding.Get for every
            // rim.
            int rimIndex = 0;

            for (int it = 0; it < input.Rim.Count; it++)
            {
                // The model array is indexed by the input position further down. If its length
                // differs from the input count, the check fires on the first pass and no rim at
                // all is registered. The loop then leaves currentEntityIndex unchanged for the
                // later entity types.
                if (wheelTypeModelData.RimModelDatas.Length != input.Rim.Count)
                {
                    break;
                }
                // Counting the parts, a rim without a binding yields three elements: front
                // background, front solid and left background. A bound plain rim yields five, and
                // a bound Compound rim yields six, because the connection line is added too.
                PreviewEntityData previewEntityData = new PreviewEntityData();
                previewEntityData.WheelEntity = WheelEntity.Rim;
                previewEntityData.EntityIndex = it;

                // Every element adds exactly one contour to each control, even though it belongs
                // to only one view. This keeps the two Series lists the same length, so one
                // EntityContourIndex is valid in both.
                PlotGraphicsControlFrontView.Series.Add(new EntityContour());
                PlotGraphicsControlLeftView.Series.Add(new EntityContour());

                PreviewEntityDataElement frontViewBackground = new PreviewEntityDataElement();
                frontViewBackground.EntityContourIndex = currentEntityIndex;
                frontViewBackground.PreviewImagePart = PreviewImagePart.Background;
                frontViewBackground.View = WheelEntityView.Front;
                // Front-view parts are visible in two-view mode and in front-only mode. Left-view
                // parts further down use LeftViewOnly instead.
                frontViewBackground.IsVisible = wheelTypeModelData.PreviewDrawingMode == PreviewDrawingMode.TwoViews || wheelTypeModelData.PreviewDrawingMode == PreviewDrawingMode.FrontViewOnly;
                // All parts of a rim share one selection flag, true only when the active element
                // is a rim with this index.
                frontViewBackground.IsSelected = IsSelected(WheelEntity.Rim, it, selectionData);
                previewEntityData.PreviewEntityDataElements.Add(frontViewBackground);

                // Incremented right after each element is recorded, so the next element gets the
                // next series position.
                currentEntityIndex++;

                PlotGraphicsControlFrontView.Series.Add(new EntityContour());
                PlotGraphicsControlLeftView.Series.Add(new EntityContour());

                PreviewEntityDataElement frontViewSolid = new PreviewEntityDataElement();
                frontViewSolid.EntityContourIndex = currentEntityIndex;
                frontViewSolid.PreviewImagePart = PreviewImagePart.Solid;
                frontViewSolid.View = WheelEntityView.Front;
                frontViewSolid.IsVisible = wheelTypeModelData.PreviewDrawingMode == PreviewDrawingMode.TwoViews || wheelTypeModelData.PreviewDrawingMode == PreviewDrawingMode.FrontViewOnly;
                frontViewSolid.IsSelected = IsSelected(WheelEntity.Rim, it, selectionData);
                previewEntityData.PreviewEntityDataElements.Add(frontViewSolid);

                currentEntityIndex++;

                // Besides adding the tooth and axis parts, this writes HasBinding = true back into
                // the rim's model data. The flag is only ever set here, never cleared.
                if (handler.Input.Rim.HasBinding.Get(it, rimIndex))
                {
                    wheelTypeModelData.RimModelDatas[it].HasBinding = true;

                    PlotGraphicsControlFrontView.Series.Add(new EntityContour());
                    PlotGraphicsControlLeftView.Series.Add(new EntityContour());

                    PreviewEntityDataElement frontViewGearTooth = new PreviewEntityDataElement();
                    frontViewGearTooth.EntityContourIndex = currentEntityIndex;
                    frontViewGearTooth.PreviewImagePart = PreviewImagePart.GearTooth;
                    frontViewGearTooth.View = WheelEntityView.Front;
                    frontViewGearTooth.IsVisible = wheelTypeModelData.PreviewDrawingMode == PreviewDrawingMode.TwoViews || wheelTypeModelData.PreviewDrawingMode == PreviewDrawingMode.FrontViewOnly;
                    frontViewGearTooth.IsSelected = IsSelected(WheelEntity.Rim, it, selectionData);
                    previewEntityData.PreviewEntityDataElements.Add(frontViewGearTooth);

                    currentEntityIndex++;

                    PlotGraphicsControlFrontView.Series.Add(new EntityContour());
                    PlotGraphicsControlLeftView.Series.Add(new EntityContour());

                    PreviewEntityDataElement frontViewGearAxis = new PreviewEntityDataElement();
                    frontViewGearAxis.EntityContourIndex = currentEntityIndex;
                    frontViewGearAxis.PreviewImagePart = PreviewImagePart.GearAxis;
                    frontViewGearAxis.View = WheelEntityView.Front;
                    frontViewGearAxis.IsVisible = wheelTypeModelData.PreviewDrawingMode == PreviewDrawingMode.TwoViews || wheelTypeModelData.PreviewDrawingMode == PreviewDrawingMode.FrontViewOnly;
                    frontViewGearAxis.IsSelected = IsSelected(WheelEntity.Rim, it, selectionData);
                    previewEntityData.PreviewEntityDataElements.Add(frontViewGearAxis);

                    currentEntityIndex++;

                    // A connection line is added only for a Compound rim that also has a binding.
                    // An unbound compound rim gets none.
                    if (wheelTypeModelData.RimModelDatas[it].TypeOfRim == TypeOfRim.Compound)
                    {
                        PlotGraphicsControlFrontView.Series.Add(new EntityContour());
                        PlotGraphicsControlLeftView.Series.Add(new EntityContour());

                        PreviewEntityDataElement frontViewConnectionLine = new PreviewEntityDataElement();
                        frontViewConnectionLine.EntityContourIndex = currentEntityIndex;
                        frontViewConnectionLine.PreviewImagePart = PreviewImagePart.ConnectionLine;
                        frontViewConnectionLine.View = WheelEntityView.Front;
                        frontViewConnectionLine.IsVisible = wheelTypeModelData.PreviewDrawingMode == PreviewDrawingMode.TwoViews || wheelTypeModelData.PreviewDrawingMode == PreviewDrawingMode.FrontViewOnly;
                        frontViewConnectionLine.IsSelected = IsSelected(WheelEntity.Rim, it, selectionData);
                        previewEntityData.PreviewEntityDataElements.Add(frontViewConnectionLine);

                        currentEntityIndex++;
                    }
                }

                // The left-view background comes after all front-view parts of the rim. It is
                // visible in two-view and left-only modes.
                PlotGraphicsControlFrontView.Series.Add(new EntityContour());
                PlotGraphicsControlLeftView.Series.Add(new EntityContour());

                PreviewEntityDataElement leftViewBackground = new PreviewEntityDataElement();
                leftViewBackground.EntityContourIndex = currentEntityIndex;
                leftViewBackground.PreviewImagePart = PreviewImagePart.Background;
                leftViewBackground.View = WheelEntityView.Left;
                leftViewBackground.IsVisible = wheelTypeModelData.PreviewDrawingMode == PreviewDrawingMode.TwoViews || wheelTypeModelData.PreviewDrawingMode == PreviewDrawingMode.LeftViewOnly;
                leftViewBackground.IsSelected = IsSelected(WheelEntity.Rim, it, selectionData);
                previewEntityData.PreviewEntityDataElements.Add(leftViewBackground);

                currentEntityIndex++;

                // The same object goes to both controls, so a change to an element's flags through
                // one control is seen by the other.
                PlotGraphicsControlFrontView.PreviewPartDatas.Add(previewEntityData);
                PlotGraphicsControlLeftView.PreviewPartDatas.Add(previewEntityData);
            }


            for (int it = 0; it < input.Disk.Count; it++)
            {
                // Same length guard as for rims. On a mismatch no disk is registered, which also
                // protects the DiskModelDatas[it] lookups below.
                if (wheelTypeModelData.DiskModelDatas.Length != input.Disk.Count)
                {
                    break;
                }
                // Counting the parts, a disk with only left ribs enabled and four ribs in one row
                // yields eight elements. These are front background, front solid, front left ribs,
                // left background and four left-view solid ribs.
                PreviewEntityData previewEntityData = new PreviewEntityData();
                previewEntityData.WheelEntity = WheelEntity.Disk;
                previewEntityData.EntityIndex = it;

                PlotGraphicsControlFrontView.Series.Add(new EntityContour());
                PlotGraphicsControlLeftView.Series.Add(new EntityContour());

                PreviewEntityDataElement frontViewBackground = new PreviewEntityDataElement();
                frontViewBackground.EntityContourIndex = currentEntityIndex;
                frontViewBackground.PreviewImagePart = PreviewImagePart.Background;
                frontViewBackground.View = WheelEntityView.Front;
                frontViewBackground.IsVisible = wheelTypeModelData.PreviewDrawingMode == PreviewDrawingMode.TwoViews || wheelTypeModelData.PreviewDrawingMode == PreviewDrawingMode.FrontViewOnly;
                // Disk parts need two things to be selected: the disk must be the active element,
                // and the disk dialog's selected tab must fit the part. The background and solid
                // parts need the Main tab. The tab is read again by casting the selected tab's Tag
                // to DiskDialogTab for each element.
                frontViewBackground.IsSelected = IsSelected(WheelEntity.Disk, it, selectionData) && (DiskDialogTab)handler.WheelDialog.EditGeometryDialog.DiskDialog.TabControl.SelectedTab.Tag == DiskDialogTab.Main;
                previewEntityData.PreviewEntityDataElements.Add(frontViewBackground);

                currentEntityIndex++;

                PlotGraphicsControlFrontView.Series.Add(new EntityContour());
                PlotGraphicsControlLeftView.Series.Add(new EntityContour());

                PreviewEntityDataElement frontViewSolid = new PreviewEntityDataElement();
                frontViewSolid.EntityContourIndex = currentEntityIndex;
                frontViewSolid.PreviewImagePart = PreviewImagePart.Solid;
                frontViewSolid.View = WheelEntityView.Front;
                frontViewSolid.IsVisible = wheelTypeModelData.PreviewDrawingMode == PreviewDrawingMode.TwoViews || wheelTypeModelData.PreviewDrawingMode == PreviewDrawingMode.FrontViewOnly;
                frontViewSolid.IsSelected = IsSelected(WheelEntity.Disk, it, selectionData) && (DiskDialogTab)handler.WheelDialog.EditGeometryDialog.DiskDialog.TabControl.SelectedTab.Tag == DiskDialogTab.Main;
                previewEntityData.PreviewEntityDataElements.Add(frontViewSolid);

                currentEntityIndex++;

                // Left and right ribs both use PreviewImagePart.Rib in the front view. They differ
                // only in their place in the element list and in which tab selects them.
                if (wheelTypeModelData.DiskModelDatas[it].AreLeftRibsEnabled)
                {
                    PlotGraphicsControlFrontView.Series.Add(new EntityContour());
                    PlotGraphicsControlLeftView.Series.Add(new EntityContour());

                    PreviewEntityDataElement frontViewLeftRibs = new PreviewEntityDataElement();
                    frontViewLeftRibs.EntityContourIndex = currentEntityIndex;
                    frontViewLeftRibs.PreviewImagePart = PreviewImagePart.Rib;
                    frontViewLeftRibs.View = WheelEntityView.Front;
                    frontViewLeftRibs.IsVisible = wheelTypeModelData.PreviewDrawingMode == PreviewDrawingMode.TwoViews || wheelTypeModelData.PreviewDrawingMode == PreviewDrawingMode.FrontViewOnly;
                    // The front-view left ribs are selected only while the LeftRibs tab is open,
                    // not on Main.
                    frontViewLeftRibs.IsSelected = IsSelected(WheelEntity.Disk, it, selectionData) && (DiskDialogTab)handler.WheelDialog.EditGeometryDialog.DiskDialog.TabControl.SelectedTab.Tag == DiskDialogTab.LeftRibs;
                    previewEntityData.PreviewEntityDataElements.Add(frontViewLeftRibs);

                    currentEntityIndex++;
                }

                if (wheelTypeModelData.DiskModelDatas[it].AreRightRibsEnabled)
                {
                    PlotGraphicsControlFrontView.Series.Add(new EntityContour());
                    PlotGraphicsControlLeftView.Series.Add(new EntityContour());

                    PreviewEntityDataElement frontViewRightRibs = new PreviewEntityDataElement();
                    frontViewRightRibs.EntityContourIndex = currentEntityIndex;
                    frontViewRightRibs.PreviewImagePart = PreviewImagePart.Rib;
                    frontViewRightRibs.View = WheelEntityView.Front;
                    frontViewRightRibs.IsVisible = wheelTypeModelData.PreviewDrawingMode == PreviewDrawingMode.TwoViews || wheelTypeModelData.PreviewDrawingMode == PreviewDrawingMode.FrontViewOnly;
                    frontViewRightRibs.IsSelected = IsSelected(WheelEntity.Disk, it, selectionData) && (DiskDialogTab)handler.WheelDialog.EditGeometryDialog.DiskDialog.TabControl.SelectedTab.Tag == DiskDialogTab.RightRibs;
                    previewEntityData.PreviewEntityDataElements.Add(frontViewRightRibs);

                    currentEntityIndex++;
                }

                // This left-view background is placed before the per-rib solids. The rib elements
                // of this disk therefore follow it directly in the element list.
                PlotGraphicsControlFrontView.Series.Add(new EntityContour());
                PlotGraphicsControlLeftView.Series.Add(new EntityContour());

                PreviewEntityDataElement leftViewBackground = new PreviewEntityDataElement();
                leftViewBackground.EntityContourIndex = currentEntityIndex;
                leftViewBackground.PreviewImagePart = PreviewImagePart.Background;
                leftViewBackground.View = WheelEntityView.Left;
                leftViewBackground.IsVisible = wheelTypeModelData.PreviewDrawingMode == PreviewDrawingMode.TwoViews || wheelTypeModelData.PreviewDrawingMode == PreviewDrawingMode.LeftViewOnly;
                leftViewBackground.IsSelected = IsSelected(WheelEntity.Disk, it, selectionData) && (DiskDialogTab)handler.WheelDialog.EditGeometryDialog.DiskDialog.TabControl.SelectedTab.Tag == DiskDialogTab.Main;
                previewEntityData.PreviewEntityDataElements.Add(leftViewBackground);

                currentEntityIndex++;

                // The left view gets one solid-rib element per rib in a row, so the series count
                // depends on the rib model data.
                if (wheelTypeModelData.DiskModelDatas[it].AreLeftRibsEnabled)
                {
                    // Only the first connected left rib is used for the count. For an empty
                    // connection list, FirstOrDefault returns 0, so DiskRibModelDatas[0] supplies
                    // the count.
                    int connectedLeftDiskRibIndex = wheelTypeModelData.DiskModelDatas[it].ConnectedLeftDiskRibs.FirstOrDefault();
                    for (int k = 0; k < wheelTypeModelData.DiskRibModelDatas[connectedLeftDiskRibIndex].NumberOfRibsInOneRow; k++)
                    {
                        PlotGraphicsControlFrontView.Series.Add(new EntityContour());
                        PlotGraphicsControlLeftView.Series.Add(new EntityContour());

                        PreviewEntityDataElement leftViewSolidRib = new PreviewEntityDataElement();
                        leftViewSolidRib.EntityContourIndex = currentEntityIndex;
                        leftViewSolidRib.PreviewImagePart = PreviewImagePart.SolidRib;
                        leftViewSolidRib.View = WheelEntityView.Left;
                        // There are two ways to be visible. In the first, the drawing mode must
                        // show the left view, a disk must be active, and the LeftRibs or
                        // ConnectionEdge tab must be open. In the second, a slot is active and the
                        // profile view is Left; this branch does not check the drawing mode.
                        leftViewSolidRib.IsVisible =
                            ((wheelTypeModelData.PreviewDrawingMode == PreviewDrawingMode.TwoViews || wheelTypeModelData.PreviewDrawingMode == PreviewDrawingMode.LeftViewOnly) &&
                            (selectionData.ActiveElementType == ActiveElementType.Disk && ((DiskDialogTab)handler.WheelDialog.EditGeometryDialog.DiskDialog.TabControl.SelectedTab.Tag == DiskDialogTab.LeftRibs || (DiskDialogTab)handler.WheelDialog.EditGeometryDialog.DiskDialog.TabControl.SelectedTab.Tag == DiskDialogTab.ConnectionEdge))) ||
                            (selectionData.ActiveElementType == ActiveElementType.Slot && handler.WheelModelData.ProfileView == ProfileView.Left);
                        // On the ConnectionEdge tab these ribs can be visible but are not
                        // selected. Selection needs the LeftRibs tab.
                        leftViewSolidRib.IsSelected = IsSelected(WheelEntity.Disk, it, selectionData) && (DiskDialogTab)handler.WheelDialog.EditGeometryDialog.DiskDialog.TabControl.SelectedTab.Tag == DiskDialogTab.LeftRibs;
                        previewEntityData.PreviewEntityDataElements.Add(leftViewSolidRib);

                        currentEntityIndex++;
                    }
                }

                if (wheelTypeModelData.DiskModelDatas[it].AreRightRibsEnabled)
                {
                    // Mirrors the left-rib block. The count comes from the first connected right
                    // rib, falling back to index 0 when none is connected.
                    int connectedRightDiskRibIndex = wheelTypeModelData.DiskModelDatas[it].ConnectedRightDiskRibs.FirstOrDefault();

                    for (int k = 0; k < wheelTypeModelData.DiskRibModelDatas[connectedRightDiskRibIndex].NumberOfRibsInOneRow; k++)
                    {
                        PlotGraphicsControlFrontView.Series.Add(new EntityContour());
                        PlotGraphicsControlLeftView.Series.Add(new EntityContour());

                        PreviewEntityDataElement leftViewSolidRib = new PreviewEntityDataElement();
                        leftViewSolidRib.EntityContourIndex = currentEntityIndex;
                        leftViewSolidRib.PreviewImagePart = PreviewImagePart.SolidRib;
                        leftViewSolidRib.View = WheelEntityView.Left;
                        // Same rule as for the left ribs, but with the RightRibs tab and
                        // ProfileView.Right.
                        leftViewSolidRib.IsVisible =
                            ((wheelTypeModelData.PreviewDrawingMode == PreviewDrawingMode.TwoViews || wheelTypeModelData.PreviewDrawingMode == PreviewDrawingMode.LeftViewOnly) &&
                            (selectionData.ActiveElementType == ActiveElementType.Disk && ((DiskDialogTab)handler.WheelDialog.EditGeometryDialog.DiskDialog.TabControl.SelectedTab.Tag == DiskDialogTab.RightRibs || (DiskDialogTab)handler.WheelDialog.EditGeometryDialog.DiskDialog.TabControl.SelectedTab.Tag == DiskDialogTab.ConnectionEdge))) ||
                            (selectionData.ActiveElementType == ActiveElementType.Slot && handler.WheelModelData.ProfileView == ProfileView.Right);
                        // The element is still recorded with View Left; only the tab that selects
                        // it changes to RightRibs.
                        leftViewSolidRib.IsSelected = IsSelected(WheelEntity.Disk, it, selectionData) && (DiskDialogTab)handler.WheelDialog.EditGeometryDialog.DiskDialog.TabControl.SelectedTab.Tag == DiskDialogTab.RightRibs;
                        previewEntityData.PreviewEntityDataElements.Add(leftViewSolidRib);

                        currentEntityIndex++;
                    }
                }

                PlotGraphicsControlFrontView.PreviewPartDatas.Add(previewEntityData);
                PlotGraphicsControlLeftView.PreviewPartDatas.Add(previewEntityData);
            }


            for (int it = 0; it < input.Spokes.Count; it++)
            {
                // Same length guard. On a mismatch no spoke is registered.
                if (wheelTypeModelData.SpokeModelDatas.Length != input.Spokes.Count)
                {
                    break;
                }
                // Counting the parts, a spoke entry with six spokes in one row yields nine
                // elements: three fixed parts and six gaps.
                PreviewEntityData previewEntityData = new PreviewEntityData();
                previewEntityData.WheelEntity = WheelEntity.Spoke;
                previewEntityData.EntityIndex = it;

                PlotGraphicsControlFrontView.Series.Add(new EntityContour());
                PlotGraphicsControlLeftView.Series.Add(new EntityContour());

                PreviewEntityDataElement frontViewBackground = new PreviewEntityDataElement();
                frontViewBackground.EntityContourIndex = currentEntityIndex;
                frontViewBackground.PreviewImagePart = PreviewImagePart.Background;
                frontViewBackground.View = WheelEntityView.Front;
                frontViewBackground.IsVisible = wheelTypeModelData.PreviewDrawingMode == PreviewDrawingMode.TwoViews || wheelTypeModelData.PreviewDrawingMode == PreviewDrawingMode.FrontViewOnly;
                frontViewBackground.IsSelected = IsSelected(WheelEntity.Spoke, it, selectionData);
                previewEntityData.PreviewEntityDataElements.Add(frontViewBackground);

                currentEntityIndex++;

                PlotGraphicsControlFrontView.Series.Add(new EntityContour());
                PlotGraphicsControlLeftView.Series.Add(new EntityContour());

                PreviewEntityDataElement frontViewSolid = new PreviewEntityDataElement();
                frontViewSolid.EntityContourIndex = currentEntityIndex;
                frontViewSolid.PreviewImagePart = PreviewImagePart.Solid;
                frontViewSolid.View = WheelEntityView.Front;
                frontViewSolid.IsVisible = wheelTypeModelData.PreviewDrawingMode == PreviewDrawingMode.TwoViews || wheelTypeModelData.PreviewDrawingMode == PreviewDrawingMode.FrontViewOnly;
                frontViewSolid.IsSelected = IsSelected(WheelEntity.Spoke, it, selectionData);
                previewEntityData.PreviewEntityDataElements.Add(frontViewSolid);

                currentEntityIndex++;

                PlotGraphicsControlFrontView.Series.Add(new EntityContour());
                PlotGraphicsControlLeftView.Series.Add(new EntityContour());

                // Unlike rims and hubs, spokes show a solid in the left view rather than a
                // background.
                PreviewEntityDataElement leftViewSolid = new PreviewEntityDataElement();
                leftViewSolid.EntityContourIndex = currentEntityIndex;
                leftViewSolid.PreviewImagePart = PreviewImagePart.Solid;
                leftViewSolid.View = WheelEntityView.Left;
                leftViewSolid.IsVisible = wheelTypeModelData.PreviewDrawingMode == PreviewDrawingMode.TwoViews || wheelTypeModelData.PreviewDrawingMode == PreviewDrawingMode.LeftViewOnly;
                leftViewSolid.IsSelected = IsSelected(WheelEntity.Spoke, it, selectionData);
                previewEntityData.PreviewEntityDataElements.Add(leftViewSolid);

                currentEntityIndex++;

                // One gap element per spoke in the row. When NumberOfSpokesInOneRow is 0 or
                // negative, the loop adds no gaps.
                for (int k = 0; k < wheelTypeModelData.SpokeModelDatas[it].NumberOfSpokesInOneRow; k++)
                {
                    PlotGraphicsControlFrontView.Series.Add(new EntityContour());
                    PlotGraphicsControlLeftView.Series.Add(new EntityContour());

                    PreviewEntityDataElement leftViewGap = new PreviewEntityDataElement();
                    leftViewGap.EntityContourIndex = currentEntityIndex;
                    leftViewGap.PreviewImagePart = PreviewImagePart.Gap;
                    leftViewGap.View = WheelEntityView.Left;
                    leftViewGap.IsVisible = wheelTypeModelData.PreviewDrawingMode == PreviewDrawingMode.TwoViews || wheelTypeModelData.PreviewDrawingMode == PreviewDrawingMode.LeftViewOnly;
                    leftViewGap.IsSelected = IsSelected(WheelEntity.Spoke, it, selectionData);
                    previewEntityData.PreviewEntityDataElements.Add(leftViewGap);

                    currentEntityIndex++;
                }

                PlotGraphicsControlFrontView.PreviewPartDatas.Add(previewEntityData);
                PlotGraphicsControlLeftView.PreviewPartDatas.Add(previewEntityData);
            }


            for (int it = 0; it < input.Hub.Count; it++)
            {
                // Same length guard. On a mismatch no hub is registered.
                if (wheelTypeModelData.HubModelDatas.Length != input.Hub.Count)
                {
                    break;
                }
                // A hub always produces exactly three elements, with no optional parts. These are
                // front background, front solid and left background.
                PreviewEntityData previewEntityData = new PreviewEntityData();
                previewEntityData.WheelEntity = WheelEntity.Hub;
                previewEntityData.EntityIndex = it;

                PlotGraphicsControlFrontView.Series.Add(new EntityContour());
                PlotGraphicsControlLeftView.Series.Add(new EntityContour());

                PreviewEntityDataElement frontViewBackground = new PreviewEntityDataElement();
                frontViewBackground.EntityContourIndex = currentEntityIndex;
                frontViewBackground.PreviewImagePart = PreviewImagePart.Background;
                frontViewBackground.View = WheelEntityView.Front;
                frontViewBackground.IsVisible = wheelTypeModelData.PreviewDrawingMode == PreviewDrawingMode.TwoViews || wheelTypeModelData.PreviewDrawingMode == PreviewDrawingMode.FrontViewOnly;
                frontViewBackground.IsSelected = IsSelected(WheelEntity.Hub, it, selectionData);
                previewEntityData.PreviewEntityDataElements.Add(frontViewBackground);
                currentEntityIndex++;

                PlotGraphicsControlFrontView.Series.Add(new EntityContour());
                PlotGraphicsControlLeftView.Series.Add(new EntityContour());

                PreviewEntityDataElement frontViewSolid = new PreviewEntityDataElement();
                frontViewSolid.EntityContourIndex = currentEntityIndex;
                frontViewSolid.PreviewImagePart = PreviewImagePart.Solid;
                frontViewSolid.View = WheelEntityView.Front;
                frontViewSolid.IsVisible = wheelTypeModelData.PreviewDrawingMode == PreviewDrawingMode.TwoViews || wheelTypeModelData.PreviewDrawingMode == PreviewDrawingMode.FrontViewOnly;
                frontViewSolid.IsSelected = IsSelected(WheelEntity.Hub, it, selectionData);
                previewEntityData.PreviewEntityDataElements.Add(frontViewSolid);
                currentEntityIndex++;

                PlotGraphicsControlFrontView.Series.Add(new EntityContour());
                PlotGraphicsControlLeftView.Series.Add(new EntityContour());

                PreviewEntityDataElement leftViewBackground = new PreviewEntityDataElement();
                leftViewBackground.EntityContourIndex = currentEntityIndex;
                leftViewBackground.PreviewImagePart = PreviewImagePart.Background;
                leftViewBackground.View = WheelEntityView.Left;
                leftViewBackground.IsVisible = wheelTypeModelData.PreviewDrawingMode == PreviewDrawingMode.TwoViews || wheelTypeModelData.PreviewDrawingMode == PreviewDrawingMode.LeftViewOnly;
                leftViewBackground.IsSelected = IsSelected(WheelEntity.Hub, it, selectionData);
                previewEntityData.PreviewEntityDataElements.Add(leftViewBackground);
                currentEntityIndex++;

                PlotGraphicsControlFrontView.PreviewPartDatas.Add(previewEntityData);
                PlotGraphicsControlLeftView.PreviewPartDatas.Add(previewEntityData);
            }


            for (int it = 0; it < input.Slot.Count; it++)
            {
                // Same length guard. On a mismatch no slot is registered.
                if (wheelTypeModelData.SlotModelDatas.Length != input.Slot.Count)
                {
                    break;
                }
                PreviewEntityData previewEntityData = new PreviewEntityData();
                previewEntityData.WheelEntity = WheelEntity.Slot;
                previewEntityData.EntityIndex = it;

                // Slots exist only in the left view, with one solid per slot. When NumberOfSlots
                // is 0, the entity data is still registered below, but with an empty element list
                // and no series.
                for (int k = 0; k < wheelTypeModelData.SlotModelDatas[it].NumberOfSlots; k++)
                {
                    PlotGraphicsControlFrontView.Series.Add(new EntityContour());
                    PlotGraphicsControlLeftView.Series.Add(new EntityContour());

                    PreviewEntityDataElement leftViewSolid = new PreviewEntityDataElement();
                    leftViewSolid.EntityContourIndex = currentEntityIndex;
                    leftViewSolid.PreviewImagePart = PreviewImagePart.Solid;
                    leftViewSolid.View = WheelEntityView.Left;
                    leftViewSolid.IsVisible = wheelTypeModelData.PreviewDrawingMode == PreviewDrawingMode.TwoViews || wheelTypeModelData.PreviewDrawingMode == PreviewDrawingMode.LeftViewOnly;
                    leftViewSolid.IsSelected = IsSelected(WheelEntity.Slot, it, selectionData);
                    previewEntityData.PreviewEntityDataElements.Add(leftViewSolid);

                    currentEntityIndex++;
                }

                PlotGraphicsControlFrontView.PreviewPartDatas.Add(previewEntityData);
                PlotGraphicsControlLeftView.PreviewPartDatas.Add(previewEntityData);
            }
        }

        /// <summary>
        /// Returns true only when the active element type matches the queried entity kind and the
        /// index equals that type's SelectedElementIndex. For example, with Disk active and
        /// SelectedElementIndex 1, only (Disk, 1) returns true. (Rim, 1) returns false because the
        /// active type differs.
        /// </summary>
        private bool IsSelected(WheelEntity wheelEntity, int selectedIndex, SelectionData selectionData)
        {
            // Each case checks both the entity kind and the index. A matching index under a
            // different active type never counts as selected.
            switch (selectionData.ActiveElementType)
            {
                case ActiveElementType.Hub:
                    if (wheelEntity == WheelEntity.Hub && selectedIndex == selectionData.Hub.SelectedElementIndex)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                case ActiveElementType.Rim:
                    if (wheelEntity == WheelEntity.Rim && selectedIndex == selectionData.Rim.SelectedElementIndex)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                case ActiveElementType.Disk:
                    if (wheelEntity == WheelEntity.Disk && selectedIndex == selectionData.Disk.SelectedElementIndex)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                // The active type is named Spokes, while the entity value is Spoke. Both refer to
                // the same spoke list here.
                case ActiveElementType.Spokes:
                    if (wheelEntity == WheelEntity.Spoke && selectedIndex == selectionData.Spokes.SelectedElementIndex)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                case ActiveElementType.Slot:
                    if (wheelEntity == WheelEntity.Slot && selectedIndex == selectionData.Slot.SelectedElementIndex)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                // Any other active element type selects nothing.
                default:
                    return false;
            }
        }

        /// <summary>
        /// Rebuilds and redraws both preview plots. It returns false only when AddElements reports
        /// failure, and true in every other case, including when the handler is already saved.
        /// </summary>
        private bool UpdatePlot(WheelDialogHandler handler)
        {
            // Once saved, the method returns before clearing or redrawing anything, so the plots
            // keep their last content.
            if (handler.IsSaved)
            {
                return true;
            }

            bool result = true;

            WheelTypeModelData wheelTypeModelData = handler.WheelModelData;
            SelectionData selectionData = handler.SelectionData;

            // Without model data, the rebuild is skipped, but both controls are still redrawn with
            // their current content below.
            if (wheelTypeModelData != null)
            {
                // The clearing must come before PrepareSeries, which numbers contours from 0.
                // Leftover series would shift every EntityContourIndex.
                PlotGraphicsControlFrontView.Series.Clear();
                PlotGraphicsControlFrontView.PreviewPartDatas.Clear();
                PlotGraphicsControlFrontView.PreviewDrawingMode = wheelTypeModelData.PreviewDrawingMode;

                PlotGraphicsControlLeftView.Series.Clear();
                PlotGraphicsControlLeftView.PreviewPartDatas.Clear();
                PlotGraphicsControlLeftView.PreviewDrawingMode = wheelTypeModelData.PreviewDrawingMode;

                // PrepareSeries creates the empty contours and element records. Restart and
                // AddElements then run on these freshly built lists.
                PrepareSeries(handler);

                PlotGraphicsControlFrontView.Restart(true, true);
                PlotGraphicsControlLeftView.Restart(true, true);

                // A failure here only changes the return value. The views, offset, placement check
                // and selection are still applied.
                if (!AddElements(handler))
                {
                    result = false;
                }

                SetViews(handler);

                // By default the offset is the leftmost X coordinate. In left-only mode it is
                // replaced by the uppermost Y coordinate.
                double dx = FindTheLeftmostPointX();
                if (PlotGraphicsControlFrontView.PreviewDrawingMode == PreviewDrawingMode.LeftViewOnly)
                {
                    dx = FindTheUppermostPointY();
                }
                // The offset is passed negated: a leftmost X of -12.5 yields 12.5 in PlotOptions.
                AffectElements(new PlotOptions(false, -dx));
                CheckElementsPlacementCorrectness(wheelTypeModelData);
                // The selection is applied after placement, so it refers to the final element
                // layout.
                SetSelectedElement(selectionData);
            }

            // The two controls are redrawn with different first arguments: true for the front view
            // and false for the left view.
            PlotGraphicsControlFrontView.Redraw(true, true);
            PlotGraphicsControlLeftView.Redraw(false, true);

            return result;
        }

        #region Static methods

        /// <summary>
        /// Copies the X and Y of each OxyPlot DataPoint into a new Point2D in the same order. An
        /// empty input gives an empty list, and a null input throws when the foreach starts.
        /// </summary>
        internal static List<Point2D> ToPoint2DList(List<DataPoint> input)
        {
            List<Point2D> output = new List<Point2D>();
            foreach (DataPoint inputPoint in input)
            {
                output.Add(new Point2D(inputPoint.X, inputPoint.Y));
            }

            return output;
        }

        /// <summary>
        /// Joins consecutive points into an open polyline: n points give n-1 segments. The last
        /// point is not joined back to the first. For three points p0, p1, p2 the result is p0-p1
        /// and p1-p2. With zero or one point the loop bound is -1 or 0, so the list is empty.
        /// </summary>
        internal static List<LineSegment> ToLineSegments(List<Point2D> inputPoints)
        {
            List<LineSegment> lineSegments = new List<LineSegment>();
            for (int it = 0; it < inputPoints.Count - 1; it++)
            {
                // Each endpoint is built as a new Point2D from the input's coordinates.
                lineSegments.Add(new LineSegment(new Point2D(inputPoints[it].X, inputPoints[it].Y), new Point2D(inputPoints[it + 1].X, inputPoints[it + 1].Y)));
            }

            return lineSegments;
        }

        #endregion
    }
}
