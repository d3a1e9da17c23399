/*
 * Shows the loads of one gearing complex load in a list and edits the selected one through a
 * point, continuous or rotation load panel, with only the panel matching the selection visible.
 * The selection is never stored: _selectedSingleLoad rebuilds the same row order FillListControl
 * draws and indexes it with the list's selected row. Input raised through the shared DialogEvents
 * runs UpdateData's saving pass, then its loading pass, then redraws the list, while a plain
 * selection change only loads. The owner rebinds the dialog by calling UpdateData with a complex
 * load and switches the direction, name, toggle and numeric controls through the Set methods.
 */
using System;
using System.Collections.Generic;

using TFlex.Dialogs;
using TFlex.Gears.GeneralUtils;
using TFlex.Gears.Plugin.Machinery;

namespace TFlex.Gears.Plugin.Shaft
{
    internal class MechanismResultDialog
    {
        /// <summary>
        /// When set, the complex load itself is row 0 and its loads become child rows. SelectLoad,
        /// FillListControl and SetLoads all branch on it and must agree.
        /// </summary>
        private bool UseSublines;
        private ComplexLoadInput_Gearing _load;
        /// <summary>
        /// Left at its default, so the index column is column 0, next to icon column 1 and value
        /// column 2.
        /// </summary>
        private int IndexDisplayColumn;

        internal GroupControl Parent { get; private set; }
        private SimpleListControl ListControl { get; set; }

        private PointLoadDialog PointLoadDialog { get; set; }
        private RotationLoadDialog RotationLoadDialog { get; set; }
        private ContiniousLoadDialog ContinuiousLoadDialog { get; set; }

        /// <summary>
        /// Recomputed on every read from the current list selection, so it changes as soon as the
        /// selected row changes.
        /// </summary>
        private StrengthInputElement _selectedSingleLoad => SelectLoad();

        public LoadInput SelectedLoad => _selectedSingleLoad as LoadInput;

        /// <summary>
        /// Null when no complex load is linked; the list is requested again on each read.
        /// </summary>
        private List<StrengthInputElement> _allLoads => _load?.GetAllLoadsForGearingDialog();

        private ToggleControl IsLoadTransferredToggle { get; set; }

        internal DialogEvents DialogEvents { get; } = new DialogEvents();

        private Machinery.NameInputControl NameControl { get; set; } = new(Gears.Plugin.Properties.Resources.IDS_Diagram_ComplexLoadNameLabel);

        private LoadDirectionSelect LoadDirection { get; set; } = new();

        private int IconColumnIndex = 1;
        private int ValueColumnIndex = 2;

        public MechanismResultDialog(ComplexLoadInput_Gearing load)
        {
            _load = load;

            Init();
        }

        internal NumericInputControl ActiveLoadNumeric => SelectActiveNumeric();

        private NumericInputControl SelectActiveNumeric()
        {
            // A point load, any other element and no selection all map to the point panel's
            // numeric.
            if (_selectedSingleLoad is ContinuiousLoadInput)
                return ContinuiousLoadDialog.FullLoadValueNumeric;
            if (_selectedSingleLoad is RotationLoadInput)
                return RotationLoadDialog.LoadValueNumeric;

            return PointLoadDialog.LoadValueNumeric;
        }

        private void IsLoadTransferredToggle_CheckedChanged(object sender, CheckedChangedEventArgs e)
        {
            if (_selectedSingleLoad == null || sender is not ToggleControl senderControl)
                return;

            // An unset toggle state counts as false.
            _selectedSingleLoad.IsTransferedFurther = senderControl.IsChecked ?? false;
        }

        private StrengthInputElement SelectLoad()
        {
            int index = ListControl.SelectedRow;
            // Built in the same order FillListControl adds rows: the complex load first when
            // UseSublines is set, then only the loads visible in the list. So row 3 maps to the
            // fourth entry, and an index not valid for this list gives null.
            List<StrengthInputElement> all = new List<StrengthInputElement>();
            if (UseSublines)
                all.Add(_load);
            if (_allLoads != null)
                all.AddRange(_allLoads.FindAll(it => it.IsVisibleInList));

            if (!all.IsValidIndex(index))
                return null;

            return all[index];
        }

