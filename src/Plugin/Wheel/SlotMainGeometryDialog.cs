/*
 * Builds the slot sections of the wheel property panel and moves values between their controls and
 * the slot and model input held by a WheelDialogHandler. Constructors add the controls to Parent
 * and subscribe them to a DialogEvents instance. Each UpdateData runs in one of two directions,
 * chosen by handler.IsSaved: true copies control values into the input at the selected slot index,
 * false loads the controls from it. The main geometry section also shows a list of disks with
 * on/off icons, backed by a parallel flag list and hidden toggles; on a save pass the flags are
 * written into the selected slot's connected-disk ids. The facet sections reuse a shared
 * FacetDialog, one per slot and one model-wide.
 */
namespace TFlex.Gears.Plugin.Wheel
{
    using System.Collections.Generic;
    using System.Linq;
    using TFlex.Dialogs;
    using TFlex.Gears.Plugin.Connector.Wheel;
    using PropertiesResourece = TFlex.Gears.Plugin.Properties.Resources;

    /// <summary>
    /// Main slot section: slot type and shape sizes, count, start angle, position, depth, side
    /// offsets, and the list of disks the selected slot connects to.
    /// </summary>
    internal class SlotMainGeometryDialog : WheelEntityAbstractDialog
    {
        internal SlotTypeSelect SlotTypeSelect { get; private set; }
        internal TangentialSlotDirectionSelect TangentialSlotDirectionSelect { get; private set; }
        internal NumericInputControl BasicDiameterNumeric { get; }
        internal NumericInputControl InnerThicknessNumeric { get; private set; }
        internal NumericInputControl OuterThicknessNumeric { get; private set; }
        internal NumericInputControl InnerDiameterNumeric { get; private set; }
        internal NumericInputControl OuterDiameterNumeric { get; private set; }
        internal NumericInputControl SlotGapToHubNumeric { get; private set; }
        internal NumericInputControl SlotGapToRimNumeric { get; private set; }
        internal NumericInputControl BasicSlotDiameterNumeric { get; private set; }
        internal NumericInputControl SlotRoundingNumeric { get; private set; }
        internal NumericInputControl SlotDiameterNumeric { get; private set; }
        internal NumericInputControl NumberOfSlotsNumeric { get; private set; }
        internal NumericInputControl StartAngleNumeric { get; private set; }
        internal SlotPositionSelect SlotPositionSelect { get; private set; }
        internal NumericInputControl SlotDepthNumeric { get; private set; }
        internal ToggleControl SlotLeftOffsetToggle { get; private set; }
        internal NumericInputControl SlotLeftOffsetNumeric { get; private set; }
        internal ToggleControl SlotRightOffsetToggle { get; private set; }
        internal NumericInputControl SlotRightOffsetNumeric { get; private set; }
        internal MasterElementsBlock MasterElementsBlock { get; private set; }
        internal SimpleListControl MasterElementsList { get; private set; }
        /// <summary>
        /// One flag per row of MasterElementsList, in disk order, so flag i belongs to
        /// handler.Input.Disk entry i. A flag is flipped by an icon click and written to
        /// ConnectedDisks on the next save pass.
        /// </summary>
        internal List<bool> IsMasterElementActive { get; set; }
        internal WheelNameControl SlotsNameControl { get; }

        /// <summary>
        /// Last row whose icon was clicked; -1 means none yet, and then UpdateMasterElements
        /// selects row 0.
        /// </summary>
        internal int MasterElementSelectedIndex { get; set; } = -1;

