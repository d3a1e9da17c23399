/*
 * Builds clickable binding labels on the steps of a parent shaft operation described by a
 * ParentInformation. ShowParentSelectableLabels first updates the parent location from the input
 * data. ShowParentSelectableBindingLabels then picks one of two modes: one centre label per step,
 * or three labels per step at the left edge, centre and right edge. Both modes walk the shaft's
 * outer and then internal steps and keep only steps that the parent's step list holds as enabled.
 * Each label gets Label_Clicked attached, its key goes into the static or auto-hidable key set,
 * and the label goes to the shared MachineryLabelsHolder.
 */
using System.Collections.Generic;
using TFlex.Gears.Plugin.ProxyObjects;
using TFlex.Gears.Plugin.Shaft;
using TFlex.Gears.Plugin.SplineJoints;
using TFlex.Model;
using TFlex.Model.Model3D;

namespace TFlex.Gears.Plugin.Machinery
{
    internal class GearingOrJointLabelGenerator : LabelGeneratorBase
    {
        /// <summary>
        /// Prefix of every key this generator builds; the rest of a key is the step id, preceded in
        /// the three-label mode by the option name.
        /// </summary>
        private readonly string ParentShaftSteps = "ParentShaftSteps";
        public GearingOrJointLabelGenerator(Document doc) : base(doc) { }

        internal void ShowParentSelectableBindingLabels(ParentInformation inform, ExternalOperation exOper, bool isAutoDisposable = false)
        {

            if (!IsSelectionLabelsOn)
                return;

            if (exOper == null)
                return;

            switch (exOper.TypeID)
            {
                // Only operations with type id 103 get labels; every other type id falls through
                // to default and shows nothing.
                case 103:

                    // A joint object type of 4 selects the single centre label per step; any other
                    // value gets three labels per step.
                    if (inform.JointObjectType == 4)
                    {
                        ShowSelectableStepBindingSteps(inform, exOper, isAutoDisposable);
                        return;
                    }

                    ShowSelectableStepBindingOptions(inform, exOper, isAutoDisposable);


                    break;
                default:
                    break;
            }
        }

        private void ShowSelectableStepBindingOptions(ParentInformation inform, ExternalOperation exOper, bool isAutoDisposable = false)
        {
            if (!IsSelectionLabelsOn)
                return;


            if (exOper.ConstObject is ShaftOperation shaft)
            {
                // State stays PauseDispose while labels are created and is set to
                // NoSelectionObject after both step lists are processed.
                State = SelectionState.PauseDispose;
                // References are refreshed against the assembly before the parent steps, base LCS
                // and geometry input are read from the shaft.
                shaft.UpdateReferences(_assembly);
                var parentSteps = inform.GetSteps(exOper);
                var exOperObjId = exOper.GetObjectId();
                var shaftLcs = shaft.BaseLCS.Value;
                if (shaftLcs == null)
                    return;

                var input = shaft.Input.Geometry;

                // In auto-disposable mode the labels already on screen are hidden through
                // AutoHideLabels before the new set is added.
                if (isAutoDisposable)
                    AutoHideLabels();

                foreach (var step in input.OuterShaftSteps.List)
                {
                    // Steps are matched to the parent's list by Id; a step missing from that list,
                    // or present but not enabled, gets no labels.
                    var parentStep = parentSteps.Find(it => it.Id == step.Id);
                    if (parentStep != null)
                    {
                        if (parentStep.IsEnabled)
                        {
                            ShowSelectableStepBindingOptions(exOperObjId, step, _assembly, shaftLcs, isAutoDisposable);
                        }
                    }
                }

                foreach (var step in input.InternalShaftSteps.List)
                {
                    // Internal steps with Id 0 are skipped in this mode, while the outer-step loop
                    // and the single-label mode apply no such check.
                    if (step.Id != 0)
                    {
                        var parentStep = parentSteps.Find(it => it.Id == step.Id);
                        if (parentStep != null)
                        {
                            if (parentStep.IsEnabled)
                            {
                                ShowSelectableStepBindingOptions(exOperObjId, step, _assembly, shaftLcs, isAutoDisposable);
                            }
                        }
                    }
                }
                State = SelectionState.NoSelectionObject;
                return;
            }
        }