        internal ComplexLoadInput_Gearing GetLinkedLoad()
        {
            return _load;
        }

        private void Init()
        {
            Parent = new GroupControl();

            ListControl = new SimpleListControl() { ColumnCount = 3, MinWidth = 300, MinHeight = 150 };
            ListControl.IsHierarchyOn = UseSublines;

            SetHeaderOfList();

            PointLoadDialog = new PointLoadDialog(DialogEvents, true);
            ContinuiousLoadDialog = new ContiniousLoadDialog(DialogEvents, true);
            RotationLoadDialog = new RotationLoadDialog(DialogEvents);

            IsLoadTransferredToggle = new ToggleControl() { Label = Gears.Plugin.Properties.Resources.IDS_LoadsAnalisys_IsLoadTransferredFurther };

            // Whether the lock tool shows is read once from the load given to the constructor;
            // rebinding through UpdateData does not change it.
            MakeAsUserValued(PointLoadDialog.LoadValueNumeric, _load?.IsUsedAsMechanismInputLoad ?? false);
            MakeAsUserValued(ContinuiousLoadDialog.FullLoadValueNumeric, _load?.IsUsedAsMechanismInputLoad ?? false);
            MakeAsUserValued(RotationLoadDialog.LoadValueNumeric, _load?.IsUsedAsMechanismInputLoad ?? false);

            // The name is display only; it is filled from the load's SourceName during each
            // loading pass.
            NameControl.IsEnabled = false;

            Parent.AddControlsToParrent(NameControl,
                                        LoadDirection,
                                        ListControl,
                                        PointLoadDialog.Parent,
                                        ContinuiousLoadDialog.Parent,
                                        RotationLoadDialog.Parent);

            IsLoadTransferredToggle.CheckedChanged += IsLoadTransferredToggle_CheckedChanged;

            // Changes in any of these controls, the list included, end in DialogInputChanged.
            DialogEvents.SubscribeControlsToChanges(
                ListControl,
                LoadDirection,
                PointLoadDialog.Parent,
                RotationLoadDialog.Parent,
                ContinuiousLoadDialog.Parent,
                IsLoadTransferredToggle);

            Parent.AddControlsToParrent(IsLoadTransferredToggle);

            DialogEvents.InputChanged += DialogInputChanged;
            ListControl.SelectionChanged += ListControlChanged;
        }

        private void MakeAsUserValued(NumericInputControl control, bool userValues)
        {
            control.LockBehavior = ControlLockBehavior.NotWritable;
            control.LockMode = userValues ? ToolVisibility.Visible : ToolVisibility.None;
        }

        internal void SetNumericEnabled(bool isEnabled)
        {
            RotationLoadDialog.LoadValueNumeric.IsEnabled = isEnabled;
            PointLoadDialog.LoadValueNumeric.IsEnabled = isEnabled;
            ContinuiousLoadDialog.FullLoadValueNumeric.IsEnabled = isEnabled;
            // Covers the continuous panel's specific load numeric as well as the three full load
            // numerics.
            ContinuiousLoadDialog.SpecificLoadNumeric.IsEnabled = isEnabled;
        }

        internal void SetStartAndOutputVisible(bool isInput)
        {
            // Input mode hides both the direction selector and the name; any other call shows
            // them.
            LoadDirection.IsVisible = !isInput;
            NameControl.IsVisible = !isInput;
        }

        internal void SetToggleVisibility(bool isVisible)
        {
            IsLoadTransferredToggle.IsVisible = isVisible;
        }

        internal void SetLoadDirectionEnabled(LoadDirectionType loadDirection)
        {
            // Items are only ever disabled here, never re-enabled, so earlier disabled items stay
            // off after later calls. Neutral is always disabled, Input disables Output, and Output
            // disables Input.
            LoadDirection.SetEnumItemEnabled(LoadDirectionType.Neutral, false);

            switch (loadDirection)
            {
                case LoadDirectionType.Input:
                    LoadDirection.SetEnumItemEnabled(LoadDirectionType.Output, false);
                    break;
                case LoadDirectionType.Output:
                    LoadDirection.SetEnumItemEnabled(LoadDirectionType.Input, false);
                    break;
                default:
                    break;
            }
        }