        public SlotMainGeometryDialog(DialogEvents dialogEvents)
        {
            // Kept so the icon-click handler can raise input-changed through the same events
            // object the controls are subscribed to.
            DialogEvents = dialogEvents;

            this.SlotsNameControl = this.Parent.Add<WheelNameControl>(new WheelNameControl() { Label = PropertiesResourece.IDS_WheelSlotsName });
            // The name control handles its own TextChanged, and the subscription below also
            // reports its changes through dialogEvents.
            this.SlotsNameControl.TextChanged += this.SlotsNameControl.NameControl_TextChanged;
            dialogEvents.SubscribeToChanges(this.SlotsNameControl);

            this.SlotTypeSelect = this.Parent.Add<SlotTypeSelect>(new SlotTypeSelect());
            dialogEvents.SubscribeToChanges(SlotTypeSelect);
            this.TangentialSlotDirectionSelect = this.Parent.Add<TangentialSlotDirectionSelect>(new TangentialSlotDirectionSelect());
            dialogEvents.SubscribeToChanges(this.TangentialSlotDirectionSelect);

            this.InnerThicknessNumeric = this.AddNumeric(dialogEvents, PropertiesResourece.IDS_Wheel_Spokes_InnerThickness);
            this.OuterThicknessNumeric = this.AddNumeric(dialogEvents, PropertiesResourece.IDS_Wheel_Spokes_Thickness);
            this.InnerDiameterNumeric = this.AddNumeric(dialogEvents, PropertiesResourece.IDS_Wheel_Spokes_InnerDiameter);
            this.OuterDiameterNumeric = this.AddNumeric(dialogEvents, PropertiesResourece.IDS_Wheel_Spokes_OuterDiameter);
            this.SlotGapToHubNumeric = this.AddNumeric(dialogEvents, PropertiesResourece.IDS_Wheel_Spokes_SlotGapToHub);
            this.SlotGapToRimNumeric = this.AddNumeric(dialogEvents, PropertiesResourece.IDS_Wheel_Spokes_SlotGapToRim);
            this.BasicSlotDiameterNumeric = this.AddNumeric(dialogEvents, PropertiesResourece.IDS_Wheel_Spokes_BasicSlotDiameter);
            this.SlotRoundingNumeric = this.AddNumeric(dialogEvents, PropertiesResourece.IDS_Wheel_Spokes_SlotRounding);
            this.SlotDiameterNumeric = this.AddNumeric(dialogEvents, PropertiesResourece.IDS_Wheel_Spokes_SlotDiameter);
            this.NumberOfSlotsNumeric = this.AddNumeric(dialogEvents, PropertiesResourece.IDS_Wheel_Slots_NumberOfSlots);
            // The slot count takes whole numbers only, and at least one.
            this.NumberOfSlotsNumeric.IsIntegral = true;
            this.NumberOfSlotsNumeric.Min = 1;
            this.StartAngleNumeric = this.AddNumeric(dialogEvents, PropertiesResourece.IDS_Wheel_Slots_StartAngle);
            this.SlotPositionSelect = this.Parent.Add<SlotPositionSelect>(new SlotPositionSelect());
            dialogEvents.SubscribeToChanges(this.SlotPositionSelect);
            this.SlotDepthNumeric = this.AddNumeric(dialogEvents, PropertiesResourece.IDS_Wheel_Slots_Depth);
            this.SlotLeftOffsetToggle = this.Parent.Add<ToggleControl>(new ToggleControl() { Text = PropertiesResourece.IDS_Wheel_Slot_EnableLeftOffset });
            dialogEvents.SubscribeToChanges(this.SlotLeftOffsetToggle);
            this.SlotLeftOffsetNumeric = this.AddNumeric(dialogEvents, PropertiesResourece.IDS_Wheel_Slot_LeftOffset);
            this.SlotRightOffsetToggle = this.Parent.Add<ToggleControl>(new ToggleControl() { Text = PropertiesResourece.IDS_Wheel_Slot_EnableRightOffset });
            dialogEvents.SubscribeToChanges(this.SlotRightOffsetToggle);
            this.SlotRightOffsetNumeric = this.AddNumeric(dialogEvents, PropertiesResourece.IDS_Wheel_Slot_RightOffset);
            // The block itself is not added to Parent; its per-disk toggles are added to Parent
            // one by one in UpdateMasterElements.
            this.MasterElementsBlock = new MasterElementsBlock();
            // Column 0 holds the on/off icon and column 1 the disk name; rows are added only when
            // UpdateMasterElements loads the disks.
            this.MasterElementsList = this.Parent.Add<SimpleListControl>(new SimpleListControl() { LabelPosition = LabelPosition.Left, ColumnCount = 2, RowCount = 0 });
            this.IsMasterElementActive = new List<bool>();
            // Width split for the two columns: 20% for the icon and 80% for the name.
            this.MasterElementsList.SetWidthCoefficient(0, 0.2);
            this.MasterElementsList.SetWidthCoefficient(1, 0.8);
            this.MasterElementsList.SetHeaders("", PropertiesResourece.IDS_Wheel_Model_Elements);
            // Clicking a row's icon is what toggles a disk's connection; the hidden toggles are
            // never shown.
            this.MasterElementsList.IconClicked += this.MasterElementsList_IconClicked;
            dialogEvents.SubscribeToChanges(this.MasterElementsList);
        }

