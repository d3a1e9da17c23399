/*
 * Builds and refreshes the step-editing group of the shaft dialog: a tab control with
 * body-dimension, left-edge, right-edge and modification pages, each backed by a sub-dialog.
 * UpdateData reads the handler's current step and hides all four sub-dialog groups when there is
 * none. Otherwise it replaces any sub-dialog whose type no longer matches the step's body or edge
 * type, pushes the step data into each one, and asks the handler to refresh the tabs.
 * UpdateStepTypeData and UpdateEdgeTypeData work the other way round: they recast the step input
 * to the chosen type first and then recast the matching sub-dialog. SelectedId and TabChanged
 * record the active tab, which CurrentEdgeDialog reads.
 */
using System;
using System.Collections.Generic;
using TFlex.Dialogs;
using TFlex.Gears.Plugin.Properties;

namespace TFlex.Gears.Plugin.Shaft
{
    internal class ShaftStepDialog
    {
        internal TFlex.Dialogs.GroupControl Parent { get; private set; }
        internal Tab StepDimsTab = new Tab();
        internal Tab LeftEdgeTab = new Tab();
        internal Tab RightEdgeTab = new Tab();
        internal Tab ModificationTab = new Tab();
        internal TabControl MainTab = new TabControl();
        internal ShaftStepDimensionsBase MainDimensionsDialog;
        internal ShaftStepEdgeBaseDialog LeftEdgeDialog;
        internal ShaftStepEdgeBaseDialog RightEdgeDialog;
        /// <summary>
        /// Index of the active tab as recorded by SetSelectedTabId, compared against the stored tab
        /// indices. It starts at 0.
        /// </summary>
        internal int SelectedId;
        /// <summary>
        /// Starts true and is set true again whenever SetSelectedTabId records a different id; no
        /// method in this class sets it back to false.
        /// </summary>
        internal bool TabChanged = true;
        DialogEvents DialogEvents { get; }

        //Dialogs
        internal ShaftStepModificationDialog StepModification { get; }

        /// <summary>
        /// The positions returned by MainTab.Tabs.Add, in the order the constructor adds them;
        /// GetTabIndices maps them to DimensionTabs values.
        /// </summary>
        internal int StepDimsIndex { get; }
        internal int LeftEdgeIndex { get; }
        internal int RightEdgeIndex { get; }
        internal int ModificationIndex { get; }

        public ShaftStepDialog(DialogEvents dialogEvents)
        {
            DialogEvents = dialogEvents;
            Parent = new TFlex.Dialogs.GroupControl();

            //Dialogs initiate
            MainDimensionsDialog = new CylinderDimensionsDialog(DialogEvents);
            // Both edges start as "none" dialogs bound to their side. EdgeTypeCast later swaps
            // them and passes the old instance's Side to the new one.
            LeftEdgeDialog = new NoneEdgeGeometryDialog(DialogEvents, EditedEdge.Left);
            RightEdgeDialog = new NoneEdgeGeometryDialog(DialogEvents, EditedEdge.Right);
            StepModification = new ShaftStepModificationDialog(DialogEvents);

            //Tabs
            MainDimensionsDialog.Parent.Label = Resources.IDS_Shaft_Geometry_MainGeometry;
            LeftEdgeDialog.Parent.Label = Resources.IDS_Shaft_Geometry_LeftEdge;
            RightEdgeDialog.Parent.Label = Resources.IDS_Shaft_Geometry_RightEdge;
            StepModification.Parent.Label = Resources.IDS_Shaft_Geometry_Modifications;
            StepDimsIndex = MainTab.Tabs.Add(StepDimsTab);
            LeftEdgeIndex = MainTab.Tabs.Add(LeftEdgeTab);
            RightEdgeIndex = MainTab.Tabs.Add(RightEdgeTab);
            ModificationIndex = MainTab.Tabs.Add(ModificationTab);

            // Only the TabControl is placed directly in Parent.
            Parent.Add(MainTab); //Add TabControl to main group
        }

        /// <summary>
        /// Returns the edge sub-dialog for the selected tab. It returns null when the body or
        /// modification tab is selected.
        /// </summary>
        internal ShaftStepEdgeBaseDialog CurrentEdgeDialog()
        {
            if (SelectedId == LeftEdgeIndex) return LeftEdgeDialog;
            if (SelectedId == RightEdgeIndex) return RightEdgeDialog;
            else return null;
        }