        private void UpdateData(bool isSaved)
        {
            // Taken once because each read of _selectedSingleLoad rebuilds the load list.
            StrengthInputElement localSelectedElement = _selectedSingleLoad;

            // All panels are hidden first so that only the one matching the selected element's
            // type ends up visible, and none when nothing is selected.
            PointLoadDialog.Parent.IsVisible = false;
            ContinuiousLoadDialog.Parent.IsVisible = false;
            RotationLoadDialog.Parent.IsVisible = false;

            // Shown only for a selected element of a load not used as mechanism input; this
            // overrides any earlier SetToggleVisibility call.
            IsLoadTransferredToggle.IsVisible = localSelectedElement != null && !(_load?.IsUsedAsMechanismInputLoad ?? false);
            // Skipped when no complex load is linked.
            if (_load != null)
                _load.LoadDirection = LoadDirection.UpdateData(_load.LoadDirection, isSaved);

            if (localSelectedElement is PointLoadInput pointLoad)
            {
                PointLoadDialog.UpdateDataForGearing(pointLoad, isSaved);
                PointLoadDialog.Parent.IsVisible = true;

                pointLoad.Recalculate();
            }

            if (localSelectedElement is ContinuiousLoadInput continuousLoad)
            {
                ContinuiousLoadDialog.UpdateDataForGearing(continuousLoad, isSaved);
                ContinuiousLoadDialog.Parent.IsVisible = true;

                continuousLoad.Recalculate();
            }

            if (localSelectedElement is RotationLoadInput rotationLoad)
            {
                RotationLoadDialog.UpdateDataForGearing(rotationLoad, isSaved);
                RotationLoadDialog.Parent.IsVisible = true;

                rotationLoad.Recalculate();
            }

            if (!isSaved)
            {
                // In the loading pass every load is recalculated, not only the selected one.
                _allLoads?.ForEach(it => it.Recalculate());
            }

            if (!isSaved)
            {
                // Only the loading pass writes model values back into the toggle and name
                // controls.
                IsLoadTransferredToggle.Load(localSelectedElement?.IsTransferedFurther ?? false);
                NameControl.Load(_load?.SourceName);
            }
        }

        public void UpdateData(ComplexLoadInput_Gearing load, bool isSaved)
        {
            // The saving pass is ignored here; only a loading call rebinds the dialog.
            if (isSaved)
                return;

            _load = load;

            // The list is refilled before the loading pass so the selection maps onto the new
            // rows.
            FillListControl();

            UpdateData(isSaved: false);
        }

        private void ListControlChanged(object sender, EventArgs args)
        {
            // A selection change only loads the new element into the controls; nothing is saved.
            UpdateData(isSaved: false);
        }

        private void DialogInputChanged(object sender, EventArgs args)
        {
            // Each pair of toggles is mutually exclusive, so whichever one raised the event
            // decides the mode.
            if (_selectedSingleLoad is ContinuiousLoadInput continuousLoad)
            {
                // An unset toggle reads as unchecked, so StartEndToggle in that state sets
                // CenterCoordAndLengthDefined to true, and FullLoadToggle unset sets
                // SpecificLoadDefined to true.
                if (sender == ContinuiousLoadDialog.StartEndToggle)
                    continuousLoad.CenterCoordAndLengthDefined = !(ContinuiousLoadDialog.StartEndToggle.IsChecked ?? false);
                else if (sender == ContinuiousLoadDialog.CenterLengthToggle)
                    continuousLoad.CenterCoordAndLengthDefined = ContinuiousLoadDialog.CenterLengthToggle.IsChecked ?? false;

                else if (sender == ContinuiousLoadDialog.SpecificLoadToggle)
                    continuousLoad.SpecificLoadDefined = ContinuiousLoadDialog.SpecificLoadToggle.IsChecked ?? false;
                else if (sender == ContinuiousLoadDialog.FullLoadToggle)
                    continuousLoad.SpecificLoadDefined = !(ContinuiousLoadDialog.FullLoadToggle.IsChecked ?? false);
            }

            // When the list raised the event, the selection has already moved while the controls
            // still show the previous load. Saving now would write those values into the newly
            // selected load.
            if (sender != ListControl)
            {
                UpdateData(isSaved: true);
            }

            UpdateData(isSaved: false);
            // Refilled last so row texts show the values just saved and recalculated.
            FillListControl();
        }