        /// <summary>
        /// Flips the flag for the clicked row, swaps its icon to match, selects that row and raises
        /// input-changed. The row index must be within IsMasterElementActive, which
        /// UpdateMasterElements fills with one entry per row.
        /// </summary>
        private void MasterElementsList_IconClicked(object sender, ListControlIconClickedEventArgs e)
        {
            var index = e.RowIndex;
            this.MasterElementSelectedIndex = index;
            Icon icon;
            // Flipping first means the icon chosen below always shows the new state. For example,
            // a row that was on becomes off and gets OffIcon.
            IsMasterElementActive[index] = !IsMasterElementActive[index];
            if (IsMasterElementActive[index])
            {
                icon = CommonData.OnIcon;
            }
            else
            {
                icon = CommonData.OffIcon;
            }
            // The icon is redrawn only when the event came from this dialog's own list; the flag
            // is flipped either way.
            if (sender == MasterElementsList)
            {
                MasterElementsList.SetIcon(index, 0, icon);
            }
            MasterElementsList.SelectedRow = index;
            // Input-changed is raised for the list as a whole, not for a single row; the next save
            // pass writes the flags.
            DialogEvents.TriggerInputChanged(MasterElementsList);
        }

        /// <summary>
        /// Loads or saves everything for the slot at
        /// handler.SelectionData.Slot.SelectedElementIndex. When IsSaved is false, the disk rows
        /// are rebuilt and the controls are filled from the input. When it is true, control values
        /// and disk flags are written back at that index.
        /// </summary>
        internal void UpdateData(WheelDialogHandler handler)
        {
            var isSaved = handler.IsSaved;
            var index = handler.SelectionData.Slot.SelectedElementIndex;
            var input = handler.Input.Slot;

            // Clears the disk list: its rows, every Parent child tagged Removable (the per-disk
            // toggles), the block's toggle list and the flag list, so the rows can be rebuilt from
            // scratch.
            void DeleteMasterElements()
            {
                MasterElementsList.RemoveAll();
                var blockElementsToRemove = new List<BaseControl>();
                // Removals are collected first and applied afterwards, so Parent.Children is not
                // changed while it is being enumerated.
                foreach (var item in Parent.Children)
                {
                    if (item.Tag is MenuElementCreationStatus menuElementCreationStatus)
                    {
                        if (menuElementCreationStatus == MenuElementCreationStatus.Removable)
                        {
                            blockElementsToRemove.Add(item);
                        }
                    }
                }
                foreach (var itemToRemove in blockElementsToRemove)
                {
                    Parent.Children.Remove(itemToRemove);
                }
                this.MasterElementsBlock.MasterElements.Clear();
                IsMasterElementActive.Clear();
            }

            // The rest of the method indexes the slot lists by the selected slot, so it stops here
            // when that index is outside the slot range. The slot fields are then hidden and no
            // field is loaded or saved. When there are no slots the master-element list is cleared.
            var indexIsCorrect = GeneralUtils.Utils.InRange(index, 0, input.Count);
            if (!indexIsCorrect)
            {
                if (input.Count == 0)
                {
                    // The local function may be called before its declaration. With no slots it
                    // takes its empty branch, which clears the list and never indexes the slot
                    // lists.
                    UpdateMasterElements();
                }
                InnerThicknessNumeric.IsVisible = false;
                OuterThicknessNumeric.IsVisible = false;
                InnerDiameterNumeric.IsVisible = false;
                OuterDiameterNumeric.IsVisible = false;
                SlotGapToHubNumeric.IsVisible = false;
                SlotGapToRimNumeric.IsVisible = false;
                BasicSlotDiameterNumeric.IsVisible = false;
                SlotRoundingNumeric.IsVisible = false;
                SlotDiameterNumeric.IsVisible = false;
                SlotTypeSelect.IsVisible = false;
                TangentialSlotDirectionSelect.IsVisible = false;
                StartAngleNumeric.IsVisible = false;
                NumberOfSlotsNumeric.IsVisible = false;
                SlotDepthNumeric.IsVisible = false;
                SlotLeftOffsetToggle.IsVisible = false;
                SlotRightOffsetToggle.IsVisible = false;
                SlotLeftOffsetNumeric.IsVisible = false;
                SlotRightOffsetNumeric.IsVisible = false;
                return;
            }
            // Keeps the disk rows and the slot's connected-disk ids in step. A load rebuilds the
            // rows from handler.Input.Disk. A save writes the row flags into ConnectedDisks at the
            // selected slot.
            void UpdateMasterElements()
            {
                if (input.Count == 0)
                {
                    DeleteMasterElements();
                    using(MasterElementsList.SuppressEvents())
                    MasterElementSelectedIndex = -1;
                }
                else
                {
                    // Rows are rebuilt only on a load. On a save, the existing rows and flags are
                    // kept because they hold the user's clicks.
                    if (!isSaved)
                    {
                        DeleteMasterElements();
                    }
                    for (var i = 0; i < handler.Input.Disk.Count; i++)
                    {
                        if (!isSaved)
                        {
                            var icon = CommonData.OnIcon;
                            // The shown name is the user's own name when IsUserDefined is set,
                            // otherwise its placeholder name.
                            this.MasterElementsList.AddRow(new object[] { icon,
                                handler.Input.Disk.Names[i].IsUserDefined ? handler.Input.Disk.Names[i].Name : handler.Input.Disk.Names[i].PlaceHolderName });
                            this.MasterElementsList.SetAlignment(i, 0, ListItemAlignment.Center);
                            // Tagged Removable so DeleteMasterElements can find the toggle among
                            // Parent's children on the next rebuild.
                            this.MasterElementsBlock.MasterElements.Add(new ToggleControl { Text = handler.Input.Disk.Names[i].Name, Tag = MenuElementCreationStatus.Removable });
                            // The block keeps whatever Parent.Add returns in place of the toggle
                            // it was given.
                            this.MasterElementsBlock.MasterElements[i] = this.Parent.Add(this.MasterElementsBlock.MasterElements[i]);
                            this.MasterElementsBlock.MasterElements[i].IsChecked = true;
                            // These toggles report through the main wheel dialog's events rather
                            // than this section's.
                            var diskDialog = handler.GetWheelDialog().DialogEvents;
                            diskDialog.SubscribeToChanges(this.MasterElementsBlock.MasterElements[i]);

                            // 2. Выставление актуального состояния подключения (чекнутости) elementOnOffToggles
                            if (!input.IsInitStage[index])
                            {
                                // A result of -1 means disk i's id is not among the slot's
                                // connected ids, so its row starts off.
                                if (handler.Input.Slot.ConnectedDisks[index].GetIdIndex(handler.Input.Disk.IDs[i]) == -1)
                                {
                                    // Prunes ids of disks that no longer exist from the whole
                                    // connected list, not only the id of disk i.
                                    DeleteDiskIdFromSlotIfNotExist(index);
                                    // The toggle's events are suppressed while its check state is
                                    // set from the stored connection.
                                    using (this.MasterElementsBlock.MasterElements[i].SuppressEvents())
                                    {
                                        this.MasterElementsBlock.MasterElements[i].IsChecked = false;
                                        MasterElementsList.SetIcon(i, 0, CommonData.OffIcon);
                                        IsMasterElementActive.Add(false);
                                    }
                                }
                                else
                                {
                                    using (this.MasterElementsBlock.MasterElements[i].SuppressEvents())
                                    {
                                        this.MasterElementsBlock.MasterElements[i].IsChecked = true;
                                        MasterElementsList.SetIcon(i, 0, CommonData.OnIcon);
                                        IsMasterElementActive.Add(true);
                                    }
                                }
                            }
                            else
                            {
                                // A slot still in its init stage starts connected to every disk.
                                // All rows stay on, and the next save pass adds every disk id.
                                IsMasterElementActive.Add(true);
                            }
                        }
                        else if (IsMasterElementActive.Count != 0)
                        {
                            // A save pass reads one flag per disk index, so the flag list must
                            // hold at least handler.Input.Disk.Count entries.
                            if (IsMasterElementActive[i])
                            {
                                // Adds the id of each disk that is on and removes the id of each
                                // disk that is off. For example, with disk ids 3 and 5 and flags
                                // true and false, the slot ends with 3 connected and 5 not.
                                handler.Input.Slot.ConnectedDisks[index].Add(handler.Input.Disk.IDs[i]);
                            }
                            else
                            {
                                handler.Input.Slot.ConnectedDisks[index].Remove(handler.Input.Disk.IDs[i]);
                            }
                        }
                    }
                    // After the first pass the slot leaves its init stage, so later loads read its
                    // stored connections instead of turning every disk on.
                    if (input.IsInitStage[index])
                    {
                        input.IsInitStage[index] = false;
                    }
                    // Restores the clicked row, or row 0 if none was clicked, while list events
                    // are suppressed.
                    using (this.MasterElementsList.SuppressEvents())
                    {
                        if (MasterElementSelectedIndex >= 0)
                        {
                            MasterElementsList.SelectedRow = MasterElementSelectedIndex;
                        }
                        if (MasterElementSelectedIndex == -1)
                        {
                            MasterElementsList.SelectedRow = 0;
                        }
                    }
                }
            }

            // 1. Удаление опорных элементов из списка подключенных, если их больше не существует
            void DeleteDiskIdFromSlotIfNotExist(int slotIndex)
            {
                // The ids are copied before the list is cleared, because the same list is refilled
                // with only the ids still found in handler.Input.Disk. For example, connected ids
                // {3, 5, 8} with disks 3 and 8 left become {3, 8}. The captured selected index is
                // used, not slotIndex.
                var connectedDiskIdsClone = new List<int>();
                foreach (var connectedDiskId in handler.Input.Slot.ConnectedDisks[index].ConnectedDiskIds)
                {
                    connectedDiskIdsClone.Add(connectedDiskId);
                }
                handler.Input.Slot.ConnectedDisks[index].ConnectedDiskIds.Clear();
                foreach (var item in connectedDiskIdsClone)
                {
                    if (handler.Input.Disk.GetIndexById(item) != -1)
                    {
                        handler.Input.Slot.ConnectedDisks[index].ConnectedDiskIds.Add(item);
                    }
                }
            }

            // Its negation is passed as the last argument of every numeric UpdateData call below.
            var notSufficientCountOfSlotValues = index >= input.Count;

            UpdateMasterElements();

            // The per-disk toggles always stay hidden; the icon list is the visible control for
            // disk connections.
            this.MasterElementsBlock.SetVisibility(false);

            // Visibility uses the type selector's value as it stands when this runs, which is
            // before the load further down.
            InnerThicknessNumeric.IsVisible = indexIsCorrect && (SlotTypeSelect.SelectedEnum == TypeOfSlots.Segment || SlotTypeSelect.SelectedEnum == TypeOfSlots.Tangential);
            OuterThicknessNumeric.IsVisible = indexIsCorrect && (SlotTypeSelect.SelectedEnum == TypeOfSlots.Segment || SlotTypeSelect.SelectedEnum == TypeOfSlots.Tangential);
            InnerDiameterNumeric.IsVisible = indexIsCorrect && (SlotTypeSelect.SelectedEnum == TypeOfSlots.Segment || SlotTypeSelect.SelectedEnum == TypeOfSlots.Tangential);
            OuterDiameterNumeric.IsVisible = indexIsCorrect && (SlotTypeSelect.SelectedEnum == TypeOfSlots.Segment || SlotTypeSelect.SelectedEnum == TypeOfSlots.Tangential);
            // Both gaps are hidden whatever the slot type, yet their values are still loaded and
            // saved below.
            SlotGapToHubNumeric.IsVisible = false;
            SlotGapToRimNumeric.IsVisible = false;
            // Round slots show only the two diameter fields; Segment and Tangential slots show
            // thicknesses, inner and outer diameters and rounding.
            BasicSlotDiameterNumeric.IsVisible = indexIsCorrect && SlotTypeSelect.SelectedEnum == TypeOfSlots.Round;
            SlotRoundingNumeric.IsVisible = indexIsCorrect && (SlotTypeSelect.SelectedEnum == TypeOfSlots.Segment || SlotTypeSelect.SelectedEnum == TypeOfSlots.Tangential);
            SlotDiameterNumeric.IsVisible = indexIsCorrect && SlotTypeSelect.SelectedEnum == TypeOfSlots.Round;
            SlotTypeSelect.IsVisible = indexIsCorrect;
            // The direction choice is shown for Tangential slots only.
            TangentialSlotDirectionSelect.IsVisible = indexIsCorrect && SlotTypeSelect.SelectedEnum == TypeOfSlots.Tangential;
            StartAngleNumeric.IsVisible = indexIsCorrect;
            NumberOfSlotsNumeric.IsVisible = indexIsCorrect;
            // Depth is hidden for through slots. A side offset is hidden on the side opposite the
            // slot's position.
            SlotDepthNumeric.IsVisible = SlotPositionSelect.SelectedEnum != SlotPosition.Through;
            SlotLeftOffsetToggle.IsVisible = SlotPositionSelect.SelectedEnum != SlotPosition.RightSide;
            SlotRightOffsetToggle.IsVisible = SlotPositionSelect.SelectedEnum != SlotPosition.LeftSide;
            // An offset value is shown only when its toggle is checked; a null check state counts
            // as unchecked.
            SlotLeftOffsetNumeric.IsVisible = SlotLeftOffsetToggle.IsChecked == true && SlotPositionSelect.SelectedEnum != SlotPosition.RightSide;
            SlotRightOffsetNumeric.IsVisible = SlotRightOffsetToggle.IsChecked == true && SlotPositionSelect.SelectedEnum != SlotPosition.LeftSide;

            // Save direction: the selectors and toggles are written into the slot lists at the
            // selected index.
            if (isSaved)
            {
                if (GeneralUtils.Utils.InRange(index, 0, input.Names.Count))
                {
                    SlotsNameControl.SaveWheelElementName(input.Names[index]);
                }

                // These lists are indexed without a range check, so each must hold an entry for
                // every slot.
                input.SlotTypes[index] = SlotTypeSelect.SelectedEnum;
                input.TangentialSlotsDirections[index] = TangentialSlotDirectionSelect.SelectedEnum;
                input.SlotPositions[index] = SlotPositionSelect.SelectedEnum;
                // The offset flags are range-checked because those lists may be shorter than the
                // slot count; a slot beyond them keeps no offset flag.
                if (GeneralUtils.Utils.InRange(index, 0, input.EnableSlotLeftOffset.Count()))
                    { input.EnableSlotLeftOffset[index] = SlotLeftOffsetToggle.IsChecked == true; }
                if (GeneralUtils.Utils.InRange(index, 0, input.EnableSlotRightOffset.Count()))
                    { input.EnableSlotRightOffset[index] = SlotRightOffsetToggle.IsChecked == true; }
            }
            else
            {
                // Load direction: the same fields are filled from the input, with the same range
                // checks.
                if (GeneralUtils.Utils.InRange(index, 0, input.Names.Count))
                {
                    SlotsNameControl.LoadWheelElementName(input.Names[index]);
                }
                SlotTypeSelect.Load(input.SlotTypes[index]);
                TangentialSlotDirectionSelect.Load(input.TangentialSlotsDirections[index]);
                SlotPositionSelect.Load(input.SlotPositions[index]);
                if (GeneralUtils.Utils.InRange(index, 0, input.EnableSlotLeftOffset.Count()))
                    { SlotLeftOffsetToggle.Load(input.EnableSlotLeftOffset[index]); }
                if (GeneralUtils.Utils.InRange(index, 0, input.EnableSlotRightOffset.Count()))
                    { SlotRightOffsetToggle.Load(input.EnableSlotRightOffset[index]); }
            }
            // Each numeric's UpdateData gets that slot's parameter and the same direction flag, so
            // one call both loads and saves.
            InnerThicknessNumeric.UpdateData(input.InnerThickness.GetParameter(index), isSaved, !notSufficientCountOfSlotValues);
            OuterThicknessNumeric.UpdateData(input.OuterThickness.GetParameter(index), isSaved, !notSufficientCountOfSlotValues);
            InnerDiameterNumeric.UpdateData(input.InnerDiameter.GetParameter(index), isSaved, !notSufficientCountOfSlotValues);
            OuterDiameterNumeric.UpdateData(input.OuterDiameter.GetParameter(index), isSaved, !notSufficientCountOfSlotValues);
            SlotGapToHubNumeric.UpdateData(input.SlotGapToHub.GetParameter(index), isSaved, !notSufficientCountOfSlotValues);
            SlotGapToRimNumeric.UpdateData(input.SlotGapToRim.GetParameter(index), isSaved, !notSufficientCountOfSlotValues);
            BasicSlotDiameterNumeric.UpdateData(input.BasicSlotDiameter.GetParameter(index), isSaved, !notSufficientCountOfSlotValues);
            SlotRoundingNumeric.UpdateData(input.SlotRounding.GetParameter(index), isSaved, !notSufficientCountOfSlotValues);
            SlotDiameterNumeric.UpdateData(input.SlotDiameter.GetParameter(index), isSaved, !notSufficientCountOfSlotValues);
            NumberOfSlotsNumeric.UpdateData(input.NumberOfSlots.GetParameter(index), isSaved, !notSufficientCountOfSlotValues);
            StartAngleNumeric.UpdateData(input.StartAngle.GetParameter(index), isSaved, !notSufficientCountOfSlotValues);
            SlotDepthNumeric.UpdateData(input.SlotDepth.GetParameter(index), isSaved, !notSufficientCountOfSlotValues);
            if (GeneralUtils.Utils.InRange(index, 0, input.EnableSlotLeftOffset.Count()))
                { SlotLeftOffsetNumeric.UpdateData(input.SlotLeftOffset.GetParameter(index), isSaved, !notSufficientCountOfSlotValues); }
            if (GeneralUtils.Utils.InRange(index, 0, input.EnableSlotRightOffset.Count()))
                { SlotRightOffsetNumeric.UpdateData(input.SlotRightOffset.GetParameter(index), isSaved, !notSufficientCountOfSlotValues); }
        }
    }

