/*
 * Shows labels for the shaft operation being edited. Update finds the dimension tab that owns the
 * active tab index. It then shows one illustration label for the selected step, either for its
 * body or for its left or right edge, and both kinds use the key CurrentEditableElement.
 * ShowAllSelectable builds clickable left-edge and right-edge binding labels for every outer and
 * internal step of another shaft operation. All labels go to the shared MachineryLabelsHolder.
 */
using System.Collections.Generic;
using System.Linq;
using TFlex.Gears.Plugin.ProxyObjects;
using TFlex.Gears.Plugin.Shaft;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;

namespace TFlex.Gears.Plugin.Machinery
{
    internal class ShaftCommandLabelGenerator : LabelGeneratorBase
    {
        private readonly ShaftOperation _shaft;

        /// <summary>
        /// Maps each dimension tab to its tab index in the shaft input; Update looks up which tab
        /// owns the active index.
        /// </summary>
        private readonly Dictionary<DimensionTabs, int> _tabsIndices;

        private ShaftStepInput CurrentStep => _shaft.Input.Geometry.SelectedStep;

        private int SelectedTab => _shaft.Input.Geometry.ActiveDimensionsTab;

        private LCS ShaftBaseLCS => _shaft.BaseLCS.Value;

        private readonly string CurrenShaftEditableStepEdgeKey = "CurrenShaftEditableStepEdge";
        private readonly string CurrenShaftEditableStepBodyKey = "CurrenShaftEditableStepBody";
        private readonly string CurrentEditableElement = "CurrentEditableElement";
        private readonly string BindingStepEdgeKeyBase = "BindingStepEdgeKey";

        public ShaftCommandLabelGenerator(ShaftOperation shaft, Dictionary<DimensionTabs, int> tabsIndices, Document doc) : base(doc)
        {
            _shaft = shaft;
            _tabsIndices = tabsIndices;
            // These two keys are registered at construction, although the illustration labels
            // themselves are added under CurrentEditableElement.
            KeyHolderStatic.Add(CurrenShaftEditableStepEdgeKey);
            KeyHolderStatic.Add(CurrenShaftEditableStepBodyKey);
        }

        internal override void Update()
        {
            var hasFragment = _shaft.ShaftFragment.Value != null;
            var hasPreview = _shaft.ShaftPreview.Value != null;

            // Nothing is shown until the shaft has a fragment or a preview.
            if (!hasFragment && !hasPreview)
                return;

            // Illustrations are shown only in preview-prototype mode.
            if (!_shaft.Input.IsPreviewPrototypeMode)
                return;

            State = SelectionState.PauseDispose;
            var currentOwnerTab = DimensionTabs.StepBody;
            // This is a reverse lookup of the active index, and the first match wins; if no tab
            // maps to the index, StepBody is kept. For example, with LeftEdge mapped to 2 and the
            // active tab 2, the left edge label is shown.
            foreach (var tab in _tabsIndices)
            {
                if (tab.Value == SelectedTab)
                {
                    currentOwnerTab = tab.Key;
                    break;
                }
            }

            switch (currentOwnerTab)
            {
                case DimensionTabs.StepBody:
                // The Modification tab shows the same body illustration as StepBody.
                case DimensionTabs.Modification:
                    ShowCurrentShaftStepIllustration(CurrentStep, _assembly, ShaftBaseLCS);
                    break;
                case DimensionTabs.LeftEdge:
                    ShowCurrentStepEdgeIllustration(CurrentStep, EditedEdge.Left, _assembly, ShaftBaseLCS);
                    break;
                case DimensionTabs.RightEdge:
                    ShowCurrentStepEdgeIllustration(CurrentStep, EditedEdge.Right, _assembly, ShaftBaseLCS);
                    break;
                default:
                    break;
            }
            State = SelectionState.NoSelectionObject;
            
        }

        private void ShowCurrentShaftStepIllustration(ShaftStepInput step, Document doc, LCS baseShaftLCS)
        {
            if (!IsIllustrationLabelsOn)
                return;

            if (baseShaftLCS == null)
                return;

            var label = new EditedShaftStepBodyLabel(step, doc, baseShaftLCS.GetObjectId());
            // Body and edge illustrations share this one key, CurrentEditableElement.
            MachineryLabelsHolder.Instance.AddLabel(CurrentEditableElement, label, true);
        }