        private void ShowSelectableStepBindingSteps(ParentInformation inform, ExternalOperation exOper, bool isAutoDisposable = false)
        {
            if (!IsSelectionLabelsOn)
                return;

            if (exOper.ConstObject is ShaftOperation shaft)
            {
                State = SelectionState.PauseDispose;
                shaft.UpdateReferences(_assembly);
                var parentSteps = inform.GetSteps(exOper);
                var exOperObjId = exOper.GetObjectId();
                var shaftLcs = shaft.BaseLCS.Value;
                if (shaftLcs == null)
                    return;

                var input = shaft.Input.Geometry;

                if (isAutoDisposable)
                    AutoHideLabels();

                foreach (var step in input.OuterShaftSteps.List)
                {
                    var parentStep = parentSteps.Find(it => it.Id == step.Id);
                    if (parentStep != null)
                    {
                        if (parentStep.IsEnabled)
                        {
                            ShowSelectabeBindingStep(exOperObjId, step, _assembly, shaftLcs, isAutoDisposable);
                        }
                    }
                }
                
                foreach (var step in input.InternalShaftSteps.List)
                {
                    var parentStep = parentSteps.Find(it => it.Id == step.Id);
                    if (parentStep != null)
                    {
                        if (parentStep.IsEnabled)
                        {
                            ShowSelectabeBindingStep(exOperObjId, step, _assembly, shaftLcs, isAutoDisposable);
                        }
                    }
                }
                State = SelectionState.NoSelectionObject;
            }
        }

        /// <summary>
        /// Shows one label per step, bound to the step centre, under the key
        /// ParentShaftSteps_&lt;stepId&gt;; for example, step 7 gives ParentShaftSteps_7.
        /// </summary>
        private void ShowSelectabeBindingStep(ulong shaftOperationId, ShaftStepInput step, Document doc, LCS baseShaftLCS, bool isAutoDisposable = false)
        {
            if (!IsSelectionLabelsOn)
                return;

            if (baseShaftLCS == null)
                return;

            var label = new ClickedShaftBindingLabel(shaftOperationId, step, doc, baseShaftLCS.GetObjectId(), BindingOptions.ToCenter); 

            label.Clicked += Label_Clicked;

            var key = $"{ParentShaftSteps}_{step.Id}";
            if (isAutoDisposable)
                KeyHolderAutoHidable.Add(key);
            else
                KeyHolderStatic.Add(key);

            // The third argument is true here, while the three-label mode passes false.
            MachineryLabelsHolder.Instance.AddLabel(key, label, true);
        }

        private void ShowSelectableStepBindingOptions(ulong shaftOperId, ShaftStepInput step, Document doc, LCS baseShaftLCS, bool isAutoDisposable = false)
        {
            if (!IsSelectionLabelsOn)
                return;

            if (baseShaftLCS == null)
                return;

            // All three labels are placed by the same base LCS id and carry the same operation id
            // for the click handler.
            var bindingShaftOperationLCSId = baseShaftLCS.GetObjectId();
            var leftEdgeLabel = new ClickedShaftBindingLabel(shaftOperId, step, doc, bindingShaftOperationLCSId, BindingOptions.ToLeftEdge);
            var rightEdgeLabel = new ClickedShaftBindingLabel(shaftOperId, step, doc, bindingShaftOperationLCSId, BindingOptions.ToRightEdge);
            var centerEdgeLabel = new ClickedShaftBindingLabel(shaftOperId, step, doc, bindingShaftOperationLCSId, BindingOptions.ToCenter);

            leftEdgeLabel.Clicked += Label_Clicked;
            rightEdgeLabel.Clicked += Label_Clicked;
            centerEdgeLabel.Clicked += Label_Clicked;

            // Each key includes the option name, so the three labels of one step get different
            // keys; step 7 gives ParentShaftSteps_ToLeftEdge_7, ParentShaftSteps_ToRightEdge_7 and
            // ParentShaftSteps_ToCenter_7.
            var leftKey = $"{ParentShaftSteps}_{BindingOptions.ToLeftEdge}_{step.Id}";
            var rightKey = $"{ParentShaftSteps}_{BindingOptions.ToRightEdge}_{step.Id}";
            var centerKey = $"{ParentShaftSteps}_{BindingOptions.ToCenter}_{step.Id}";
            if (isAutoDisposable)
            {
                KeyHolderAutoHidable.Add(leftKey);
                KeyHolderAutoHidable.Add(rightKey);
                KeyHolderAutoHidable.Add(centerKey);
            }
            else
            {
                KeyHolderStatic.Add(leftKey);
                KeyHolderStatic.Add(rightKey);
                KeyHolderStatic.Add(centerKey);
            }

            MachineryLabelsHolder.Instance.AddLabel(leftKey, leftEdgeLabel, false);
            
            MachineryLabelsHolder.Instance.AddLabel(rightKey, rightEdgeLabel, false);
            
            MachineryLabelsHolder.Instance.AddLabel(centerKey, centerEdgeLabel, false);
        }

        internal void ShowParentSelectableLabels(ExternalOperation exOper, IVariableHolder inputData, ParentInformation bindingInfo)
        {
            // The parent location is updated from the input data and operation type before any
            // label is built, and this path always shows auto-disposable labels.
            GearingAndJointHelper.UpdateParentLocation(bindingInfo, inputData, exOper.TypeID);

            ShowParentSelectableBindingLabels(bindingInfo, exOper, true);
        }
    }
}
