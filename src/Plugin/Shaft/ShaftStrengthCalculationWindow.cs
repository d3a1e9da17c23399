/*
 * Builds and drives the strength-calculation tab of the shaft dialog. The left column holds one
 * list that shows either loads or supports, the load type selectors, a swappable data-entry panel,
 * the result settings and a messages list. The right column holds the shaft scheme and the result
 * graph, which are WinForms controls hosted inside native dialog controls. UpdateData copies the
 * state from handler.Shaft.Input.Strength into the selectors. When IsSaved is false, it also
 * rebuilds the data panel, the list rows, the button hints and the button states. The flags
 * ReloadList, RemoveAllWhileReloading and ChangeLoadInput let outside callers decide when LoadList
 * and DataInputChange do real work.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TFlex.Dialogs;
using TFlex.Gears.Plugin.Properties;

namespace TFlex.Gears.Plugin.Shaft
{
    /// <summary>
    /// Вкладка таблицы расчета.
    /// </summary>
    class ShaftStrengthCalculationWindow : ModalDialog
    {
        /// <summary>
        /// Row count the lists start with, and the count IsEnabledInputNumerics treats as an empty
        /// list. ButtonsEnable declares a local variable with the same name that holds 0 or 2, so
        /// that method does not use this constant.
        /// </summary>
        private const int defRowCount = 0;

        /// <summary>
        /// Column positions for the loads layout of LoadSupportList. Column 0 is
        /// LoadTreeColumnIndex, which keeps its default of 0 and holds the expand arrow for
        /// compound loads.
        /// </summary>
        internal int LoadDisplayedIndexColumnIndex { get; private set; } = 1;
        internal int LoadIconColumnIndex { get; private set; } = 2;
        internal int LoadCoordinateColumnIndex { get; private set; } = 3;
        internal int LoadValueColumnIndex { get; private set; } = 4;
        internal int LoadVisibilityColumnIndex { get; private set; } = 5;
        /// <summary>
        /// Column positions for the supports layout of the same list. Column 0 is
        /// SupportDisplayedIndexColumnIndex, which defaults to 0. SetHeaderOfList switches between
        /// the two layouts.
        /// </summary>
        internal int SupportIconColumnIndex { get; private set; } = 1;
        internal int SupportCoordinateColumnIndex { get; private set; } = 2;
        internal int SupportVisibilityColumnIndex { get; private set; } = 3;

        /// <summary>
        /// Gate for LoadList. While it is false, LoadList returns at once. LoadList sets it back to
        /// false after it has filled the rows.
        /// </summary>
        internal bool ReloadList = true;

        /// <summary>
        /// Gate for DataInputChange. While it is false, the data-entry panel is not replaced.
        /// </summary>
        internal bool ChangeLoadInput = true;
        private readonly ShaftDialogHandler Handler;
        /// <summary>
        /// Input type whose headers are currently applied to the list. It starts as null, so the
        /// first call to SetHeaderOfList always sets up the columns.
        /// </summary>
        private StrengthInputType? _type = null;
        /// <summary>
        /// One-shot request to clear every row at the start of the next LoadList. LoadList resets
        /// it after clearing.
        /// </summary>
        internal bool RemoveAllWhileReloading;
        /// <summary>
        /// Messages last produced by UpdateMessages. UpdateMessages sets each message's Index to
        /// the row it occupies in MessagesControl.
        /// </summary>
        internal List<ShaftStrengthCalculator.ShaftStrengthMessage> Messages;
        internal GridControl Parent { get; private set; }
        internal SimpleListControl LoadSupportList { get; private set; }
        internal SimpleListControl MessagesControl { get; private set; }
        internal StrengthInputSelect InputTypeSelect { get; private set; }
        private LoadTypeSelect LoadTypeSelect { get; set; }
        internal LoadInputTypeSelect LoadInputSelect { get; set; }
        private StaticTextControl LoadLabel { get; set; }
        private FrameControl FrameForLoadSetting { get; set; }
        private FrameControl FrameForShaftScheme { get; set; }
        private FrameControl FrameForStrengthResult { get; set; }
        private FrameControl SupportReactionsCalculated { get; set; }
        private FrameControl FrameForResultSettings { get; set; }
        private EpureTypeResultSelect EpureTypeResultSelect { get; set; }
        private StrengthResultPlaneSelect StrengthResultPlaneSelect { get; set; }
        public GridControl LoadInput { get; set; }
        public StrengthInputValues DataInput { get; private set; }
        internal ShaftIllustrator ShaftScheme { get; set; }
        private StrengthGraph CalculationResult { get; set; }
        private NativeControl ShaftSchemeControl { get; set; }
        private NativeControl CalculationResultControl { get; set; }
        public TableLayoutPanel ShaftSchemePanel { get; private set; } = new TableLayoutPanel();
        public TableLayoutPanel CalculationresultPanel { get; private set; } = new TableLayoutPanel();
        public ButtonControl RefreshResults { get; set; }
        public ListControlButton AddRadialForceButton { get; private set; }
        public ListControlButton AddContinuiosForceButton { get; private set; }
        public ListControlButton AddBendingMomentButton { get; private set; }
        public ListControlButton AddComplexLoadButton { get; private set; }
        public ListControlButton AddAxialForceButton { get; private set; }
        public ListControlButton AddTorqueButton { get; private set; }
        /// <summary>
        /// Both properties are looked up by the indices recorded in AddButtons. They are null while
        /// LoadSupportList has not been created.
        /// </summary>
        public ListControlButton AddElementBeforeButton => this.LoadSupportList?.Buttons[AddElementBeforeIndex];
        public ListControlButton RemoveElementButton => this.LoadSupportList?.Buttons[RemoveElementButtonIndex];
        /// <summary>
        /// Each index is the value returned by buttons.Add, so it depends on the order of the Add
        /// calls in AddButtons.
        /// </summary>
        internal int AddRadialForceButtonIndex { get; private set; }
        internal int AddBendingMomentButtonIndex { get; private set; }
        internal int AddAxialForceButtonIndex { get; private set; }
        internal int AddContinuiosForceButtonIndex { get; private set; }
        internal int AddTorqueButtonIndex { get; private set; }
        internal int AddComplexLoadButtonIndex { get; private set; }
        internal int AddElementBeforeIndex { get; private set; }
        internal int RemoveElementButtonIndex { get; private set; }
        internal int LoadTreeColumnIndex { get; private set; }
        internal int SupportDisplayedIndexColumnIndex { get; private set; }
        /// <summary>
        /// Has no initializer and no setter, so its value is 0, the only column of MessagesControl.
        /// </summary>
        internal int MessageColumnIndex { get; }
        /// <summary>
        /// Collects change subscriptions from the selectors, the lists, the refresh button and each
        /// data-entry dialog created here.
        /// </summary>
        internal DialogEvents DialogEvents { get; } = new DialogEvents();

        /// <summary>
        /// AddControls must run before the sizing below, because the scheme width is derived from
        /// FrameForLoadSetting.MinWidth, which AddControls creates.
        /// </summary>
        public ShaftStrengthCalculationWindow(ShaftDialogHandler handler)
        {
            Handler = handler;
            Parent = new GridControl("grid", 1, 2);
            ChangeLoadInput = true;
            ReloadList = true;

            Parent.MinWidth = 700; //minimum en width of parent window
            Parent.MinHeight = 500;//minimum en height
            // AddControls fills this six-row grid and returns it, so the assignment on the next
            // line keeps the same instance.
            this.LoadInput = new GridControl("LoadInputAuxilaryGrid", 6, 1);
            this.LoadInput = this.AddControls();
            ShaftScheme = new ShaftIllustrator(Handler, this, false);
            // shaft scheme graph

            CalculationResult = new StrengthGraph(Handler);//calculation result graph
            // Each graph gets the width left over beside the load settings frame and half of the
            // minimum height, for example 250 for the 500 set above. DockStyle.Fill then lets the
            // graphs grow with their panels.
            ShaftScheme.Size = new Size(Convert.ToInt32(Math.Round(Parent.MinWidth - FrameForLoadSetting.MinWidth)), Convert.ToInt32(Math.Round(Parent.MinHeight / 2))); //size of scheme window
            CalculationResult.Size = new Size(Convert.ToInt32(Math.Round(Parent.MinWidth - FrameForLoadSetting.MinWidth)), Convert.ToInt32(Math.Round(Parent.MinHeight / 2))); //size of result window
            ShaftScheme.Dock = DockStyle.Fill;
            CalculationResult.Dock = DockStyle.Fill;

            ShaftSchemePanel.Controls.Clear();
            ShaftSchemePanel.Controls.Add(ShaftScheme);
            ShaftSchemePanel.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            ShaftSchemePanel.Dock = DockStyle.Fill;

            CalculationresultPanel.Controls.Clear();
            CalculationresultPanel.Controls.Add(CalculationResult);
            CalculationresultPanel.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            CalculationresultPanel.Dock = DockStyle.Fill;

            // WinFormsWindow wraps each TableLayoutPanel, so the WinForms graphs can be placed
            // inside dialog frames like any native control.
            ShaftSchemeControl = new NativeControl() { Label = string.Empty, LabelPosition = LabelPosition.Top, Window = new WinFormsWindow(ShaftSchemePanel), };
            CalculationResultControl = new NativeControl() { Label = string.Empty, LabelPosition = LabelPosition.Top, Window = new WinFormsWindow(CalculationresultPanel), };

            CalculationResultControl.MinHeight = 400;

            FrameForShaftScheme = new FrameControl
            {
                HeaderText = Resources.IDS_Shaft_Strength_ShaftSchemeHeader,
            };
            FrameForShaftScheme.Add(ShaftSchemeControl);

            FrameForStrengthResult = new FrameControl
            {
                HeaderText = Resources.IDS_Shaft_Strength_CalculationGraphHeader,
            };
            FrameForStrengthResult.Add(CalculationResultControl);
            // Only rows 0 and 1 of this four-row grid are filled: the scheme frame above the
            // result frame.
            var resultGrid = new GridControl("AuxGridShaftGrphsControl", 4, 1);
            resultGrid.SetControl(0, 0, FrameForShaftScheme);
            resultGrid.SetControl(1, 0, FrameForStrengthResult);
            // Parent has one row and two columns: inputs on the left, graphs on the right. Only
            // the graph column is set to auto width.
            Parent.SetControl(0, 0, LoadInput);
            Parent.SetControl(0, 1, resultGrid);
            Parent.SetAutoWidth(1);
            this.AppendTab(Parent, Resources.IDS_Shaft_Strength_CalculationTab);
        }


        /// <summary>
        /// The local named modify holds handler.IsSaved. Every step guarded by !modify runs only
        /// when IsSaved is false.
        /// </summary>
        public void UpdateData(ShaftDialogHandler handler)
        {
            var modify = handler.IsSaved;
            var input = handler.Shaft.Input.Strength;
            // Each selector's UpdateData receives the stored value and the flag, and returns the
            // value that is written back to the input model.
            input.CurrentType = InputTypeSelect.UpdateData(input.CurrentType, modify);

            input.DisplayedEpure = EpureTypeResultSelect.UpdateData(input.DisplayedEpure, modify);

            input.StrengthResultPlane = StrengthResultPlaneSelect.UpdateData(input.StrengthResultPlane, modify);

            // The pointed or continuous selector is loaded from the selected load only when a
            // LoadInput is selected.
            if (input.SelectedElement is LoadInput loadInput && !modify)
                LoadInputSelect.Load(loadInput.InputType);
            DataInput.UpdateData(handler);
            // The result graph is redrawn only when the handler requests it. The flag is cleared
            // further down, so later calls skip the redraw until the flag is set again.
            if (!modify && handler.UpdateEpureResults)
                CalculationResult.UpdateIllustration(Handler);

            // The scheme is redrawn on every call, whether or not IsSaved is set.
            ShaftScheme.UpdateLoadsIllustration(handler.Shaft.Input);
            // The order matters. DataInputChange places the right panel before LoadList fills the
            // rows. ButtonsEnable and IsEnabledInputNumerics then read the new row count.
            if (!modify)
            {
                DataInputChange(handler);
                LoadList(handler);
                ButtonHints();
                ButtonsEnable();
                IsEnabledInputNumerics();
                handler.UpdateEpureResults = false;
            }
            // Runs on every call, so selector visibility follows the current epure and load type
            // even when the rebuild is skipped.
            SetVisible();
        }

        /// <summary>
        /// Delegates the calculation to the strength input model. The graphs are not refreshed
        /// here.
        /// </summary>
        public void Recalculate(ShaftDialogHandler handler)
        {
            var Input = handler.Shaft.Input.Strength;
            Input.Recalculation();
        }

        /// <summary>
        /// The six load buttons are added first, then the add-before button and the standard Remove
        /// button. The recorded indices follow this order, for example the radial force button is
        /// index 0 if the list starts with no buttons.
        /// </summary>
        private void AddButtons(SimpleListControl list)
        {
            var buttons = list.Buttons;

            AddRadialForceButton = new ListControlButton() { Icon = ShaftCommandIcons.RadialForce_Size16 };
            AddBendingMomentButton = new ListControlButton() { Icon = ShaftCommandIcons.PointBending_Size16 };
            AddContinuiosForceButton = new ListControlButton() { Icon = ShaftCommandIcons.ContinuiousRadialForce_Size16 };
            AddComplexLoadButton = new ListControlButton() { Icon = ShaftCommandIcons.ComplexLoad_Size16 };
            AddTorqueButton = new ListControlButton() { Icon = ShaftCommandIcons.PointTorque_Size16 };
            AddAxialForceButton = new ListControlButton() { Icon = ShaftCommandIcons.AxialForce_Size16 };

            AddRadialForceButtonIndex = buttons.Add(AddRadialForceButton);
            AddBendingMomentButtonIndex = buttons.Add(AddBendingMomentButton);
            AddAxialForceButtonIndex = buttons.Add(AddAxialForceButton);
            AddTorqueButtonIndex = buttons.Add(AddTorqueButton);
            AddContinuiosForceButtonIndex = buttons.Add(AddContinuiosForceButton);
            AddComplexLoadButtonIndex = buttons.Add(AddComplexLoadButton);

            var addNewElementButton = new ListControlButton()
            {
                Icon = ShaftCommandIcons.CreateIcon,
            };
            AddElementBeforeIndex = buttons.Add(addNewElementButton);

            RemoveElementButtonIndex = buttons.Add(ListControlStandardButton.Remove);

            // Turns off the list's built-in button handling.
            list.IsDefaultButtonHandlersOn = false;
        }

        /// <summary>
        /// Only the buttons that are visible for the current input type get tooltips. The radial
        /// and continuous hints join two resource strings with a space, and the radial force word
        /// is lowercased.
        /// </summary>
        private void ButtonHints()
        {
            if (LoadSupportList == null || LoadSupportList.Buttons == null)
                return;
            var input = Handler.Shaft.Input.Strength;
            var type = input.CurrentType;
            if (type == StrengthInputType.Loads)
            {
                LoadSupportList.Buttons[AddRadialForceButtonIndex].ToolTip = Resources.IDS_Shaft_Strength_Pointed + " " + Resources.IDS_Shaft_Strength_RadialForce.ToLower();
                LoadSupportList.Buttons[AddBendingMomentButtonIndex].ToolTip = Resources.IDS_Shaft_Strength_BendingMoment;
                LoadSupportList.Buttons[AddAxialForceButtonIndex].ToolTip = Resources.IDS_Shaft_Strength_AxialForce;
                LoadSupportList.Buttons[AddTorqueButtonIndex].ToolTip = Resources.IDS_Shaft_Strength_Torque;
                LoadSupportList.Buttons[AddContinuiosForceButtonIndex].ToolTip = Resources.IDS_Shaft_Strength_ContinuousLoadNameHint + " " + Resources.IDS_Shaft_Strength_RadialForce.ToLower();
                LoadSupportList.Buttons[AddComplexLoadButtonIndex].ToolTip = Resources.IDS_Shaft_Strength_ComplexLoad;
            }
            else if (type == StrengthInputType.Supports)
            {
                LoadSupportList.Buttons[AddElementBeforeIndex].ToolTip = Resources.IDS_Shaft_Strength_SupportAddHint;
                LoadSupportList.Buttons[RemoveElementButtonIndex].ToolTip = Resources.IDS_Shaft_Strength_SupportRemoveHint;
            }
        }

        /// <summary>
        /// Shows or enables the list buttons and the load setting controls for the current input
        /// type and selected element.
        /// </summary>
        private void ButtonsEnable()
        {
            var input = Handler.Shaft.Input.Strength;
            var type = input.CurrentType;
            var element = input.SelectedElement;
            bool loads = type == StrengthInputType.Loads;
            // An empty loads list has 0 rows. An empty supports list is taken to have 2 rows.
            int defRowCount = loads ? 0 : 2;
            bool IsEmpty = LoadSupportList.RowCount == defRowCount;

            AddAxialForceButton.IsVisible = loads;
            AddBendingMomentButton.IsVisible = loads;
            AddComplexLoadButton.IsVisible = loads;
            AddContinuiosForceButton.IsVisible = loads;
            AddRadialForceButton.IsVisible = loads;
            AddTorqueButton.IsVisible = loads;

            // For loads, Remove needs at least one row. The selected element must also be null,
            // type-changeable or a compound load. For example, with 3 rows and a selected element
            // that is neither type-changeable nor a compound load, the button is disabled. For
            // supports, only a non-empty list is required.
            RemoveElementButton.IsEnabled = loads ? !IsEmpty && ((element?.IsTypeChangeable ?? true) || element is ComplexLoadInput) : !IsEmpty;
            AddElementBeforeButton.IsVisible = !loads;

            LoadTypeSelect.IsVisible = loads;
            LoadInputSelect.IsVisible = loads;
            LoadLabel.IsVisible = loads;
            // The load setting frame is shown only in loads mode with a selected element that is
            // type-changeable. With no selection it is hidden.
            FrameForLoadSetting.IsVisible =
                loads ?
                element?.IsTypeChangeable ?? false : false;
        }


        /// <summary>
        /// Switches the shared list between the four-column supports layout and the six-column
        /// loads layout. The early return leaves the headers alone when the type has not changed.
        /// </summary>
        private void SetHeaderOfList(SimpleListControl list, StrengthInputType type)
        {
            if (_type == type)
                return;

            _type = type;

            if (type == StrengthInputType.Supports)
            {
                LoadSupportList.ColumnCount = 4;
                // One width coefficient per column, in column order.
                LoadSupportList.SetWidthCoefficients(new double[] { 0.04, 0.08, 0.15, 0.1 });
                list.SetColumnTree(SupportDisplayedIndexColumnIndex, false);
                list.SetHeader(SupportDisplayedIndexColumnIndex, "№");
                list.SetHeader(SupportIconColumnIndex, Resources.IDS_Shaft_Strength_Type);
                list.SetHeader(SupportCoordinateColumnIndex, Resources.IDS_Shaft_Strength_StrengthElementCoordinate);
                list.SetHeader(SupportVisibilityColumnIndex, string.Empty);
            }
            else if (type == StrengthInputType.Loads)
            {
                LoadSupportList.ColumnCount = 6;
                LoadSupportList.SetWidthCoefficients(new double[] { 0.04, 0.08, 0.1, 0.1875, 0.1875, 0.08 });
                // Only the loads layout uses a tree column, so compound loads can show their child
                // loads as expandable rows.
                list.SetColumnTree(LoadTreeColumnIndex, true);
                list.SetHeader(LoadTreeColumnIndex, string.Empty);
                list.SetHeader(LoadDisplayedIndexColumnIndex, "№");
                list.SetHeader(LoadIconColumnIndex, Resources.IDS_Shaft_Strength_Type);
                list.SetHeader(LoadCoordinateColumnIndex, Resources.IDS_Shaft_Strength_StrengthElementCoordinate);
                list.SetHeader(LoadValueColumnIndex, Resources.IDS_Shaft_Strength_LoadValue);
                list.SetHeader(LoadVisibilityColumnIndex, string.Empty);
            }
            // Column 0 keeps its default alignment. Every other column is centered.
            for (int i = 1; i < list.ColumnCount; i++)
            {
                list.SetDefaultAlignment(i, ListItemAlignment.Center);
            }
        }

        /// <summary>
        /// Rebuilds every row from Input.HandledList. The list has one row for each top-level
        /// element, followed directly by one row for each child of a compound load.
        /// </summary>
        public void LoadList(ShaftDialogHandler handler)
        {
            // Row to select at the end, -1 meaning none.
            int selectId = -1;
            if (!ReloadList)
                return;

            // Events are suppressed and the changes are grouped, so filling and reselecting rows
            // does not raise change notifications one row at a time.
            using (LoadSupportList.SuppressEvents())
            {
                using (LoadSupportList.StartChangesScope())
                {
                    if (RemoveAllWhileReloading)
                    {
                        LoadSupportList.RemoveAll();
                        RemoveAllWhileReloading = false;
                    }

                    var Input = Handler.Shaft.Input.Strength;
                    var list = Input.HandledList;
                    var type = Input.CurrentType;
                    var buttons = LoadSupportList.Buttons;

                    var complexLoads = Input.GetAllComplexLoad();
                    var fullist = list.FullList;
                    var expanded1 = list.ExpandedList(fullist);
                    // Before the rows are rebuilt, each compound load's expanded state is copied
                    // from its current row. SetExpanded can then restore it below. The RowCount
                    // guard skips compound loads whose stored row is past the end of the current
                    // list.
                    if (LoadSupportList.RowCount != 0)
                        foreach (var complexLoad in complexLoads)
                        {
                            if (LoadSupportList.RowCount > complexLoad.IndexInListControl)
                            {
                                var expanded = LoadSupportList.IsExpanded(complexLoad.IndexInListControl);
                                complexLoad.IsExpandedInList = expanded;
                            }
                        }

                    SetHeaderOfList(LoadSupportList, type);
                    // With no elements the list is cleared and the method returns at this point,
                    // before ReloadList is reset.
                    if (fullist.Count == 0)
                    {
                        LoadSupportList.RemoveAll();
                        return;
                    }

                    // The current element id is looked up in the expanded list, which includes
                    // child loads. Its IndexInListControl becomes the row to select.
                    int selectIndex = handler.Shaft.Input.Strength.CurrentId;
                    if (expanded1.Exists(it => it.Id == selectIndex))
                        selectId = expanded1.Find(it => it.Id == selectIndex).IndexInListControl;

                    // The row count comes from the expanded list, while the loop below walks only
                    // the top-level list and steps i over the children. Example: a point load,
                    // then a compound load with two loads, gives rows 0, 1, 2 and 3, so RowCount
                    // is 4.
                    LoadSupportList.RowCount = expanded1.Count;
                    LoadSupportList.ResetListData();
                    int i = 0;

                    foreach (var element in fullist)
                    {
                        // Every top-level row gets parent -1. Child rows get their compound load's
                        // row as parent further down.
                        LoadSupportList.SetParentRow(i, -1);
                        element.IconForList();
                        if (type == StrengthInputType.Loads)
                        {
                            if (element is ComplexLoadInput complexLoad)
                            {
                                var the_loads = complexLoad.GetAllLoads();
                                SetLoads(LoadSupportList, element, i);
                                var thisRow = i;
                                LoadSupportList.SetExpanded(thisRow, complexLoad.IsExpandedInList);
                                foreach (var ell in the_loads)
                                {
                                    i++;
                                    LoadSupportList.SetParentRow(i, thisRow);
                                    SetLoads(LoadSupportList, ell, i);
                                    // A child load that is provided from outside gets a lock icon
                                    // in its index column.
                                    if (ell.IsExternalyProvided)
                                        LoadSupportList.SetIcon(i, LoadDisplayedIndexColumnIndex, ShaftCommandIcons.Locked);
                                }
                            }
                            else
                            {
                                // The cast gives null for any element that is not a LoadInput, and
                                // SetLoads then returns without filling the row.
                                SetLoads(LoadSupportList, element as LoadInput, i);
                            }
                        }
                        if (type == StrengthInputType.Supports)
                        {
                            SetSupport(LoadSupportList, element, i);
                        }
                        i++;
                    }
                    // If no row matched the current id, the first row is selected. A selection
                    // equal to RowCount is moved back to the last row.
                    LoadSupportList.SelectedRow = selectId;
                    if (LoadSupportList.SelectedRow == -1 && LoadSupportList.RowCount != 0)
                        LoadSupportList.SelectedRow = 0;
                    if (LoadSupportList.SelectedRow == LoadSupportList.RowCount)
                        LoadSupportList.SelectedRow = LoadSupportList.RowCount - 1;
                }
            }
            ReloadList = false;
        }

        /// <summary>
        /// Refreshes a single row in place, without rebuilding the list. The row layout is chosen
        /// from the item's type.
        /// </summary>
        public void UpdateListRowData(StrengthInputElement item)
        {
            // item.IndexInListControl is used as the row index here, since it counts the child
            // rows of compound loads above the element.
            LoadSupportList.ResetRowData(item.IndexInListControl);
            if (item is LoadInput)
                SetLoads(LoadSupportList, item, item.IndexInListControl);
            if (item is SupportInput)
                SetSupport(LoadSupportList, item, item.IndexInListControl);
        }

        /// <summary>
        /// Sets the selected row inside SuppressEvents.
        /// </summary>
        public void SetSelectedIndex(int index)
        {
            using (LoadSupportList.SuppressEvents())
                LoadSupportList.SelectedRow = index;
        }

        /// <summary>
        /// Fills one row in the loads layout. Null elements are skipped.
        /// </summary>
        private void SetLoads(SimpleListControl list, StrengthInputElement element, int listIndex)
        {
            if (element == null)
                return;
            var icon = element.IconForList();
            list.SetContent(listIndex, LoadDisplayedIndexColumnIndex, element.DisplayedIndex);
            list.SetIcon(listIndex, LoadIconColumnIndex, icon);
            list.SetToolTip(listIndex, LoadIconColumnIndex, element.TypeName());
            // The coordinate tooltip shows the location with the full unit name. For a gearing
            // load it is replaced by the short location text below.
            list.SetToolTip(listIndex, LoadCoordinateColumnIndex, element.LocationTextFullUnitName());
            // A gearing load shows its source icon in the coordinate column and its entity name in
            // the value column.
            if (element is ComplexLoadInput_Gearing gearingLoad)
            {
                list.SetIcon(listIndex, LoadCoordinateColumnIndex, gearingLoad.SourceIcon);
                list.SetContent(listIndex, LoadValueColumnIndex, gearingLoad.EntityName);
                list.SetToolTip(listIndex, LoadCoordinateColumnIndex, element.LocationText());
            }
            // Plain loads show their value text, with the full unit name in the tooltip, and their
            // location text in the coordinate column.
            if (element is LoadInput)
            {
                var load = element as LoadInput;
                list.SetContent(listIndex, LoadValueColumnIndex, load.LoadText());
                list.SetToolTip(listIndex, LoadValueColumnIndex, load.LoadTextFullUnitName());
                list.SetContent(listIndex, LoadCoordinateColumnIndex, element.LocationText());
            }
            list.SetIcon(listIndex, LoadVisibilityColumnIndex, element.VisibilityIcon);
        }

        /// <summary>
        /// Fills one row in the supports layout: index, type icon, location and visibility icon.
        /// </summary>
        private void SetSupport(SimpleListControl list, StrengthInputElement element, int listIndex)
        {
            LoadSupportList.SetContent(listIndex, SupportDisplayedIndexColumnIndex, element.DisplayedIndex);
            LoadSupportList.SetIcon(listIndex, SupportIconColumnIndex, element.IconForList());
            LoadSupportList.SetContent(listIndex, SupportCoordinateColumnIndex, element.LocationText());
            LoadSupportList.SetToolTip(listIndex, SupportCoordinateColumnIndex, element.LocationTextFullUnitName());
            LoadSupportList.SetIcon(listIndex, SupportVisibilityColumnIndex, element.VisibilityIcon);
        }

        /// <summary>
        /// Disables the data-entry fields and both load selectors while the list has as many rows
        /// as defRowCount, which is 0.
        /// </summary>
        internal void IsEnabledInputNumerics()
        {
            bool isEnabled = true;
            if (LoadSupportList.RowCount == defRowCount)
                isEnabled = false;
            DataInput.IsEnable(isEnabled);
            ShaftUtils.IsControlsEnabled(isEnabled, LoadTypeSelect, LoadInputSelect);
        }

        /// <summary>
        /// Writes the load type selector's result back into the selected load. It does nothing when
        /// the selection is not a LoadInput.
        /// </summary>
        internal void UpdateLoadTypeSelect(ShaftDialogHandler handler)
        {
            var modify = handler.IsSaved;
            var Input = handler.Shaft.Input.Strength;
            if (Input.SelectedElement is LoadInput load)
                load.Type = LoadTypeSelect.UpdateData(load.Type, modify);
        }

        /// <summary>
        /// Creates the left-column controls and places them in the LoadInput grid. Row 0 holds the
        /// element list, row 1 the load setting frame, row 3 SupportReactionsCalculated, row 4 the
        /// result settings and row 5 the messages. Row 2 stays free until DataInputChange places
        /// the data panel there.
        /// </summary>
        private GridControl AddControls()
        {
            // Initial data panel. It stays off screen until DataInputChange puts a panel into row
            // 2.
            DataInput = new SupportDataDialog(this.DialogEvents, false);
            InputTypeSelect = new StrengthInputSelect();

            LoadLabel = new StaticTextControl("LoadLabel", Resources.IDS_Shaft_Strength_LoadType);
            LoadTypeSelect = new LoadTypeSelect();
            LoadInputSelect = new LoadInputTypeSelect();

            RefreshResults = new ButtonControl()
            {
                Text = Resources.IDS_Shaft_Strength_RefreshStrengthCalc
            };

            LoadSupportList = new SimpleListControl()
            {
                RowCount = defRowCount,
            };
            LoadSupportList.MaxWidth = 340;
            LoadSupportList.MinWidth = 340;
            LoadSupportList.MinHeight = 150;

            LoadSupportList.IsHierarchyOn = true;
            LoadSupportList.SelectionMode = ListControlSelectionMode.One;

            AddButtons(LoadSupportList);

            FrameControl FrameForLoadSupport = new FrameControl
            {
                HeaderText = Resources.IDS_Shaft_Strength_ElementListHeader
            };
            // The element list and the loads/supports selector share one frame.
            FrameForLoadSupport.AddControlsToParrent(LoadSupportList, InputTypeSelect);

            var loadTypeGroup = new GroupControl();
            loadTypeGroup.AddControlsToParrent(LoadTypeSelect, LoadInputSelect);
            FrameForLoadSetting = new FrameControl
            {
                HeaderText = Resources.IDS_Shaft_Strength_LoadType
            };
            FrameForLoadSetting.Add(loadTypeGroup);
            // Область настроек вывода 
            StaticTextControl EpureResultTypeLabel = new StaticTextControl
            {
                Text = Resources.IDS_Shaft_Strength_ResultSelect
            };
            EpureTypeResultSelect = new EpureTypeResultSelect();
            EpureTypeResultSelect.AutoAddLabelColon = true;

            // Both result selectors are subscribed so that a change of epure or plane is reported
            // through DialogEvents.
            DialogEvents.SubscribeToChanges(EpureTypeResultSelect);

            StrengthResultPlaneSelect = new StrengthResultPlaneSelect();
            StrengthResultPlaneSelect.AutoAddLabelColon = true;
            StrengthResultPlaneSelect.MaxWidth = 100;
            DialogEvents.SubscribeToChanges(StrengthResultPlaneSelect);

            // Single-column list that UpdateMessages fills and hides.
            MessagesControl = new SimpleListControl() { ColumnCount = 1, RowCount = defRowCount };
            MessagesControl.MinWidth = 300;
            MessagesControl.MinHeight = 150;
            MessagesControl.SetHeader(MessageColumnIndex, Resources.IDS_Info);
            MessagesControl.SetWidthCoefficients(new[] { 1.0 });
            DialogEvents.SubscribeToChanges(MessagesControl);

            // This local grid is separate from the FrameForStrengthResult property, which holds
            // the result graph. It lays out the label, the epure selector and the plane selector
            // in one row.
            GridControl FrameForStrengthResult = new GridControl("FrameForStrengthResult", 1, 3);
            FrameForStrengthResult.SetControlsToGridRow(0, EpureResultTypeLabel, EpureTypeResultSelect, StrengthResultPlaneSelect);
            FrameForStrengthResult.SetAutoHeight(0);
            FrameForStrengthResult.SetAutoWidth(0);
            FrameForStrengthResult.SetAutoWidth(2);

            LoadInput.SetControlsToGridRow(0, FrameForLoadSupport);
            LoadInput.SetControlsToGridRow(1, FrameForLoadSetting);
            LoadInput.SetControlsToGridRow(3, SupportReactionsCalculated);
            LoadInput.SetControlsToGridRow(4, FrameForStrengthResult);
            LoadInput.SetControlsToGridRow(5, MessagesControl);
            LoadInput.SetAutoHeight(0);
            LoadInput.SetAutoHeight(1);
            LoadInput.SetAutoHeight(2);
            LoadInput.SetAutoHeight(3);
            LoadInput.SetAutoHeight(4);
            LoadInput.SetAutoHeight(5);
            // Subscribes the remaining interactive controls, so edits in them reach DialogEvents.
            DialogEvents.SubscribeControlsToChanges(InputTypeSelect, LoadSupportList, LoadTypeSelect, LoadInputSelect, RefreshResults);
            return LoadInput;
        }

        /// <summary>
        /// Chooses the data-entry dialog for the current input type and selected element, fills it
        /// from the handler and places it in row 2 of the LoadInput grid.
        /// </summary>
        internal void DataInputChange(ShaftDialogHandler handler)
        {
            if (!ChangeLoadInput)
                return;
            var inp = handler.Shaft.Input.Strength;
            var element = inp.SelectedElement;

            if (inp.HandledList.FullList.Count != 0)
            {
                if (inp.CurrentType == StrengthInputType.Supports)
                {
                    DataInput = new SupportDataDialog(this.DialogEvents, false);
                }
                else if (inp.CurrentType == StrengthInputType.Loads)
                {
                    // A compound load gets the compound load dialog. A plain load gets the pointed
                    // or continuous dialog according to its InputType. If nothing matches, the
                    // dialog already in DataInput is kept and refreshed.
                    if (element is ComplexLoadInput)
                        DataInput = new ComplexLoadDialog(this.DialogEvents, false);
                    if (element is LoadInput load)
                    {
                        if (load.InputType == LoadInputType.Pointed)
                            DataInput = new PointLoadDialog(this.DialogEvents, false);
                        if (load.InputType == LoadInputType.Continious)
                            DataInput = new ContiniousLoadDialog(this.DialogEvents, false);
                    }
                }
                DataInput.UpdateData(handler);
            }
            else if (inp.HandledList.FullList.Count == 0)
            {
                if (inp.CurrentType == StrengthInputType.Supports)
                    DataInput = new SupportDataDialog(this.DialogEvents, false);
                else
                    DataInput = new PointLoadDialog(this.DialogEvents, false);
                IsEnabledInputNumerics();
            }
            // Placing the new dialog's Parent in row 2 replaces the panel shown there before.
            LoadInput.SetControlsToGridRow(2, DataInput.Parent);
        }



        /// <summary>
        /// The plane selector appears only for epures listed in the first group. It is hidden for
        /// Torque and any other value. The load input selector appears only for radial forces.
        /// </summary>
        private void SetVisible()
        {
            using (StrengthResultPlaneSelect.SuppressEvents())
            {
                switch (EpureTypeResultSelect.SelectedEnum)
                {
                    case EpureTypeResult.ShearForce:
                    case EpureTypeResult.BendingMoment:
                    case EpureTypeResult.DeflectionAngle:
                    case EpureTypeResult.Deflection:
                    case EpureTypeResult.BendingStress:
                    case EpureTypeResult.ShearStress:
                        StrengthResultPlaneSelect.IsVisible = true;
                        break;
                    case EpureTypeResult.Torque:
                    default:
                        StrengthResultPlaneSelect.IsVisible = false;
                        break;
                }
            }
            using (LoadInputSelect.SuppressEvents())
            {
                LoadInputSelect.IsVisible = LoadTypeSelect.SelectedEnum == LoadTypes.RadialForce;
            }
        }


        /// <summary>
        /// Shows the load setting frame for anything that is not a support. For point and
        /// continuous loads, it pushes the load's type and input kind into the selectors with the
        /// flag set to false.
        /// </summary>
        internal void UpdateLoadTypeSelectionFrame(StrengthInputElement element)
        {
            FrameForLoadSetting.IsVisible = (!(element is SupportInput));
            if (element is PointLoadInput pointLoad)
            {
                LoadTypeSelect.UpdateData(pointLoad.Type, false);
                LoadInputSelect.UpdateData(LoadInputType.Pointed, false);
                LoadInputSelect.IsVisible = pointLoad.Type == LoadTypes.RadialForce;
            }
            else if (element is ContinuiousLoadInput continiousLoad)
            {
                LoadTypeSelect.UpdateData(continiousLoad.Type, false);
                LoadInputSelect.UpdateData(LoadInputType.Continious, false);
                LoadInputSelect.IsVisible = continiousLoad.Type == LoadTypes.RadialForce;
            }
        }

        /// <summary>
        /// Regenerates the messages from the input and hides the list when there are none, leaving
        /// the old rows in place. Otherwise it rebuilds one row per message, with the text also
        /// used as the tooltip.
        /// </summary>
        internal void UpdateMessages(ShaftStrengthInput input)
        {
            Messages = ShaftStrengthCalculator.GenerateMessages(input);
            bool hide = Messages.Count == 0;
            MessagesControl.IsVisible = !hide;
            if (hide)
                return;
            MessagesControl.RemoveAll();
            int i = 0;
            foreach (var message in Messages)
            {
                MessagesControl.AddRow();
                MessagesControl.SetContent(i, MessageColumnIndex, message.Text);
                MessagesControl.SetToolTip(i, MessageColumnIndex, message.Text);
                message.Index = i;
                i++;
            }
        }


    }
}
