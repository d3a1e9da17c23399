/*
 * Builds and drives the shaft dialog's step list: a location selector above a five-column list
 * whose rows show each step's number and the icons of its body, two edges and modification. The
 * constructor assembles the controls, adds the list buttons and records the index of each one.
 * UpdateData stores the handler that later methods read and syncs the step location with the
 * geometry. It refills the list only when the handler reports the data as not saved. LoadList
 * rebuilds rows from the geometry's handled list, restores the selection by step id, then calls
 * ButtonsEnable to set which buttons apply to the current step.
 */
using System;
using TFlex.Dialogs;
using TFlex.Gears.GeneralUtils;
using TFlex.Gears.Plugin.Properties;

namespace TFlex.Gears.Plugin.Shaft
{
    internal class MainDialog
    {
        internal GroupControl Parent { get; private set; }
        internal SimpleListControl ElementList { get; }
        internal ShaftStepLocationSelect StepLocationSelect { get; }
        /// <summary>
        /// Set only by UpdateData; SetCurrentRow dereferences it, so UpdateData must run before
        /// that method is used.
        /// </summary>
        private ShaftDialogHandler Handler { get; set; }
        /// <summary>
        /// The index fields hold the positions the button collection returned when each button was
        /// added; ButtonHints and ButtonsEnable index the collection with them.
        /// </summary>
        internal int AddBeforeIndex { get; private set; }
        internal int AddAfterIndex { get; private set; }
        internal int MoveUpIndex { get; private set; }
        internal int MoveDownIndex { get; private set; }
        internal int RemoveIndex { get; private set; }
        internal int OuterDivideIndex { get; private set; }
        internal int InnerDivideIndex { get; private set; }
        /// <summary>
        /// When false, LoadList returns at once and leaves the rows as they are.
        /// </summary>
        internal bool ReloadList { get; set; } = true;
        /// <summary>
        /// Matches the five headers and five width coefficients set in SetHeaderOfList.
        /// </summary>
        private const int ColumnCount = 5;

        /// <summary>
        /// The list starts empty; LoadList sets the row count from the step list.
        /// </summary>
        private const int DefRowCount = 0;

        public MainDialog(DialogEvents dialogEvents)
        {
            Parent = new GroupControl();
            ElementList = new SimpleListControl() { ColumnCount = ColumnCount, RowCount = DefRowCount };
            StepLocationSelect = new ShaftStepLocationSelect(true);

            dialogEvents.SubscribeControlsToChanges(ElementList, StepLocationSelect);
            SetHeaderOfList(ElementList);
            AddButons(ElementList);
            Parent.Add(StepLocationSelect);
            Parent.Add(ElementList);
            // Must follow AddButons, which assigns the indices ButtonHints reads.
            ButtonHints();
        }

        private void AddButons(SimpleListControl list)
        {
            ListControlButtonCollection listButtons = list.Buttons;
            AddBeforeIndex = listButtons.Add(ListControlStandardButton.AddBefore);
            AddAfterIndex = listButtons.Add(ListControlStandardButton.AddAfter);
            MoveUpIndex = listButtons.Add(ListControlStandardButton.MoveUp);
            MoveDownIndex = listButtons.Add(ListControlStandardButton.MoveDown);
            RemoveIndex = listButtons.Add(ListControlStandardButton.Delete);
            // The two divide buttons share one slot in effect: ButtonsEnable shows only the one
            // matching the selected location, and the inner one starts hidden.
            var outerButton = new ListControlButton { Icon = ShaftCommandIcons.DivideOuterEdgesIcon };
            OuterDivideIndex = listButtons.Add(outerButton);
            var innerButton = new ListControlButton { Icon = ShaftCommandIcons.DivideInnerEdgesIcon, IsVisible = false };
            InnerDivideIndex = listButtons.Add(innerButton);
            // Turns off the list's built-in handling of these buttons; the stored indices let the
            // dialog tell which one was pressed.
            list.IsDefaultButtonHandlersOn = false;
        }

        private void ButtonHints()
        {
            if (ElementList == null || ElementList.Buttons == null)
            {
                return;
            }

            ElementList.Buttons[AddBeforeIndex].ToolTip = Resources.IDS_ShaftGeometry_AddBeforeHint;
            ElementList.Buttons[AddAfterIndex].ToolTip = Resources.IDS_ShaftGeometry_AddAfterHint;
            ElementList.Buttons[MoveUpIndex].ToolTip = Resources.IDS_ShaftGeometry_MoveUpHint;
            ElementList.Buttons[MoveDownIndex].ToolTip = Resources.IDS_ShaftGeometry_MoveDownHint;
            ElementList.Buttons[RemoveIndex].ToolTip = Resources.IDS_ShaftGeometry_DeleteHint;
            ElementList.Buttons[OuterDivideIndex].ToolTip = Resources.IDS_ShaftGeometry_DivideStep;
        }