    /// <summary>
    /// Facet settings of the edge where the selected slot meets the wheel, stored per slot.
    /// </summary>
    internal class SlotConnectionFacetDialog : BaseFacetDialog
    {
        public SlotConnectionFacetDialog(DialogEvents dialogEvents) : base(dialogEvents)
        {
            Parent.Label = PropertiesResourece.IDS_Wheel_Model_ConnectionFacet;
        }

        /// <summary>
        /// The shared facet controls are updated before any slot check. The slot-specific values
        /// are then saved or loaded only when at least one slot exists.
        /// </summary>
        public void UpdateData(WheelDialogHandler handler)
        {
            var isSaved = handler.IsSaved;
            var input = handler.Input.Slot;
            var index = handler.SelectionData.Slot.SelectedElementIndex;
            // The second argument is true here and false in ConstructionFacetDialog.
            FacetDialog.UpdateData(handler, true);
            // With no slots there is no index to read or write, so only the shared facet update
            // above runs.
            if (input.Count == 0)
            {
                return;
            }
            if (isSaved)
            {
                input.SlotFacetEdgeTypes[index] = FacetDialog.FacetEdgeTypeSelect.SelectedEnum;
                input.SlotFacetEdgeParameters[index] = FacetDialog.FacetParametersTypeSelect.SelectedEnum;
                // Only a fully checked state counts as using the universal settings; unchecked and
                // indeterminate both store false.
                input.AreUniversalFacetSettingsUsed[index] = FacetDialog.AreUniversalSettingsUsedToggle.CheckState == CheckState.Checked;
            }
            else
            {
                // The index is not range-checked here beyond the empty case, so these lists must
                // hold an entry for the selected slot.
                FacetDialog.FacetEdgeTypeSelect.Load(input.SlotFacetEdgeTypes.ElementAt(index));
                FacetDialog.FacetParametersTypeSelect.Load(input.SlotFacetEdgeParameters.ElementAt(index));
                FacetDialog.AreUniversalSettingsUsedToggle.Load(input.AreUniversalFacetSettingsUsed[index]);
            }

            // The five values are synced whatever the edge type, so a value for a type not chosen
            // is kept.
            FacetDialog.ChamferValueNumeric.UpdateData(input.SlotFacetValues.GetParameter(index), isSaved, true);
            FacetDialog.AngleValueNumeric.UpdateData(input.SlotFacetAngles.GetParameter(index), isSaved, true);
            FacetDialog.Chamfer1ValueNumeric.UpdateData(input.SlotFacet1Values.GetParameter(index), isSaved, true);
            FacetDialog.Chamfer2ValueNumeric.UpdateData(input.SlotFacet2Values.GetParameter(index), isSaved, true);
            FacetDialog.RadiusValueNumeric.UpdateData(input.SlotRadiusesValue.GetParameter(index), isSaved, true);

            // These four are hidden after FacetDialog.UpdateData so that any visibility it sets
            // for them is overridden; chamfer value and radius are left as they are.
            FacetDialog.AngleValueNumeric.IsVisible = false;
            FacetDialog.Chamfer1ValueNumeric.IsVisible = false;
            FacetDialog.Chamfer2ValueNumeric.IsVisible = false;
            FacetDialog.FacetParametersTypeSelect.IsVisible = false;
        }

    }