        private void FillListControl()
        {
            // The previous row is reselected after the rebuild when it still exists: with 4 rows
            // now, row 3 is restored but row 4 is not.
            int prevIndex = this.ListControl.SelectedRow;

            if (_load == null)
            {
                // With no complex load the list is just emptied, and no selection is restored.
                this.ListControl.RemoveAll();

                return;
            }

            if (UseSublines)
                _load.Index = 0;

            // SetLoads writes to the row given by each load's Index, so the indices set here must
            // match the order in which visible rows are added below.
            _load.UpdateIndicesForGearingDialog();

            using (this.ListControl.SuppressEvents())
            using (this.ListControl.StartChangesScope())
            {
                this.ListControl.RemoveAll();

                if (UseSublines)
                {
                    this.ListControl.AddRow();

                    this.ListControl.SetExpanded(0, _load.IsExpandedInList);
                    SetLoads(_load, _load.Index);
                }

                _allLoads.ForEach(loadsCase =>
                {
                    if (loadsCase.IsVisibleInList)
                    {
                        this.ListControl.AddRow();
                        if (UseSublines)
                            this.ListControl.SetParentRow(loadsCase.Index, _load.Index);

                        SetLoads(loadsCase, loadsCase.Index);
                    }
                });

                if (this.ListControl.RowCount > prevIndex)
                {
                    this.ListControl.SelectedRow = prevIndex;
                }
            }

            if (UseSublines && this.ListControl.RowCount > _load.Index)
                _load.IsExpandedInList = this.ListControl.IsExpanded(_load.Index);
        }

        private void SetLoads(StrengthInputElement element, int listIndex)
        {
            if (element != null)
            {
                // The element's own icon goes in column 1 first; in hierarchy mode the complex
                // load's source icon replaces it.
                var icon = element.IconForList();
                ListControl.SetIcon(listIndex, IconColumnIndex, icon);

                if (UseSublines && element is ComplexLoadInput_Gearing gearingLoad)
                {
                    ListControl.SetIcon(listIndex, IconColumnIndex, gearingLoad.SourceIcon);
                    ListControl.SetContent(listIndex, IconColumnIndex, gearingLoad.SourceName);
                    ListControl.SetContent(listIndex, ValueColumnIndex, gearingLoad.EntityName);
                }

                if (element is LoadInput loadInput)
                {
                    // Load rows get their displayed index in column 0, their load text with a full
                    // unit tooltip in column 2, and their type name as the icon tooltip.
                    ListControl.SetContent(listIndex, IndexDisplayColumn, loadInput.DisplayedIndex);
                    ListControl.SetContent(listIndex, ValueColumnIndex, loadInput.LoadText());
                    ListControl.SetToolTip(listIndex, ValueColumnIndex, loadInput.LoadTextFullUnitName());
                    ListControl.SetToolTip(listIndex, IconColumnIndex, loadInput.TypeName());
                }
            }
        }

        private void SetHeaderOfList()
        {
            ListControl.SetWidthCoefficients(new[] { 0.02, 0.08, 0.12, 0.2 });

            ListControl.SetHeader(IndexDisplayColumn, "№");
            ListControl.SetHeader(IconColumnIndex, Properties.Resources.IDS_Shaft_Strength_Type);
            ListControl.SetHeader(ValueColumnIndex, Properties.Resources.IDS_Shaft_Strength_LoadValue);

            for (int i = 0; i < ListControl.ColumnCount; i++)
            {
                ListControl.SetDefaultAlignment(i, ListItemAlignment.Left);
            }
        }
    }
}