        internal void UpdateData(ShaftDialogHandler handler)
        {
            Handler = handler;
            // When IsSaved is true, only the location selector is synced and the rows are kept.
            bool saved = Handler.IsSaved;
            UpdateShaftSideSelect(handler, saved);
            if (!saved)
            {
                LoadList(Handler);
            }
        }

        /// <summary> Обновляет адаптер внутренней информации из настроек игеометрии вала </summary>
        public void UpdateShaftSideSelect(ShaftDialogHandler handler, bool isSaved)
        {
            ShaftGeometryInput geometry = handler.Shaft.Input.Geometry;
            // The selector's returned location is written back so geometry and selector agree.
            geometry.CurrentStepLocation = StepLocationSelect.UpdateData(geometry.CurrentStepLocation, isSaved);
        }

        private void UpdateListLabel()
        {
            if (StepLocationSelect.SelectedEnum == StepLocation.External)
            {
                ElementList.Label = Resources.IDS_Shaft_Geometry_OuterSteps;
            }
            else if (StepLocationSelect.SelectedEnum == StepLocation.Internal)
            {
                ElementList.Label = Resources.IDS_Shaft_Geometry_InnerSteps;
            }
        }

        private void SetHeaderOfList(SimpleListControl list)
        {
            list.SetHeader(0, "№");
            list.SetHeader(1, Resources.IDS_Shaft_Main_ColumnType);
            list.SetHeader(2, Resources.IDS_Shaft_Main_ColumnEdge1);
            list.SetHeader(3, Resources.IDS_Shaft_Main_ColumnEdge2);
            list.SetHeader(4, Resources.IDS_Shaft_Main_ColumnElement);
            // The number column gets 5% of the width and the rest splits evenly: 0.05 + 4 × 0.2375
            // = 1.0.
            list.SetWidthCoefficients(0.05, 0.2375, 0.2375, 0.2375, 0.2375);

            // Starts at 1, so only columns 1 to 4 are centered and the number column keeps its
            // default alignment.
            for (int i = 1; i < list.ColumnCount; i++)
            {
                list.SetDefaultAlignment(i, ListItemAlignment.Center);
            }
        }

        public void SetCurrentRow()
        {
            using (ElementList.SuppressEvents())
            {
                int row = ElementList.SelectedRow;
                // With no selection but rows present, the first row is used: SelectedRow -1 and
                // RowCount 3 gives row 0.
                if (row == -1 && ElementList.RowCount != 0)
                {
                    row = 0;
                }
                // An empty list leaves the geometry's selected step unchanged.
                if (ElementList.RowCount == 0)
                {
                    return;
                }
                // Row index maps to a step because LoadList writes each step at the row given by
                // its Index.
                Handler.Shaft.Input.Geometry.SetSelectedStepIdByIndex(row);
            }
        }

        /// <summary> Устанавливает выделенную строку в списке элементов и текущий элемент вала.</summary>
        /// <param name="index">Номер строки в списке.</param>
        internal void SelectRowInList(int index)
        {
            // Events are suppressed so setting the row from code does not trigger the list's
            // selection handling; only the list's selection is changed here.
            using (ElementList.SuppressEvents())
            {
                ElementList.SelectedRow = index;
            }
        }