        private void ShowCurrentStepEdgeIllustration(ShaftStepInput step, EditedEdge side, Document doc, LCS baseShaftLCS)
        {
            if (!IsIllustrationLabelsOn)
                return;

            if (baseShaftLCS == null)
                return;

            var shaftOperId = baseShaftLCS.GetObjectId();
            // The edge path also rejects a base LCS id of 0; the body path does not check for it.
            if (shaftOperId == 0ul)
                return;

            var label = new EditedShaftStepEdgeLabel(step, side, doc, shaftOperId);
            MachineryLabelsHolder.Instance.AddLabel(CurrentEditableElement, label, true);
        }

        /// <summary>
        /// Shows two clickable labels per step, bound to its left and right edges, with no centre
        /// label.
        /// </summary>
        private void ShowSelectionBindingElements(ulong shaftOperId, ShaftStepInput step, Document doc, LCS baseShaftLCS, bool autoDisposable = false)
        {
            if (!IsSelectionLabelsOn)
                return;

            if (baseShaftLCS == null)
                return;

            var bindingShaftOperationLCSId = baseShaftLCS.GetObjectId();
            var leftEdgeLabel = new ClickedShaftBindingLabel(shaftOperId, step, doc, bindingShaftOperationLCSId, BindingOptions.ToLeftEdge);
            var rightEdgeLabel = new ClickedShaftBindingLabel(shaftOperId, step, doc, bindingShaftOperationLCSId, BindingOptions.ToRightEdge);

            leftEdgeLabel.Clicked += Label_Clicked;
            rightEdgeLabel.Clicked += Label_Clicked;

            // Keys use the EditedEdge name; for example, step 3 gives BindingStepEdgeKey_Left_3
            // and BindingStepEdgeKey_Right_3.
            var leftKey = $"{BindingStepEdgeKeyBase}_{EditedEdge.Left.ToString()}_{step.Id}";
            var rightKey = $"{BindingStepEdgeKeyBase}_{EditedEdge.Right.ToString()}_{step.Id}";

            if (autoDisposable)
            {
                KeyHolderAutoHidable.Add(leftKey);
                KeyHolderAutoHidable.Add(rightKey);
            }
            else
            {
                KeyHolderStatic.Add(leftKey);
                KeyHolderStatic.Add(rightKey);
            }

            MachineryLabelsHolder.Instance.AddLabel(leftKey, leftEdgeLabel, false);

            MachineryLabelsHolder.Instance.AddLabel(rightKey, rightEdgeLabel, false);
        }

        private void RemoveBindingStepEdges()
        {
            lock (_lockStatic)
            {
                var toRemove = KeyHolderStatic
                    .Select(it =>
                    {
                        if (it.Contains(BindingStepEdgeKeyBase))
                            return it;
                        return null;
                    }).Where(it => it != null).ToList();

                foreach (var keyToRemove in toRemove)
                {
                    MachineryLabelsHolder.Instance.RemoveLabel(keyToRemove);
                }

                KeyHolderAutoHidable.Clear();
            }
        }

        /// <summary>
        /// Unlike the parent generator, this gives labels to every outer and internal step without
        /// checking whether it is enabled, and it leaves State unchanged.
        /// </summary>
        internal void ShowAllSelectable(ExternalOperation exOper, bool autoDisposable = false)
        {
            if (!IsSelectionLabelsOn)
                return;

            if (exOper.ConstObject is ShaftOperation shaft)
            {
                shaft.UpdateReferences(_assembly);
                var exOperObjId = exOper.GetObjectId();
                var shaftLcs = shaft.BaseLCS.Value;
                if (shaftLcs == null)
                    return;

                var input = shaft.Input.Geometry;

                // Labels already shown are hidden before the new auto-disposable set is added.
                if (autoDisposable)
                    AutoHideLabels();

                foreach (var step in input.OuterShaftSteps.List)
                {
                    ShowSelectionBindingElements(exOperObjId, step, _assembly, shaftLcs, autoDisposable);
                }

                foreach (var step in input.InternalShaftSteps.List)
                {
                    ShowSelectionBindingElements(exOperObjId, step, _assembly, shaftLcs, autoDisposable);
                }
            }
        }
    }
}