        public void UpdateData(ShaftDialogHandler handler)
        {
            var stepInputList = handler.Shaft.Input.Geometry.HandledList.List;
            var currentStepInput = handler.Shaft.CurrentStep;
            bool isSaved = handler.IsSaved;
            bool isNull = currentStepInput == null;

            // With no current step, all four sub-dialog groups are hidden; with a step, they are
            // shown again.
            ShaftUtils.IsControlsVisible(!isNull, 
                LeftEdgeDialog.Parent,
                MainDimensionsDialog.Parent,
                RightEdgeDialog.Parent, 
                StepModification.Parent);

            // Without a step there is nothing to cast or fill, so only the tab refresh runs before
            // returning.
            if (isNull)
            {
                handler.UpdateTabs();
                return;
            }
            DisableIfFirstInternal(currentStepInput);
            // The casts must run before the UpdateData calls below so that each call reaches a
            // dialog of the step's current type. The ref arguments replace the fields themselves.
            ShaftBodyDimensionsCast(ref MainDimensionsDialog, handler, DialogEvents);
            EdgeTypeCast(ref LeftEdgeDialog, currentStepInput.LeftEdge.Type, DialogEvents);
            EdgeTypeCast(ref RightEdgeDialog, currentStepInput.RightEdge.Type, DialogEvents);

            MainDimensionsDialog.UpdateData(handler);
            LeftEdgeDialog.UpdateData(currentStepInput.LeftEdge, isSaved);
            RightEdgeDialog.UpdateData(currentStepInput.RightEdge, isSaved);
            StepModification.UpdateData(handler);

            // The modification page is enabled only after the step has been built once. If the
            // step has not been built and that page is selected, selection moves to the right-edge
            // tab, with events suppressed so the switch does not fire tab handlers.
            ShaftUtils.IsControlsEnabled(currentStepInput.IsOnceBuild, StepModification.Parent);
            if (!currentStepInput.IsOnceBuild && MainTab.SelectedTab == ModificationTab)
                using (MainTab.SuppressEvents())
                    MainTab.SelectedTab = RightEdgeTab;

            handler.UpdateTabs();
        }

        /// <summary>
        /// Only the internal step with Id 0 disables the whole group and hides the start and end
        /// binding groups. For example, Internal with Id 0 gives false, while Internal with Id 1,
        /// or any other location, gives true.
        /// </summary>
        void DisableIfFirstInternal(ShaftStepInput step)
        {
            Parent.IsEnabled = step.StepLocationValue != StepLocation.Internal || step.Id != 0;

            MainDimensionsDialog.StartBindingGroup.Parent.IsVisible = step.StepLocationValue != StepLocation.Internal || step.Id != 0;
            MainDimensionsDialog.EndBindingGroup.Parent.IsVisible = step.StepLocationValue != StepLocation.Internal || step.Id != 0;
        }

        /// <summary>
        /// A new dialog is needed only when the requested type differs from the one the current
        /// instance reports.
        /// </summary>
        bool CastRequired(ShaftStepTypes type, ShaftStepDimensionsBase dimensions) => type != dimensions.Type;
        internal static bool CastRequired(EdgeElements type, ShaftStepEdgeBaseDialog dimensions) => type != dimensions.Type;

        /// <summary>
        /// If the type already matches, the same instance is kept. Otherwise edgeControls is
        /// replaced with the dialog class for that type, keeping the old Side; unlisted types fall
        /// back to a none dialog. Events on the old instance's Parent stay suppressed while the
        /// swap happens.
        /// </summary>
        internal static void EdgeTypeCast(ref ShaftStepEdgeBaseDialog edgeControls, EdgeElements type, DialogEvents dialogEvents)
        {
            // Подавление событий, что бы они не были вызваны пересозданием контролов
            using (edgeControls.Parent.SuppressEvents())
            {
                if (!CastRequired(type, edgeControls))
                    return;
                switch (type)
                {
                    case EdgeElements.None:
                        edgeControls = new NoneEdgeGeometryDialog(dialogEvents, edgeControls.Side);
                        break;
                    case EdgeElements.Chamfer:
                        edgeControls = new ChamferEdgeGeometryDialog(dialogEvents, edgeControls.Side);
                        break;
                    case EdgeElements.Rounding:
                        edgeControls = new RoundingEdgeGeometryDialog(dialogEvents, edgeControls.Side);
                        break;
                    case EdgeElements.ToolOut:
                        edgeControls = new ToolOutEdgeGeometryDialog(dialogEvents, edgeControls.Side);
                        break;
                    case EdgeElements.DiskStepNoEdge:
                        edgeControls = new DiskStepNoEdgeDialog(dialogEvents, edgeControls.Side);
                        break;
                    case EdgeElements.DiskStepRounding:
                        edgeControls = new DiskStepRoundingDialog(dialogEvents, edgeControls.Side);
                        break;
                    case EdgeElements.DiskStepChamfer:
                        edgeControls = new DiskStepChamferDialog(dialogEvents, edgeControls.Side);
                        break;
                    default:
                        edgeControls = new NoneEdgeGeometryDialog(dialogEvents, edgeControls.Side);
                        break;
                }
            }
        }