        /// <summary> Заполняет список вала </summary>
        public void LoadList(ShaftDialogHandler handler)
        {
            if (!ReloadList)
            {
                return;
            }

            StepList stepList = handler.Shaft.Input.Geometry.HandledList;
            // An empty step list clears the rows and returns before ButtonsEnable, so button
            // states are left as they were.
            if (stepList.List.Count == 0)
            {
                ElementList.RemoveAll();
                return;
            }

            // Captured before the rebuild so the selection can be restored to the same step by id
            // rather than by position.
            int oldId = handler.Shaft.Input.Geometry.CurrentId;
            using (ElementList.SuppressEvents())
            using (ElementList.StartChangesScope())
            {
                ElementList.RowCount = stepList.List.Count;
                ElementList.ResetListData();
                foreach (ShaftStepInput element in stepList.List)
                {
                    // The internal step with id 0 shows one placeholder icon in all four icon
                    // columns instead of its part icons.
                    if (element.StepLocationValue == StepLocation.Internal && element.Id == 0)
                    {
                        // Rows are addressed by each step's Index, not by loop order.
                        ElementList.SetContent(element.Index, 0, element.DisplayedNumber);
                        ElementList.SetIcon(element.Index, 1, ShaftCommandIcons.InnerFreeStepSolidIcon);
                        ElementList.SetIcon(element.Index, 2, ShaftCommandIcons.InnerFreeStepSolidIcon);
                        ElementList.SetIcon(element.Index, 3, ShaftCommandIcons.InnerFreeStepSolidIcon);
                        ElementList.SetIcon(element.Index, 4, ShaftCommandIcons.InnerFreeStepSolidIcon);
                    }
                    else
                    {
                        TFlex.Dialogs.Icon bodyIcon = element.Body.Icon;
                        TFlex.Dialogs.Icon leftEdgeIcon = element.LeftEdge.Icon;
                        TFlex.Dialogs.Icon rightEdgeIcon = element.RightEdge.Icon;
                        TFlex.Dialogs.Icon modificationIcon = element.Modification.Icon;
                        ElementList.SetContent(element.Index, 0, element.DisplayedNumber);
                        ElementList.SetIcon(element.Index, 1, bodyIcon);
                        ElementList.SetIcon(element.Index, 2, leftEdgeIcon);
                        ElementList.SetIcon(element.Index, 3, rightEdgeIcon);
                        ElementList.SetIcon(element.Index, 4, modificationIcon);
                    }
                }
                // FindIndex gives -1 when no step has the old id, for example after that step was
                // removed; the next check then selects row 0.
                ElementList.SelectedRow = stepList.List.FindIndex(it => it.Id == oldId);
                if (ElementList.SelectedRow == -1 && ElementList.RowCount != 0)
                {
                    ElementList.SelectedRow = 0;
                }
                // Clamps a selection one past the end to the last row, e.g. SelectedRow 4 with
                // RowCount 4 becomes 3.
                if (ElementList.SelectedRow == ElementList.RowCount)
                {
                    ElementList.SelectedRow = ElementList.RowCount - 1;
                }
            }
            // Runs after the change scope closes, using the final selection.
            ButtonsEnable(handler);
        }