    /// <summary>
    /// Holds the hidden per-disk toggles that UpdateMasterElements creates.
    /// </summary>
    internal class MasterElementsBlock
    {
        /// <summary>
        /// One toggle per disk, in disk order; the list is cleared and refilled on each rebuild.
        /// </summary>
        internal List<ToggleControl> MasterElements = new List<ToggleControl>();

        /// <summary>
        /// Sets every toggle in the block to the same visibility; does nothing when the block is
        /// empty.
        /// </summary>
        public void SetVisibility(bool visible)
        {
            foreach (var masterElement in MasterElements)
            {
                masterElement.IsVisible = visible;
            }
        }
    }

    /// <summary>
    /// Slot type dropdown; item texts come from WheelEnumNames.GetDescription.
    /// </summary>
    internal class SlotTypeSelect : EnumSelectControl<TypeOfSlots>
    {
        public SlotTypeSelect() : base(WheelEnumNames.GetDescription)
        {
            Label = PropertiesResourece.IDS_Wheel_Slot_Type;
        }
    }

    /// <summary>
    /// Facet settings of the construction edge, stored once for the whole model rather than per
    /// slot.
    /// </summary>
    internal class ConstructionFacetDialog : BaseFacetDialog
    {
        public ConstructionFacetDialog(DialogEvents dialogEvents) : base(dialogEvents)
        {
            Parent.Label = PropertiesResourece.IDS_Wheel_Model_ConstructionFacet;
            // Model-wide settings have no universal-versus-own choice, so that toggle is hidden.
            FacetDialog.AreUniversalSettingsUsedToggle.IsVisible = false;
        }

