/*
 * Builds a four-tab dialog for a loads diagram and keeps it in step with a LoadsDiagramInput and a
 * calculated LoadDiagram taken from the dialog handler. The input tab holds start and merge lists
 * of external operations, the scheme tab holds a grid with one column per load line, and the
 * output tab lists end objects. UpdateData either pushes the stored input into these controls or,
 * once the handler is saved, reads the controls back into the input. Selecting a row or a scheme
 * cell clears selection elsewhere and shows an editable load in the OutputLoads grid. Values are
 * read and written through _input after setting its _basePartID and _complexForceID key
 * parameters.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using TFlex.Dialogs;
using TFlex.Gears.Plugin.Properties;
using TFlex.Gears.Plugin.Shaft;
using TFlex.Model;
using TFlex.Model.Model3D;

#endregion

namespace TFlex.Gears.Plugin.LoadsDiagram
{
    /// <summary>
    /// Owns the controls of the four tabs and the state shared by its handlers: the stored input,
    /// the calculated diagram and the load editors currently shown in OutputLoads.
    /// </summary>
    class MainDialog
    {
        /// <summary>
        /// The single load editor placed in OutputLoads by SetOutputLoad; SetInputLoadParameters
        /// and SetMergeLoadParameters read the edited load back from it, so it is replaced on each
        /// start, merge or output selection.
        /// </summary>
        private Shaft.MechanismResultDialog _currentLoadInputControl;
        /// <summary>
        /// Taken from the handler in UpdateData; null until then, which the start and merge row
        /// handlers check before touching it.
        /// </summary>
        private LoadsDiagramInput _input;
        /// <summary>
        /// Calculated diagram taken from the handler in UpdateData; supplies the scheme grid size,
        /// the load lines and the end loads shown for output rows.
        /// </summary>
        private LoadDiagram _calculatedDiagram;

        #region Tabs

        /// <summary>
        /// Each tab is a group that the constructor fills; the rest of the dialog places these
        /// groups.
        /// </summary>
        internal GroupControl InputTab { get; } = new GroupControl();
        internal GroupControl LoadsTab { get; } = new GroupControl();
        internal GroupControl SchemeTab { get; } = new GroupControl();
        internal GroupControl OutputTab { get; } = new GroupControl();

        #endregion

        #region Input Tab

        /// <summary>
        /// Start objects; the built-in tools are hidden and replaced by the three buttons below,
        /// each of which is subscribed to the dialog events.
        /// </summary>
        internal ObjectSelectControl InputObjects { get; }
        internal ObjectSelectControlButton InputObjectsAdd { get; }
        internal ObjectSelectControlButton InputObjectsRemove { get; }
        internal ObjectSelectControlButton InputObjectsClear { get; }

        /// <summary>
        /// Merge objects; shown by UpdateData only when the calculated diagram has merge items.
        /// </summary>
        internal ObjectSelectControl MergeObjects { get; }
        internal ObjectSelectControlButton MergeObjectsAdd { get; }
        internal ObjectSelectControlButton MergeObjectsRemove { get; }
        internal ObjectSelectControlButton MergeObjectsClear { get; }
        /// <summary>
        /// Centred in a compact horizontal grid on the input tab.
        /// </summary>
        internal ButtonControl DiagramWindowButton { get; }

        #endregion

        #region Load Tab

        /// <summary>
        /// Hosts load editors: one cell for a start, merge or output selection, or one row per
        /// connected load for a scheme cell.
        /// </summary>
        internal GridControl OutputLoads { get; }
        internal StaticTextControl LoadsText { get; }

        #endregion

        #region Scheme Tab

        /// <summary>
        /// Grid of load lines; columns are load lines and rows list the parts along each line.
        /// </summary>
        internal SimpleListControl IntermediateStruct { get; }
        internal StaticTextControl SchemeText { get; }

        #endregion

        #region Ouput Tab

        /// <summary>
        /// End objects; the selected row indexes the calculated diagram's EndLoads.
        /// </summary>
        internal ObjectSelectControl OutputObjects { get; }
        internal StaticTextControl OutputText { get; }

        #endregion

        /// <summary>
        /// Builds every control and wires the handlers. Controls passed to SubscribeToChanges
        /// report changes through dialogEvents; the selection handlers are attached directly.
        /// </summary>
        public MainDialog(DialogEvents dialogEvents)
        {

            #region Input Tab

            // The buttons are created and subscribed first so they can be added to InputObjects
            // once it exists.
            InputObjectsAdd = new ObjectSelectControlButton { Icon = LoadsDiagramIcons.AddInputObject };
            dialogEvents.SubscribeToChanges(InputObjectsAdd);
            InputObjectsRemove = new ObjectSelectControlButton { Icon = LoadsDiagramIcons.RemoveInputObject };
            dialogEvents.SubscribeToChanges(InputObjectsRemove);
            InputObjectsClear = new ObjectSelectControlButton { Icon = LoadsDiagramIcons.ClearInputObjects };
            dialogEvents.SubscribeToChanges(InputObjectsClear);


            // IsRequired is set only for the start list; merge and output lists may stay empty.
            InputObjects = new ObjectSelectControl
            {
                Label = Resources.IDS_LoadsDiagram_InputObjects_Name,
                LabelPosition = LabelPosition.Left,
                IsRequired = true,
                Mode = ObjectSelectControlMode.Multiple,
                AllowUserAdd = ToolVisibility.Hidden,
                AllowUserClear = ToolVisibility.Hidden,
                AllowUserCreate = ToolVisibility.Hidden,
                AllowUserRemove = ToolVisibility.Hidden
            };
            // The custom buttons stand in for the hidden built-in add, remove and clear tools.
            InputObjects.Buttons.Add(InputObjectsAdd);
            InputObjects.Buttons.Add(InputObjectsRemove);
            InputObjects.Buttons.Add(InputObjectsClear);


            // Both a state change and activation route to the same handler, so the load editor
            // follows the selected row either way.
            InputObjects.StateUpdated += OnSelectInputRow;
            InputObjects.Activated += OnSelectInputRow;
            InputTab.Add(InputObjects);
            dialogEvents.SubscribeToChanges(InputObjects);

            // Same button set and wiring as for the start list, but routed to OnSelectMergeRow.
            MergeObjectsAdd = new ObjectSelectControlButton { Icon = LoadsDiagramIcons.AddInputObject };
            dialogEvents.SubscribeToChanges(MergeObjectsAdd);
            MergeObjectsRemove = new ObjectSelectControlButton { Icon = LoadsDiagramIcons.RemoveInputObject };
            dialogEvents.SubscribeToChanges(MergeObjectsRemove);
            MergeObjectsClear = new ObjectSelectControlButton { Icon = LoadsDiagramIcons.ClearInputObjects };
            dialogEvents.SubscribeToChanges(MergeObjectsClear);

            // Unlike InputObjects, this list is not marked required.
            MergeObjects = new ObjectSelectControl
            {
                Label = Resources.IDS_LoadsDiagram_MergeObjects_Name,
                LabelPosition = LabelPosition.Left,
                Mode = ObjectSelectControlMode.Multiple,
                AllowUserAdd = ToolVisibility.Hidden,
                AllowUserClear = ToolVisibility.Hidden,
                AllowUserCreate = ToolVisibility.Hidden,
                AllowUserRemove = ToolVisibility.Hidden
            };
            MergeObjects.Buttons.Add(MergeObjectsAdd);
            MergeObjects.Buttons.Add(MergeObjectsRemove);
            MergeObjects.Buttons.Add(MergeObjectsClear);
            MergeObjects.StateUpdated += OnSelectMergeRow;
            MergeObjects.Activated += OnSelectMergeRow;
            InputTab.Add(MergeObjects);
            dialogEvents.SubscribeToChanges(MergeObjects);


            // The button is wrapped in a compact grid so it can be centred on the tab.
            DiagramWindowButton = new ButtonControl { Text = Resources.IDS_LoadsDiagram_WindowButton };
            InputTab.Add(TFlexUtils.GetCompactHorizontalGridControl(new BaseControl[] { DiagramWindowButton })).HorizontalAlignment =
              HorizontalAlignment.Center;
            dialogEvents.SubscribeToChanges(DiagramWindowButton);
            #endregion

            #region Load Tab
            // A 1×1 placeholder; SetOutputLoad and SetInetrmediateLoads resize it before placing
            // editors.
            OutputLoads = new GridControl { RowCount = 1, ColumnCount = 1 };
            LoadsTab.Add(OutputLoads);

            LoadsText = new StaticTextControl { Text = Resources.IDS_LoadsDiagram_LoadsTab_Text };
            LoadsTab.Add(LoadsText);
            #endregion

            #region SchemeTab
            // Starts empty; UpdateData sets its rows and columns from the calculated diagram.
            // Single-cell selection means one part of one load line is picked at a time.
            IntermediateStruct = new SimpleListControl
            {
                RowCount = 0,
                ColumnCount = 0,
                SelectionMode = ListControlSelectionMode.SingleCell,
                EditMode = ListControlEditMode.Enabled | ListControlEditMode.StartOnUserContent
            };
            // A cell edit beginning, not a plain selection, is what opens the loads of that scheme
            // cell.
            IntermediateStruct.CellEditBegin += OnEditCell;
            SchemeTab.Add(IntermediateStruct);

            SchemeText = new StaticTextControl { Text = Resources.IDS_LoadsDiagram_SchemeTab_Text };
            SchemeTab.Add(SchemeText);
            #endregion

            #region Output Tab       
            // No custom buttons here; the list is only filled from the stored input and used to
            // pick an end load to show.
            OutputObjects = new ObjectSelectControl
            {
                Label = Resources.IDS_LoadsDiagram_OutputObjects_Name,
                LabelPosition = LabelPosition.Left,
                Mode = ObjectSelectControlMode.Multiple,
                AllowUserAdd = ToolVisibility.Hidden,
                AllowUserClear = ToolVisibility.Hidden,
                AllowUserCreate = ToolVisibility.Hidden,
                AllowUserRemove = ToolVisibility.Hidden
            };
            // Same pairing of StateUpdated and Activated as the other lists.
            OutputObjects.StateUpdated += OnSelectOutputRow;
            OutputObjects.Activated += OnSelectOutputRow;
            OutputTab.Add(OutputObjects);

            OutputText = new StaticTextControl { Text = Resources.IDS_LoadsDiagram_OutputTab_Text };
            OutputTab.Add(OutputText);
            #endregion
        }

        /// <summary>
        /// Syncs in one of two directions. When the handler is saved, the selections are read back
        /// into _input and the method returns early. Otherwise the stored input is pushed into the
        /// controls and the scheme grid is rebuilt from the calculated diagram.
        /// </summary>
        public void UpdateData(LoadsDiagramDialogHandler dialogHandler)
        {
            _input = dialogHandler.Input;
            _calculatedDiagram = dialogHandler._calculatedDiagram;
            // Saved path: the start and merge lists are reconciled entry by entry so existing load
            // parameters survive, while the end list is simply rebuilt from the control.
            if (dialogHandler.IsSaved)
            {
                GetStratOrMergeExternalIDBySelectControl(_input.LoadParametersStart, InputObjects);
                GetStratOrMergeExternalIDBySelectControl(_input.LoadParametersMerge, MergeObjects);
                GetExternalIDBySelectControl(_input.LoadParametersEnd, OutputObjects);
                SetInputLoadParameters(); ;
                // The intermediate input is rebuilt only when it differs from the calculated
                // structure. MachineryToInputDataObject appends, so the list is cleared first.
                if (!LoadDiagram.CompareListStruct(_input.LoadParametersIntermediate, _calculatedDiagram.IntermediateExternalStructList))
                {
                    _input.ParametersIntermediateClear();
                    MachineryToInputDataObject(_calculatedDiagram.IntermediateExternalStructList, _input.LoadParametersIntermediate);
                }
                return;
            }
            // Events are suppressed so that filling these controls does not fire the selection and
            // edit handlers, which would unselect other lists and rebuild OutputLoads.
            using (InputObjects.SuppressEvents())
            using (OutputObjects.SuppressEvents())
            using (IntermediateStruct.SuppressEvents())
            {

                #region SetControls
                SetStratOrMergeSelectControlByExternalID(InputObjects, _input.LoadParametersStart, dialogHandler.Document);
                SetStratOrMergeSelectControlByExternalID(MergeObjects, _input.LoadParametersMerge, dialogHandler.Document);
                SetSelectControlByExternalID(OutputObjects, _input.LoadParametersEnd, dialogHandler.Document);

                // Rows come from ExternalRowCount and columns from AllBranchNumber, one column per
                // load line. Every cell is first set to a blank so that lines shorter than the
                // grid still show empty cells.
                IntermediateStruct.RowCount = _calculatedDiagram.ExternalRowCount;
                IntermediateStruct.ColumnCount = _calculatedDiagram.AllBranchNumber;
                for (var i = 0; i < IntermediateStruct.ColumnCount; i++)
                {
                    IntermediateStruct.SetWidthCoefficient(i, 1);
                }
                // Fills the whole grid with a single space before the named parts are written in.
                for (var i = 0; i < IntermediateStruct.RowCount; i++)
                {
                    for (var j = 0; j < IntermediateStruct.ColumnCount; j++)
                    {
                        IntermediateStruct.SetContent(i, j, " ");

                    }
                }
                // Headers are the load-line name plus a 1-based index, e.g. the third column gets
                // "_3" appended.
                for (var i = 0; i < IntermediateStruct.ColumnCount; i++)
                {
                    IntermediateStruct.SetColumnEditable(i, true);
                    IntermediateStruct.SetHeader(i, Resources.IDS_LoadsDiagram_LoadLine_Name + "_" + (i + 1));
                }
                // IntermediateExternalStructList is indexed [line][position], so element [i][j]
                // lands in grid row j and column i; for example [1][2] fills row 2 of column 1.
                for (var i = 0; i < _calculatedDiagram.IntermediateExternalStructList.Count; i++)
                {
                    {
                        for (var j = 0; j < _calculatedDiagram.IntermediateExternalStructList[i].Count; j++)
                        {
                            IntermediateStruct.SetContent(j, i, _calculatedDiagram.IntermediateExternalStructList[i][j].BasePartName);
                        }
                    }
                }
                #endregion

                #region UsabilitySettings
                // The grid is shown only when the diagram has rows; otherwise the explanatory
                // scheme text takes its place. The same swap is applied to the output list below.
                if (_calculatedDiagram.RowCount > 0)
                {
                    IntermediateStruct.IsVisible = true;
                    SchemeText.IsVisible = false;
                }
                else
                {
                    IntermediateStruct.IsVisible = false;
                    SchemeText.IsVisible = true;
                }
                if (_input.LoadParametersEnd.Count > 0)
                {
                    OutputObjects.IsVisible = true;
                    OutputText.IsVisible = false;
                }
                else
                {
                    OutputObjects.IsVisible = false;
                    OutputText.IsVisible = true;
                }
                // Merge objects are offered only when the diagram found random mergers or sorted
                // merge items.
                if (_calculatedDiagram.RandomMergerObj.Count > 0 || _calculatedDiagram.SortMergeMachineryItems.Count > 0)
                {
                    MergeObjects.IsVisible = true;
                }
                else
                {
                    MergeObjects.IsVisible = false;
                }
                #endregion
            }
        }

        /// <summary>
        /// Rebuilds listData from the control. Only rows holding an ExternalOperation produce an
        /// entry, and GeneralRow keeps the control row, so skipped rows leave gaps: rows 0, 1, 2
        /// with row 1 not an operation give GeneralRow 0 and 2. The list is cleared whether or not
        /// the control has rows.
        /// </summary>
        private void GetExternalIDBySelectControl(List<LoadsInputDataObject> listData, ObjectSelectControl control)
        {
            var countRows = control.Objects.Count();
            if (countRows > 0)
            {
                listData.Clear();
                for (var row = 0; row < countRows; row++)
                {
                    // The stored ID is the object ID of the operation behind the external
                    // operation.
                    if (control.Objects[row].ModelObject is ExternalOperation element)
                    {
                        listData.Add(new LoadsInputDataObject
                                     {
                                       BasePartID = element.ConstObject.Operation.ObjectId,
                                       GeneralRow = row
                                     });
                    }
                }
            }
            if (countRows == 0)
            {
                listData.Clear();
            }
        }

        /// <summary>
        /// Reconciles listData with the control row by row. It keeps an entry whose BasePartID
        /// still matches, replaces a mismatched one and creates entries for new rows. Entries
        /// beyond the control's row count are dropped, and every dropped entry has RemoveParameters
        /// called against _input.
        /// </summary>
        private void GetStratOrMergeExternalIDBySelectControl(List<LoadsInputDataObject> listData, ObjectSelectControl control)
        {
            var countRows = control.Objects.Count();
            var inputPrevValue = listData.Count();
            // The previous count is taken before the loop, so entries appended inside it are not
            // compared again as old rows.
            if (countRows > 0)
            {
                    for (var row = 0; row < countRows; row++)
                    {
                        if (control.Objects[row].ModelObject is ExternalOperation element)
                        {
                            // Rows below the old count have an existing entry to compare against;
                            // rows at or beyond it are new.
                            if (row < inputPrevValue)
                            {
                                // Same operation in the same row: only GeneralRow is refreshed,
                                // keeping the entry's load parameters.
                                if (listData[row].BasePartID == element.ConstObject.Operation.ObjectId)
                                {
                                    SetBase(listData[row], element, row);
                                }
                                else
                                {
                                    // A different operation in this row: the old entry's
                                    // parameters are removed from _input before it is dropped, and
                                    // a fresh entry gets new parameters through CreateParameters.
                                    listData[row].RemoveParameters(_input);
                                    listData.RemoveAt(row);
                                    var newLoad = new LoadsInputDataObject();
                                    SetBase(newLoad, element, row);
                                    newLoad.CreateParameters(_input);
                                    listData.Add(newLoad);
                                }
                            }
                            else
                            {
                                var newLoad = new LoadsInputDataObject();
                                SetBase(newLoad, element, row);
                                newLoad.CreateParameters(_input);
                                listData.Add(newLoad);
                            }
                        }
                    }
                    listData.OrderBy(it => it.GeneralRow);
                    // Trims the list back towards countRows entries by repeatedly removing at
                    // index countRows. The loop stops once the list is no longer longer than
                    // countRows; for example, 4 old entries and 2 rows remove two entries.
                    if (countRows < inputPrevValue)
                    {
                        // Removing always at index countRows shifts the next surplus entry into
                        // that slot, so the index does not advance.
                        for (var i = countRows; i < inputPrevValue && countRows < listData.Count; i++)
                        {
                            listData[countRows].RemoveParameters(_input);
                            listData.RemoveAt(countRows);
                        }
                    }

            }

            // Copies the operation's object ID and the control row into a load entry; shared by
            // the matching, replacing and new-row cases.
            void SetBase(LoadsInputDataObject currentLoad, ExternalOperation exOp, int row)
            {
                currentLoad.BasePartID = exOp.ConstObject.Operation.ObjectId;
                currentLoad.GeneralRow = row;
            }

            // An empty control releases the parameters of every stored entry and then empties the
            // list.
            if (countRows == 0)
            {
                foreach (var item in listData)
                    item.RemoveParameters(_input);
                listData.Clear();
            }
        }
        /// <summary>
        /// Repopulates the control from stored IDs. An ID that no longer resolves to an
        /// ExternalOperation in the document is skipped, so the control can end up with fewer rows
        /// than the list.
        /// </summary>
        private void SetSelectControlByExternalID(ObjectSelectControl control, List<LoadsInputDataObject> list, Document document)
        {
            if (list.Count() > 0)
            {
                control.Objects.Clear();
                    foreach (var item in list)
                    {
                        if (document.GetObjectById(item.BasePartID) is ExternalOperation element)
                        {
                            control.Objects.Add(element);
                        }
                    }

            }
            if (list.Count() == 0)
            {
                control.Objects.Clear();
            }
        }

        /// <summary>
        /// Same body as SetSelectControlByExternalID, used for the start and merge lists.
        /// </summary>
        private void SetStratOrMergeSelectControlByExternalID(ObjectSelectControl control, List<LoadsInputDataObject> list, Document document)
        {
            if (list.Count() > 0)
            {
                control.Objects.Clear();
                foreach (var item in list)
                {
                    if (document.GetObjectById(item.BasePartID) is ExternalOperation element)
                    {
                        control.Objects.Add(element);
                    }
                }
            }
            if (list.Count() == 0)
            {
                control.Objects.Clear();
            }
        }

        /// <summary>
        /// Swaps the loads grid with its placeholder text; true shows the grid.
        /// </summary>
        private void OutputLoadsVisible(bool visivle)
        {
            if (visivle == true)
            {
                LoadsText.IsVisible = false;
                OutputLoads.IsVisible = true;
            }
            else
            {
                LoadsText.IsVisible = true;
                OutputLoads.IsVisible = false;
            }
        }

        /// <summary>
        /// Runs when a scheme cell starts editing. It clears selection in the three object lists,
        /// then shows one editor per load connected to that line position. Cells past the end of a
        /// line hold only the blank filler and hide the grid instead; for example, a line of 3
        /// parts in a 5-row grid hides it for rows 3 and 4.
        /// </summary>
        private void OnEditCell(object sender, ListControlCellEditEventArgs arg)
        {
            UnselectOutputObjects();
            UnselectMergeObj();
            UnselectStartsObj();
            if (sender is SimpleListControl control)
            {
                int selRow = arg.Row;
                int selCol = arg.Column;
                // The column must name an existing line and the row an existing position on it,
                // matching the [line][position] indexing used to fill the grid.
                if (_calculatedDiagram.IntermediateExternalStructList.Count > selCol)
                {
                    if (_calculatedDiagram.IntermediateExternalStructList[selCol].Count > selRow)
                    {
                        // Collects the connection objects whose loads belong to this line
                        // position; each becomes one row of OutputLoads.
                        var foundObjects = LoadDiagram.FindLoadObjectList(_calculatedDiagram.MachineryConnectItems, _calculatedDiagram.IntermediateExternalStructList, selCol, selRow);

                        OutputLoadsVisible(true);
                        SetInetrmediateLoads(foundObjects, selCol, selRow);
                    }
                    else
                    {
                        OutputLoadsVisible(false);
                    }
                }
                else
                {
                    OutputLoadsVisible(false);
                }
            }
        }

        /// <summary>
        /// Ends any scheme cell edit and clears its row selection; -1 is the no-selection value the
        /// handlers test for.
        /// </summary>
        private void UnselectCell()
        {
            IntermediateStruct.EndCellEditing();
            IntermediateStruct.SelectedRow = -1;
        }

        /// <summary>
        /// Events are suppressed so that clearing this selection does not re-enter
        /// OnSelectInputRow, which would in turn unselect the other lists.
        /// </summary>
        private void UnselectStartsObj()
        {
            using (InputObjects.SuppressEvents())
            {
                InputObjects.EndUserEdit();
                InputObjects.SelectedRow = -1;
            }
        }

        /// <summary>
        /// Suppressed for the same reason, keeping OnSelectMergeRow from firing.
        /// </summary>
        private void UnselectMergeObj()
        {
            using (MergeObjects.SuppressEvents())
            {
                MergeObjects.EndUserEdit();
                MergeObjects.SelectedRow = -1;
            }
        }

        /// <summary>
        /// Suppressed for the same reason, keeping OnSelectOutputRow from firing.
        /// </summary>
        private void UnselectOutputObjects()
        {
            using (OutputObjects.SuppressEvents())
            {
                OutputObjects.EndUserEdit();
                OutputObjects.SelectedRow = -1;
            }
        }

        /// <summary>
        /// Shows an editable input load for the selected start row after clearing the other
        /// selections. A row with no stored entry yet first gets one created with fresh parameters.
        /// The key parameters are then pointed at that row's first load object and the editor is
        /// built from _input's current values.
        /// </summary>
        void OnSelectInputRow(object sender, EventArgs arg)
        {
            UnselectCell();
            UnselectOutputObjects();
            UnselectMergeObj();
            // Guards against UpdateData not having run yet and against an empty list.
            if (_input != null && InputObjects.Objects.Count > 0)
            {
                int selectRow = InputObjects.SelectedRow;
                int firstElement = 0;

                if (selectRow >= 0)
                {
                    // SetInputLoadValue with a null load only appends a new entry. When the row
                    // equals the current count, the new entry lands at that row.
                    if (_input.LoadParametersStart.Count <= selectRow)
                    {
                        SetInputLoadValue(null, selectRow);
                    }
                    // Must run before ParamToLoad so the values it reads belong to this row.
                    UpdateInputKeyParameters(selectRow, firstElement);
                    OutputLoadsVisible(true);
                    var load = ParamToLoad();
                    SetOutputLoad(load, true);
                }
                else
                {
                    OutputLoadsVisible(false);
                }
            }
        }

        /// <summary>
        /// Merge-row counterpart of OnSelectInputRow. The editor is shown through the merge path of
        /// SetOutputLoad, so its edits go to SetMergeLoadParameters. An empty merge list or a null
        /// _input hides the grid, while a negative selection leaves it as it is.
        /// </summary>
        private void OnSelectMergeRow(object sender, EventArgs arg)
        {
            UnselectCell();
            UnselectOutputObjects();
            UnselectStartsObj();
            if (_input != null && MergeObjects.Objects.Count > 0)
            {
                int selectRow = MergeObjects.SelectedRow;
                int firstElement = 0;

                if (selectRow >= 0)
                {
                    // Creates the missing merge entry before its key parameters are set.
                    if (_input.LoadParametersMerge.Count <= selectRow)
                    {
                        SetMergeLoadValue(null, selectRow, firstElement);
                    }
                    UpdateMergeKeyParameters(selectRow, firstElement);
                    OutputLoadsVisible(true);
                    var load = ParamToLoad();
                    SetOutputLoad(load, false, true);
                }
            }
            else
            {
                OutputLoadsVisible(false);
            }
        }

        /// <summary>
        /// Builds a gearing load from the five _input parameters of the currently keyed part and
        /// load object; callers set the key parameters first.
        /// </summary>
        private ComplexLoadInput_Gearing ParamToLoad()
        {
            var load = new ComplexLoadInput_Gearing();
            load.AxialLoad.NominalLoadValue.Set(_input.GetParamByLoadTypes(LoadTypes.AxialForce));
            load.Torque.NominalLoadValue.Set(_input.GetParamByLoadTypes(LoadTypes.Torque));
            load.Rotation.NominalLoadValue.Set(_input.GetParamByLoadTypes(LoadTypes.Rotation));
            load.RadialLoad.NominalLoadValue.Set(_input.GetParamByLoadTypes(LoadTypes.RadialForce));
            load.BendingMoment.NominalLoadValue.Set(_input.GetParamByLoadTypes(LoadTypes.Moment));

            return load;
        }

        /// <summary>
        /// Shows the calculated end load for the selected output row. That load is marked as an
        /// input load for display, but no change handler is attached, so edits are not written
        /// back.
        /// </summary>
        private void OnSelectOutputRow(object sender, EventArgs args)
        {
            UnselectCell();
            UnselectStartsObj();
            UnselectMergeObj();
            if (_calculatedDiagram != null)
            {
                var selectRow = OutputObjects.SelectedRow;
                if (_calculatedDiagram.EndLoads.Count > 0 && selectRow >= 0)
                {
                    OutputLoadsVisible(true);
                    SetOutputLoad(_calculatedDiagram.EndLoads[selectRow], true);
                }
                else
                {
                    OutputLoadsVisible(false);
                }
            }
        }

        /// <summary>
        /// One result editor per connected load of the selected scheme cell, indexed by its row in
        /// OutputLoads.
        /// </summary>
        List<MechanismInterResultDialog> _currentIntermediateControl;
        /// <summary>
        /// Fills OutputLoads with one editor per connected load. The row number is stored as the
        /// Tag of the editor's parent and of its numeric input's parent, so a change can be traced
        /// back to its load. Each editor is loaded with stored values for this cell and load index.
        /// </summary>
        private void SetInetrmediateLoads(List<MachineryConnectObject> foundObjects, int selCol, int selRow)
        {

            _currentIntermediateControl = new List<MechanismInterResultDialog>();
            // One row per connected load; with no connected loads the grid gets zero rows.
            OutputLoads.SetDimensions(foundObjects.Count, 1);
            int countRows = 0;
            int inputRow = 0;
            foreach (var item in foundObjects)
            {
                // Each editor works on a new load built from the contacting part's owner load,
                // which is then overwritten with the stored intermediate values for this cell.
                var currentLoad = new ComplexLoadInput_Gearing(item.ContactingPart.OwnerLoad);
                currentLoad.IsUsedAsMechanismInputLoad = false;
                ConvertInermediateLoadToComplexLoad(currentLoad, selCol, selRow, countRows);
                var control = new MechanismInterResultDialog(currentLoad, countRows);
                // These tags are what GetLoadNumberByParentTag reads back when a change arrives.
                control.Parent.Tag = countRows;
                control.ActiveLoadNumeric.Parent.Tag = countRows;
                // The local handler captures selCol and selRow, so every editor built here writes
                // to this scheme cell.
                control.DialogEvents.InputChanged += _OnIntermediateLoad;
                control.SetNumericEnabled(true);
                control.SetLoadDirectionEnabled(currentLoad.LoadDirection);
                control.UpdateData(currentLoad, false);
                OutputLoads.SetControl(inputRow, 0, control.Parent);
                _currentIntermediateControl.Add(control);
                inputRow++;
                countRows++;
            }

            // Works out which load changed from the sender's type. Toggles and numeric inputs are
            // resolved through their parent or grandparent tag, and lists through their parent
            // tag. The change is then written to the stored intermediate load for that index.
            void _OnIntermediateLoad(object sender, EventArgs arg)
            {
                if (sender is ToggleControl toggle)
                {
                    var numberInList = GetLoadNumberByParentTag(toggle);
                    if (numberInList.HasValue)
                        SetInetrmediateLoadParameters(selCol, selRow, numberInList.Value);
                }
                // The tag is cast straight to int, relying on the integer tags set above.
                if (sender is SimpleListControl list && list.Parent.Tag != null)
                {
                    SetInetrmediateLoadParameters(selCol, selRow, (int)list.Parent.Tag);
                }
                if (sender is NumericInputControl numeric)
                {
                    var numberInList = GetLoadNumberByParentTag(numeric);
                    if (numberInList.HasValue)
                        SetInetrmediateLoadParameters(selCol, selRow, numberInList.Value);
                }
            }
        }

        /// <summary>
        /// Looks one level up, then two levels up, for an integer tag; null when neither parent
        /// carries one. A non-integer tag would make the cast throw.
        /// </summary>
        private static int? GetLoadNumberByParentTag(BaseControl control)
        {
            if (control.Parent?.Tag != null)
                return (int)control.Parent.Tag;
            if (control.Parent?.Parent?.Tag != null)
                return (int)control.Parent.Parent.Tag;
            return null;
        }

        /// <summary>
        /// Writes an edited intermediate load back into the stored input. The key parameters are
        /// set, the load is read from the matching editor, and only the selected load type is
        /// converted.
        /// </summary>
        private void SetInetrmediateLoadParameters(int selCol, int selRow, int numberInList)
        {
            if (selCol >= 0 && selRow >= 0 && numberInList >= 0)
            {
                UpdateInetrmediateKeyParameters(selCol, selRow, numberInList);
                // numberInList indexes the editors list, so it must be below the number of editors
                // built by SetInetrmediateLoads.
                ComplexLoadInput_Gearing load = _currentIntermediateControl[numberInList].GetLinkedLoad();
                // Nothing is written until the editor reports a selected load type.
                if (_currentIntermediateControl[numberInList]?.SelectedLoad != null)
                {
                    var loadType = _currentIntermediateControl[numberInList].SelectedLoad.Type;
                    SetInetrmediateLoadValue(load, selCol, selRow, numberInList, loadType);
                }
            }
            else
            {
                OutputLoadsVisible(false);
            }
        }

        /// <summary>
        /// Marks the chosen component of the load as a user value in the diagram, then copies that
        /// component into the stored intermediate load. The copy happens only if the line, position
        /// and load index all exist in _input.
        /// </summary>
        public void SetInetrmediateLoadValue(ComplexLoadInput_Gearing currentLoad, int selCol, int selRow, int numberInList, LoadTypes loadTypes)
        {
            switch (loadTypes)
            {
                case LoadTypes.Rotation:
                    currentLoad.Rotation.IsUserValueInDiagram = true;
                    break;
                case LoadTypes.Torque:
                    currentLoad.Torque.IsUserValueInDiagram = true;
                    break;
                case LoadTypes.AxialForce:
                    currentLoad.AxialLoad.IsUserValueInDiagram = true;
                    break;
                case LoadTypes.RadialForce:
                    currentLoad.RadialLoad.IsUserValueInDiagram = true;
                    break;
                case LoadTypes.Moment:
                    currentLoad.BendingMoment.IsUserValueInDiagram = true;
                    break;
            }
            // Bounds check on all three indices, since the stored structure can be smaller than
            // the grid built from the calculated diagram.
            if (_input.LoadParametersIntermediate.Count > selCol
                && _input.LoadParametersIntermediate[selCol].Count > selRow
                && _input.LoadParametersIntermediate[selCol][selRow].LoadObjects.Count > numberInList)
            {
                ConvertComplexLoadToInermediateLoad(currentLoad, selCol, selRow, numberInList, loadTypes);
            }
        }

        /// <summary>
        /// Replaces OutputLoads with a single result editor for the given load. Input and merge
        /// mode make its numeric fields editable and route its changes to the start or merge
        /// write-back. With neither flag set the editor is read-only and has no change handler.
        /// </summary>
        private void SetOutputLoad(ComplexLoadInput_Gearing foundLoad, bool isInput = false, bool isMerge = false)
        {
            OutputLoads.SetDimensions(1, 1);
            if (isInput)
            {
                // Only input mode marks the load as a mechanism input load; merge mode leaves that
                // flag unchanged.
                foundLoad.IsUsedAsMechanismInputLoad = true;
            }

            // A new editor is built on every call, and it is the one later read by GetLinkedLoad.
            _currentLoadInputControl = new Shaft.MechanismResultDialog(foundLoad);

            _currentLoadInputControl.UpdateData(foundLoad, false);
            if (isInput)
            {
                _currentLoadInputControl.SetNumericEnabled(isInput);
                _currentLoadInputControl.SetStartAndOutputVisible(isInput);
                _currentLoadInputControl.DialogEvents.InputChanged += _OnInputLoad;
            }
            if (isMerge)
            {
                _currentLoadInputControl.SetNumericEnabled(isMerge);
                _currentLoadInputControl.SetStartAndOutputVisible(isMerge);
                _currentLoadInputControl.DialogEvents.InputChanged += _OnMergeLoad;
            }
            OutputLoads.SetControl(0, 0, _currentLoadInputControl.Parent);
        }

        /// <summary>
        /// Change handler for an input-mode editor; writes its load back to the selected start row.
        /// </summary>
        private void _OnInputLoad(object sender, EventArgs arg)
        {
            SetInputLoadParameters();
        }
        /// <summary>
        /// Change handler for a merge-mode editor; writes its load back to the selected merge row
        /// at load index 0.
        /// </summary>
        private void _OnMergeLoad(object sender, EventArgs arg)
        {
            SetMergeLoadParameters();
        }
        /// <summary>
        /// Reads the load from the current editor and stores it under the selected start row; with
        /// no selection the grid is hidden instead. UpdateData's saved path also calls this before
        /// returning.
        /// </summary>
        private void SetInputLoadParameters()
        {
            var selectRow = InputObjects.SelectedRow;
            if (selectRow >= 0)
            {
                ComplexLoadInput_Gearing currentLoad = _currentLoadInputControl.GetLinkedLoad();
                SetInputLoadValue(currentLoad, selectRow);
            }
            else { OutputLoadsVisible(false); }
        }
        /// <summary>
        /// Merge counterpart; always targets the first load object of the row.
        /// </summary>
        private void SetMergeLoadParameters()
        {
            var selectRow = MergeObjects.SelectedRow;
            if (selectRow >= 0)
            {
                ComplexLoadInput_Gearing currentLoad = _currentLoadInputControl.GetLinkedLoad();
                SetMergeLoadValue(currentLoad, selectRow, 0);
            }
            else { OutputLoadsVisible(false); }
        }
        /// <summary>
        /// Either appends a new start entry with fresh parameters or writes the load into the row's
        /// first load object. The append happens when the row has no entry yet or no load is given.
        /// </summary>
        public void SetInputLoadValue(ComplexLoadInput_Gearing currentLoad, int rowInputObjectsIndex)
        {
            var firstElementIndex = 0;
            // A null load is how OnSelectInputRow asks only for the entry to be created. Exactly
            // one entry is appended however far the row is past the end of the list.
            if (_input.LoadParametersStart.Count <= rowInputObjectsIndex || currentLoad == null)
            {
                var newLoad = new LoadsInputDataObject();
                newLoad.CreateParameters(_input);
                _input.LoadParametersStart.Add(newLoad);
            }
            else
            {
                UpdateInputKeyParameters(rowInputObjectsIndex, firstElementIndex);
                ConvertComplexLoadToInputLoad(currentLoad, _input.LoadParametersStart[rowInputObjectsIndex].LoadObjects[firstElementIndex]);
            }

        }

        /// <summary>
        /// Same scheme as SetInputLoadValue for merge rows, but the load object index is passed in
        /// rather than fixed at 0.
        /// </summary>
        public void SetMergeLoadValue(ComplexLoadInput_Gearing currentLoad, int rowInputObjectsIndex, int selectLoadObjectIndex)
        {
            if (_input.LoadParametersMerge.Count <= rowInputObjectsIndex || currentLoad == null)
            {
                var newLoad = new LoadsInputDataObject();
                newLoad.CreateParameters(_input);
                _input.LoadParametersMerge.Add(newLoad);
            }
            else
            {
                UpdateMergeKeyParameters(rowInputObjectsIndex, selectLoadObjectIndex);
                ConvertComplexLoadToInputLoad(currentLoad, _input.LoadParametersMerge[rowInputObjectsIndex].LoadObjects[selectLoadObjectIndex]);
            }

        }

        /// <summary>
        /// For each of the five components, copies the nominal value and its UseValue flag into the
        /// stored load object. Each component is also written into _input under the currently keyed
        /// part and load.
        /// </summary>
        private void ConvertComplexLoadToInputLoad(ComplexLoadInput_Gearing complexLoad, LoadDiagramLoadObjects load)
        {
            load.Rotation.Set(complexLoad.Rotation.NominalLoadValue);
            load.Rotation.UseValue = complexLoad.Rotation.NominalLoadValue.UseValue;
            _input.SetParamByLoadTypes(LoadTypes.Rotation, load.Rotation);

            load.AxialForce.Set(complexLoad.AxialLoad.NominalLoadValue);
            load.AxialForce.UseValue = complexLoad.AxialLoad.NominalLoadValue.UseValue;
            _input.SetParamByLoadTypes(LoadTypes.AxialForce, load.AxialForce);

            load.Torque.Set(complexLoad.Torque.NominalLoadValue);
            load.Torque.UseValue = complexLoad.Torque.NominalLoadValue.UseValue;
            _input.SetParamByLoadTypes(LoadTypes.Torque, load.Torque);

            load.RadialLoad.Set(complexLoad.RadialLoad.NominalLoadValue);
            load.RadialLoad.UseValue = complexLoad.RadialLoad.NominalLoadValue.UseValue;
            _input.SetParamByLoadTypes(LoadTypes.RadialForce, load.RadialLoad);

            load.BendingMoment.Set(complexLoad.BendingMoment.NominalLoadValue);
            load.BendingMoment.UseValue = complexLoad.BendingMoment.NominalLoadValue.UseValue;
            _input.SetParamByLoadTypes(LoadTypes.Moment, load.BendingMoment);
        }


        /// <summary>
        /// Copies only the selected component of an edited load into the stored intermediate load
        /// object, along with its source name and direction. The component's transfer flag is also
        /// stored, at the index equal to the load type's numeric value.
        /// </summary>
        private void ConvertComplexLoadToInermediateLoad(ComplexLoadInput_Gearing complexLoad, int selCol, int selRow, int numberInList, LoadTypes loadTypes)
        {
            UpdateInetrmediateKeyParameters(selCol, selRow, numberInList);
            LoadDiagramLoadObjects load = _input.LoadParametersIntermediate[selCol][selRow].LoadObjects[numberInList];
            load.SourceConnectObjectName = complexLoad.SourceName;
            load.LoadDirection = complexLoad.LoadDirection;
            // A load type outside the five cases leaves every component untouched; the name and
            // direction are still copied.
            switch (loadTypes)
            {
                case LoadTypes.Rotation:

                    SetDoubleByDouble(load.Rotation, complexLoad.Rotation.NominalLoadValue);
                    _input.SetParamByLoadTypes(LoadTypes.Rotation, load.Rotation);
                    // Transfer flags are written at (int)loadTypes here but read back at fixed
                    // indices in ConvertInermediateLoadToComplexLoad, so the two must be kept in
                    // step.
                    load.IsTransferedFurther[(int)loadTypes] = SetTransferValue(complexLoad.Rotation.IsTransferedFurther);
                    break;
                case LoadTypes.Torque:
                    SetDoubleByDouble(load.Torque, complexLoad.Torque.NominalLoadValue);
                    _input.SetParamByLoadTypes(LoadTypes.Torque, load.Torque);
                    load.IsTransferedFurther[(int)loadTypes] = SetTransferValue(complexLoad.Torque.IsTransferedFurther);
                    break;
                case LoadTypes.AxialForce:
                    SetDoubleByDouble(load.AxialForce, complexLoad.AxialLoad.NominalLoadValue);
                    _input.SetParamByLoadTypes(LoadTypes.AxialForce, load.AxialForce);
                    load.IsTransferedFurther[(int)loadTypes] = SetTransferValue(complexLoad.AxialLoad.IsTransferedFurther);
                    break;
                case LoadTypes.RadialForce:
                    SetDoubleByDouble(load.RadialLoad, complexLoad.RadialLoad.NominalLoadValue);
                    _input.SetParamByLoadTypes(LoadTypes.RadialForce, load.RadialLoad);
                    load.IsTransferedFurther[(int)loadTypes] = SetTransferValue(complexLoad.RadialLoad.IsTransferedFurther);
                    break;
                case LoadTypes.Moment:
                    SetDoubleByDouble(load.BendingMoment, complexLoad.BendingMoment.NominalLoadValue);
                    _input.SetParamByLoadTypes(LoadTypes.Moment, load.BendingMoment);
                    load.IsTransferedFurther[(int)loadTypes] = SetTransferValue(complexLoad.BendingMoment.IsTransferedFurther);
                    break;
            }
        }

        /// <summary>
        /// Copies a parameter's value and its UseValue flag together, so an unused value stays
        /// marked unused.
        /// </summary>
        private void SetDoubleByDouble(DoubleDefaultUnitParameter rewriting, DoubleDefaultUnitParameter setting)
        {
            rewriting.Set(setting);
            rewriting.UseValue = setting.UseValue;
        }

        /// <summary>
        /// An unset transfer flag counts as true, so a component is passed on unless it was
        /// explicitly set to false.
        /// </summary>
        private bool SetTransferValue(bool? value)
        {
            if (!value.HasValue)
                return true;
            else
                return value.Value;
        }
        
        /// <summary>
        /// Fills an editor's load from the stored intermediate load for one cell and load index.
        /// Components are taken from _input's keyed parameters, and only those whose UseValue is
        /// set are copied, so unused ones keep the owner load's values. Transfer flags, source name
        /// and direction come from the stored load object.
        /// </summary>
        private void ConvertInermediateLoadToComplexLoad(ComplexLoadInput_Gearing complexLoad, int selCol, int selRow, int numberInList)
        {
            UpdateInetrmediateKeyParameters(selCol, selRow, numberInList);
            var axialForce = _input.GetParamByLoadTypes(LoadTypes.AxialForce);
            var torque = _input.GetParamByLoadTypes(LoadTypes.Torque);
            var rotation = _input.GetParamByLoadTypes(LoadTypes.Rotation);
            var radialForce = _input.GetParamByLoadTypes(LoadTypes.RadialForce);
            var moment = _input.GetParamByLoadTypes(LoadTypes.Moment);
            // Each copy is skipped when UseValue is false, leaving the value the load was built
            // with.
            if (rotation.UseValue)
                SetDoubleByDouble(complexLoad.Rotation.NominalLoadValue, rotation);
            if (torque.UseValue)
                SetDoubleByDouble(complexLoad.Torque.NominalLoadValue, torque);
            if (axialForce.UseValue)
                SetDoubleByDouble(complexLoad.AxialLoad.NominalLoadValue, axialForce);
            if (radialForce.UseValue)
                SetDoubleByDouble(complexLoad.RadialLoad.NominalLoadValue, radialForce);
            if (moment.UseValue)
                SetDoubleByDouble(complexLoad.BendingMoment.NominalLoadValue, moment);
            // The indices must exist in _input, since this indexes without the bounds check used
            // in SetInetrmediateLoadValue.
            LoadDiagramLoadObjects load = _input.LoadParametersIntermediate[selCol][selRow].LoadObjects[numberInList];
            // Fixed indices: 4 rotation, 3 torque, 1 axial, 0 radial and 2 moment.
            complexLoad.Rotation.IsTransferedFurther = load.IsTransferedFurther[4];
            complexLoad.Torque.IsTransferedFurther = load.IsTransferedFurther[3];
            complexLoad.AxialLoad.IsTransferedFurther = load.IsTransferedFurther[1];
            complexLoad.RadialLoad.IsTransferedFurther = load.IsTransferedFurther[0];
            complexLoad.BendingMoment.IsTransferedFurther = load.IsTransferedFurther[2];
            complexLoad.SourceName = load.SourceConnectObjectName;
            complexLoad.LoadDirection = load.LoadDirection;
        }

        /// <summary>
        /// Appends one list of load entries per load line to inputDataObject. Each entry copies the
        /// base part ID, row, line number and machinery part ID; load parameters are not created
        /// here.
        /// </summary>
        private void MachineryToInputDataObject(List<List<MachineryExternalObjectID>> machinery, List<List<LoadsInputDataObject>> inputDataObject)
        {
            var controlList = new List<LoadsInputDataObject>();
            foreach (var variable in machinery)
            {
                // A new list for each line keeps lines from sharing entries.
                controlList = new List<LoadsInputDataObject>();
                foreach (MachineryExternalObjectID item in variable)
                {
                    var convertItem = new LoadsInputDataObject();
                    convertItem.BasePartID = item.BasePartID;
                    convertItem.GeneralRow = item.GeneralRow;
                    convertItem.LoadLineNumber = item.LoadLineNumber;
                    convertItem.MachineryPartID = item.MachineryPartID;
                    controlList.Add(convertItem);
                }
                inputDataObject.Add(controlList);
            }
        }

        /// <summary>
        /// Points _input's key parameters at a start row and one of its load objects. Each caller
        /// in this class does this before reading or writing values through _input.
        /// </summary>
        private void UpdateInputKeyParameters(int generalRow, int selectLoadObjectIndex)
        {
            _input._basePartID = _input.LoadParametersStart[generalRow].BasePartID;
            _input._complexForceID = _input.LoadParametersStart[generalRow].SetSelectLoadIdGetComplexForceID(_input, selectLoadObjectIndex);
        }

        /// <summary>
        /// Same as UpdateInputKeyParameters for an intermediate entry, addressed by load line,
        /// position on that line and load object index.
        /// </summary>
        private void UpdateInetrmediateKeyParameters(int lineNumber, int generalRow, int selectLoadObjectIndex)
        {
            _input._basePartID = _input.LoadParametersIntermediate[lineNumber][generalRow].BasePartID;
            _input._complexForceID = _input.LoadParametersIntermediate[lineNumber][generalRow].SetSelectLoadIdGetComplexForceID(_input, selectLoadObjectIndex);
        }

        /// <summary>
        /// Same as UpdateInputKeyParameters for a merge row.
        /// </summary>
        private void UpdateMergeKeyParameters(int generalRow, int selectLoadObjectIndex)
        {
            _input._basePartID = _input.LoadParametersMerge[generalRow].BasePartID;
            _input._complexForceID = _input.LoadParametersMerge[generalRow].SetSelectLoadIdGetComplexForceID(_input, selectLoadObjectIndex);
        }
    }
}