        /// <summary> Настройка доступности кнопок списка элементов. </summary>
        internal void ButtonsEnable(ShaftDialogHandler handler)
        {
            // Without a current step the button states are left unchanged.
            ShaftStepInput currentStep = handler.Shaft.CurrentStep;
            if (currentStep == null)
            {
                return;
            }
            ShaftStepModificationInput currentModification = currentStep.Modification;

            ShaftEdgeBindingInfoBase bindingLeft = currentStep.Body.StartBindingInfo;
            ShaftEdgeBindingInfoBase leftEdgeObject = bindingLeft.DisplayedInstance;
            ShaftEdgeBindingInfoBase bindingRight = currentStep.Body.EndBindingInfo;
            ShaftEdgeBindingInfoBase rightEdgeObject = bindingRight.DisplayedInstance;
            // True when an edge is Dependent and its displayed instance is bound to a
            // modification; the left case blocks moving up and the right case blocks moving down.
            bool prevBindToModificationLeft = leftEdgeObject != null &&
                                              bindingLeft.Type == EdgeBindType.Dependent &&
                                              leftEdgeObject.Type == EdgeBindType.ToModification;
            bool prevBindToModificationRight = rightEdgeObject != null &&
                                               bindingRight.Type == EdgeBindType.Dependent &&
                                               rightEdgeObject.Type == EdgeBindType.ToModification;
            // A nonzero proxy id with the BindShaftToGear axial relation disables both divide
            // buttons whenever the list has rows.
            bool isModificationBindedAxial = currentModification.ConnectedProxyObjectId != 0UL &&
                                             currentModification.RelationByBindingAlongAxis ==
                                             ShaftGearRelations.BindShaftToGear;


            bool isInternal = StepLocationSelect.SelectedEnum == StepLocation.Internal;
            bool isExternal = StepLocationSelect.SelectedEnum == StepLocation.External;
            // With RowCount 0 and SelectedRow -1 this is true.
            bool isLastStep = ElementList.SelectedRow == ElementList.RowCount - 1;
            bool isFirstStep = ElementList.SelectedRow == 0;
            // A missing previous or next step gives null, which compares unequal, so the flag is
            // false.
            bool previousIsBeforeAnyLCSLast = currentStep.Previous?.StepRelationToLCS == StepRelatedToLCS.BeforeAnyLCSLast;
            bool nextIsAfterAnyLCSFirst = currentStep.Next?.StepRelationToLCS == StepRelatedToLCS.AfterAnyLCSFirst;
            bool isBetweenLCSSingle = currentStep.StepRelationToLCS == StepRelatedToLCS.BetweenLCSSingle;
            bool isBetweenLCSFirst = currentStep.StepRelationToLCS == StepRelatedToLCS.BetweenLCSFirst;
            bool isBetweenLCSLast = currentStep.StepRelationToLCS == StepRelatedToLCS.BetweenLCSLast;
            bool isBetweenLcs = currentStep.StepRelationToLCS == StepRelatedToLCS.BetweenLCS;
            bool isLCS = isBetweenLcs || isBetweenLCSLast || isBetweenLCSFirst || isBetweenLCSSingle;
            // True when the body length in millimetres equals zero within the Utils tolerance;
            // either divide button is then disabled.
            bool radiiAreEqual = Utils.DoublesAreEqual(currentStep.Body.Length.In_mm(), 0);
            bool hasRows = ElementList.RowCount > 0;
            // Internal steps need at least one row and external steps at least two before moving
            // is allowed.
            bool hasMoreThanOne = ElementList.RowCount >= 1;
            bool hasMoreThanTwo = ElementList.RowCount >= 2;
            bool isBevelGear = currentStep.Body.Type == ShaftStepTypes.BevelWorpieceStepInput;
            bool isTrueCenterHole = currentStep.Body.Type == ShaftStepTypes.CenterHoleStepInput;
            bool isBlind = currentStep.Body.Type == ShaftStepTypes.BlindHole;
            // isZeroStepNotChanged holds only in internal mode while the id-0 step's length value
            // is zero; adding steps is then blocked.
            ShaftStepInput zeroStep = handler.Shaft.Input.Geometry.InternalShaftSteps.GetById(0);
            bool isZeroStepNotChanged = isInternal && Utils.DoublesAreEqual(zeroStep.Body.Length.Value, 0);
            ListControlButtonCollection buttons = ElementList.Buttons;
            // Because && binds tighter than ||, the first row can always add before, and other
            // rows need to be outside an LCS range or follow the last step before any LCS; all of
            // this is overridden by isZeroStepNotChanged.
            buttons[AddBeforeIndex].IsEnabled = ((isInternal || isExternal) && (!isLCS || previousIsBeforeAnyLCSLast) || isFirstStep) &&
                                                !isZeroStepNotChanged;
            buttons[AddAfterIndex].IsEnabled = ((isInternal || isExternal) && (!isLCS || nextIsAfterAnyLCSFirst) || isLastStep) &&
                                               !isZeroStepNotChanged;
            // Moving up is blocked on the first row, for the single or first step between LCSs,
            // and when the left edge follows a modification.
            buttons[MoveUpIndex].IsEnabled = !prevBindToModificationLeft && (isInternal && hasMoreThanOne || isExternal && hasMoreThanTwo) && (!isFirstStep && !isBetweenLCSSingle) && !isBetweenLCSFirst;
            buttons[MoveDownIndex].IsEnabled = !prevBindToModificationRight && (isInternal && hasMoreThanOne || isExternal && hasMoreThanTwo) && (!isLastStep && !isBetweenLCSSingle) && !isBetweenLCSLast;


            // The internal step with id 0 can never be removed; external removal needs at least
            // two rows.
            buttons[RemoveIndex].IsEnabled = (isInternal && currentStep.Id != 0 && hasRows) || (isExternal && hasMoreThanTwo);
            buttons[OuterDivideIndex].IsEnabled = !(isModificationBindedAxial && hasRows) && isExternal && !radiiAreEqual && !isBevelGear;
            buttons[InnerDivideIndex].IsEnabled = !(isModificationBindedAxial && hasRows) && isInternal && !radiiAreEqual && !isBevelGear && !isBlind && !isTrueCenterHole;
            // Only the divide button for the selected location is shown; enabling alone does not
            // make the hidden one appear.
            buttons[OuterDivideIndex].IsVisible = isExternal;
            buttons[InnerDivideIndex].IsVisible = isInternal;
        }
    }
}