        /// <summary>
        /// Reads the type from the handler's current step, so that step must be non-null, as
        /// UpdateData and UpdateStepTypeData ensure. A matching type leaves the dialog unchanged;
        /// unlisted types fall back to a cylinder dialog.
        /// </summary>
        void ShaftBodyDimensionsCast(ref ShaftStepDimensionsBase dimensions, ShaftDialogHandler handler, DialogEvents dialogEvents)
        {
            var stepType = handler.Shaft.CurrentStep.Body.Type;
            if (!CastRequired(stepType, dimensions))
                return;
            using (dimensions.Parent.SuppressEvents())
                switch (stepType)
                {
                    case ShaftStepTypes.Cylinder:
                        dimensions = new CylinderDimensionsDialog(dialogEvents);
                        break;
                    case ShaftStepTypes.Cone:
                        dimensions = new ConeDimensionsDialog(dialogEvents);
                        break;
                    case ShaftStepTypes.Mult:
                        dimensions = new MultAngularDimensionsDialog(dialogEvents);
                        break;
                    case ShaftStepTypes.BevelWorpieceStepInput:
                        dimensions = new BevelWorpieceDimensionsDialog(dialogEvents);
                        break;
                    case ShaftStepTypes.DiskStepInput:
                        dimensions = new DiskBodyDimensionsDialog(dialogEvents);
                        break;
                    case ShaftStepTypes.BlindHole:
                        dimensions = new BlindHoleDimensionsDialog(dialogEvents);
                        break;
                    case ShaftStepTypes.CenterHoleStepInput:
                        dimensions = new CenterHoleDimensionsDialog(dialogEvents);
                        break;
                    default:
                        dimensions = new CylinderDimensionsDialog(dialogEvents);
                        break;
                }
        }

        /// <summary>
        /// Returns early when there is no current step or the step list is empty.
        /// </summary>
        public void UpdateStepTypeData(ShaftDialogHandler handler)
        {
            var stepList = handler.Shaft.Input.Geometry.HandledList;
            ShaftStepInput step = handler.Shaft.CurrentStep;
            if (step == null) return;
            if (stepList.List.Count == 0)
                return;
            var stepType = SelectForCast(step.Body.Type, MainDimensionsDialog.TypeSelect, handler.IsSaved);
            // The step input is recast before the dialog because ShaftBodyDimensionsCast reads the
            // type back from the step.
            step.CastStepBodyInput(stepType);
            ShaftBodyDimensionsCast(ref MainDimensionsDialog, handler, DialogEvents);
        }

        /// <summary>
        /// When saved, the type chosen in the selector wins over the one stored in the input.
        /// </summary>
        ShaftStepTypes SelectForCast(ShaftStepTypes input, ShaftStepTypeSelect select, bool isSaved)
        {
            return isSaved ? select.SelectedEnum : input;
        }

        public void UpdateEdgeTypeData(ShaftDialogHandler handler)
        {
            // Does nothing for an empty step list or a missing current step. Otherwise each edge
            // type is taken from its selector when saved, or from the step when not; the step is
            // recast first, then the dialogs.
            if (handler.Shaft.Input.Geometry.HandledList.List.Count == 0)
                return;

            bool isSaved = handler.IsSaved;
            ShaftStepInput step = handler.Shaft.CurrentStep;
            if (step == null)
                return;

            var leftEdgeType = SelectEdgeType(step.LeftEdge.Type, LeftEdgeDialog.EdgeTypeSelect, isSaved);
            var rightEdgeType = SelectEdgeType(step.RightEdge.Type, RightEdgeDialog.EdgeTypeSelect, isSaved);
            step.EdgeTypeCast(leftEdgeType, EditedEdge.Left);
            step.EdgeTypeCast(rightEdgeType, EditedEdge.Right);

            EdgeTypeCast(ref RightEdgeDialog, rightEdgeType, DialogEvents);
            EdgeTypeCast(ref LeftEdgeDialog, leftEdgeType, DialogEvents);
        }

        EdgeElements SelectEdgeType(EdgeElements input, EdgeTypeSelect select, bool isSaved)
        {
            return isSaved ? select.SelectedEnum : input;
        }

        public void Recalculate(ShaftDialogHandler handler)
        {
            MainDimensionsDialog.Recalculate(handler);
        }

        /// <summary>
        /// Repeating the current id is ignored, so TabChanged is raised only on a real change.
        /// </summary>
        internal void SetSelectedTabId(int id)
        {
            if (SelectedId == id)
                return;
            SelectedId = id;
            TabChanged = true;
        }

        /// <summary>
        /// Builds a new dictionary on each call.
        /// </summary>
        internal Dictionary<DimensionTabs, int> GetTabIndices()
        {
            return new Dictionary<DimensionTabs, int>()
            {
                {DimensionTabs.StepBody, StepDimsIndex},
                {DimensionTabs.LeftEdge, LeftEdgeIndex},
                {DimensionTabs.RightEdge, RightEdgeIndex},
                {DimensionTabs.Modification, ModificationIndex},
            };
        }
    }
}