        /// <summary>
        /// Saves or loads the model's single set of construction-facet values, chosen by
        /// handler.IsSaved.
        /// </summary>
        public void UpdateData(WheelDialogHandler handler)
        {
            var isSaved = handler.IsSaved;
            var input = handler.Input.Model;

            // The second argument is false here, unlike the slot facet section.
            FacetDialog.UpdateData(handler, false);

            if (isSaved)
            {
                // Unlike the slot facet, this section stores the reversed flag; a null check state
                // is saved as false.
                input.FacetConstructionEdgeUniversalType = FacetDialog.FacetEdgeTypeSelect.SelectedEnum;
                input.FacetConstructionEdgeUniversalParameter = FacetDialog.FacetParametersTypeSelect.SelectedEnum;
                input.IsFacetConstructionEdgeUniversalReversed = FacetDialog.IsFacetReversed.IsChecked == true;
            }
            else
            {
                FacetDialog.FacetEdgeTypeSelect.Load(input.FacetConstructionEdgeUniversalType);
                FacetDialog.FacetParametersTypeSelect.Load(input.FacetConstructionEdgeUniversalParameter);
                FacetDialog.IsFacetReversed.Load(input.IsFacetConstructionEdgeUniversalReversed);
            }

            // Each value is a single model parameter, passed straight through with no index.
            FacetDialog.ChamferValueNumeric.UpdateData(input.FacetConstructionValueUniversal, isSaved, true);
            FacetDialog.AngleValueNumeric.UpdateData(input.FacetConstructionAngleUniversal, isSaved, true);
            FacetDialog.Chamfer1ValueNumeric.UpdateData(input.Facet1ConstructionValueUniversal, isSaved, true);
            FacetDialog.Chamfer2ValueNumeric.UpdateData(input.Facet2ConstructionValueUniversal, isSaved, true);
            FacetDialog.RadiusValueNumeric.UpdateData(input.RadiusConstructionValueUniversal, isSaved, true);
        }

    }
}
