/*
 * Builds and refreshes the input panel for a bevel-workpiece shaft step. The constructor creates
 * labelled numeric inputs for the cone geometry. It lays them out in two grids plus start and end
 * binding frames, and subscribes the type selector and the direction toggle to change events.
 * UpdateData runs the base refresh first. Then, only when the current step body is a
 * BevelWorpieceStepInput, it passes each body value through the matching numeric along with the
 * handler's saved flag, and loads the reversed-direction toggle.
 */
using System;
using TFlex.Dialogs;
using TFlex.Gears.Plugin.Properties;

namespace TFlex.Gears.Plugin.Shaft
{
    /// <summary>
    /// Panel bound to ShaftStepTypes.BevelWorpieceStepInput. Its label and numeric properties are
    /// filled once in the constructor and read again by UpdateData.
    /// </summary>
    internal class BevelWorpieceDimensionsDialog : ShaftStepDimensionsBase
    {
        internal override ShaftStepTypes Type => ShaftStepTypes.BevelWorpieceStepInput;

        /// <summary>
        /// Each label and numeric pair below takes one row of the dimensions grid. The setters are
        /// private protected, so only this class and derived classes in the same assembly can
        /// replace the controls.
        /// </summary>
        internal StaticTextControl FrontConeAngleLabel { get; private protected set; }
        internal NumericInputControl FrontConeAngleNumeric { get; private protected set; }
        internal StaticTextControl FrontConeHeightLabel { get; private protected set; }
        internal NumericInputControl FrontConeHeightNumeric { get; private protected set; }
        internal StaticTextControl InnerConeDepthLabel { get; private protected set; }
        internal NumericInputControl InnerConeDepthNumeric { get; private protected set; }
        internal StaticTextControl BackConeHeightLabel { get; private protected set; }
        internal NumericInputControl BackConeHeightNumeric { get; private protected set; }

        internal StaticTextControl FrontConeSmallDiameterLabel { get; private protected set; }
        internal NumericInputControl FrontConeSmallDiameterNumeric { get; private protected set; }
        internal StaticTextControl FrontConeGreaterDiameterLabel { get; private protected set; }
        internal NumericInputControl FrontConeGreaterDiameterNumeric { get; private protected set; }
        internal StaticTextControl PitchConeAngleLabel { get; private protected set; }
        internal NumericInputControl PitchConeAngleNumeric { get; private protected set; }

        /// <summary>
        /// The toggle and its label sit in the small top grid next to the step-type selector, not
        /// in the dimensions grid.
        /// </summary>
        internal ToggleControl ReversedToggle { get; private protected set; }
        internal StaticTextControl ReversedToggleLabel { get; private protected set; }

        public BevelWorpieceDimensionsDialog(DialogEvents dialogEvents) : base(dialogEvents)
        {
            // Sets the inherited type selector to this panel's own step type before any layout is
            // built.
            TypeSelect.UpdateData(ShaftStepTypes.BevelWorpieceStepInput, false);
            // Eight rows by three columns. Rows 0 to 6 hold the cone parameters and row 7 holds
            // the length, in the order set further down rather than the order the controls are
            // created.
            var bevelWorpieceDimensions = new GridControl(
               "BevelWorpieceDimensions", 8, 3);
            SelectLabel = new StaticTextControl()
            {
                Label = Resources.IDS_Shaft_Geometry_StepType
            };
            LengthLabel = new StaticTextControl()
            {
                Label = Resources.IDS_ShaftGeometry_CylinderLength
            };
            // Length is created disabled here, so it only shows the value that UpdateData loads.
            LengthNumeric = dialogEvents.AddNumeric("");
            LengthNumeric.IsEnabled = false;

            FrontConeHeightLabel = new StaticTextControl()
            {
                Label = Resources.IDS_Shaft_Geometry_BevelWorkpieceFrontConeHeight
            };
            FrontConeHeightNumeric = dialogEvents.AddNumeric("");

            FrontConeAngleLabel = new StaticTextControl()
            {
                Label = Resources.IDS_Shaft_Geometry_BevelWorkpieceFrontConeAngle
            };
            FrontConeAngleNumeric = dialogEvents.AddNumeric("");

            InnerConeDepthLabel = new StaticTextControl()
            {
                Label = Resources.IDS_Shaft_Geometry_BevelWorkpieceInnerConeDepth
            };
            InnerConeDepthNumeric = dialogEvents.AddNumeric("");

            BackConeHeightLabel = new StaticTextControl()
            {
                Label = Resources.IDS_Shaft_Geometry_BevelWorkpieceBackConeHeight
            };
            BackConeHeightNumeric = dialogEvents.AddNumeric("");

            FrontConeSmallDiameterLabel = new StaticTextControl()
            {
                Label = Resources.IDS_Shaft_Geometry_BevelWorkpieceFrontConeSmallDiameter
            };
            // The small front-cone diameter is also disabled, while the greater diameter below it
            // stays editable.
            FrontConeSmallDiameterNumeric = dialogEvents.AddNumeric("");
            FrontConeSmallDiameterNumeric.IsEnabled = false;

            FrontConeGreaterDiameterLabel = new StaticTextControl()
            {
                Label = Resources.IDS_Shaft_Geometry_BevelWorkpieceFrontConeGreaterDiameter
            };
            FrontConeGreaterDiameterNumeric = dialogEvents.AddNumeric("");

            PitchConeAngleLabel = new StaticTextControl()
            {
                Label = Resources.IDS_BevelNominal_PitchAngle
            };
            PitchConeAngleNumeric = dialogEvents.AddNumeric("");

            ReversedToggle = new ToggleControl();
            ReversedToggleLabel = new StaticTextControl()
            {
                Label = Resources.IDS_Shaft_Geometry_ReversedDirection
            };

            // Both binding frames are built here, but their Parent containers join the panel only
            // after both grids.
            StartBindingGroup = new ShaftStepBindingFrame(dialogEvents, EdgeOfShaftStep.Start);
            EndBindingGroup = new ShaftStepBindingFrame(dialogEvents, EdgeOfShaftStep.End);
            bevelWorpieceDimensions.SetControlsToGridRow(0, PitchConeAngleLabel, PitchConeAngleNumeric);
            bevelWorpieceDimensions.SetControlsToGridRow(1, FrontConeHeightLabel, FrontConeHeightNumeric);
            bevelWorpieceDimensions.SetControlsToGridRow(2, FrontConeAngleLabel, FrontConeAngleNumeric);
            bevelWorpieceDimensions.SetControlsToGridRow(3, InnerConeDepthLabel, InnerConeDepthNumeric);
            bevelWorpieceDimensions.SetControlsToGridRow(4, BackConeHeightLabel, BackConeHeightNumeric);
            bevelWorpieceDimensions.SetControlsToGridRow(5, FrontConeSmallDiameterLabel, FrontConeSmallDiameterNumeric);
            bevelWorpieceDimensions.SetControlsToGridRow(6, FrontConeGreaterDiameterLabel, FrontConeGreaterDiameterNumeric);
            bevelWorpieceDimensions.SetControlsToGridRow(7, LengthLabel, LengthNumeric);

            // Auto width is applied before the span calls. Rows 0 to 6 each get SetColumnSpan(row,
            // 1, 2), while the length row 7 is left out.
            bevelWorpieceDimensions.SetAutoWidth();   
            bevelWorpieceDimensions.SetColumnSpan(0, 1, 2);
            bevelWorpieceDimensions.SetColumnSpan(1, 1, 2);
            bevelWorpieceDimensions.SetColumnSpan(2, 1, 2);
            bevelWorpieceDimensions.SetColumnSpan(3, 1, 2);
            bevelWorpieceDimensions.SetColumnSpan(4, 1, 2);
            bevelWorpieceDimensions.SetColumnSpan(5, 1, 2);
            bevelWorpieceDimensions.SetColumnSpan(6, 1, 2);

            // A separate two-by-two grid holds the step-type selector and the reversed-direction
            // toggle.
            var bevelWorpieceDimensions1 = new GridControl(
               "BevelWorpieceDimensions1", 2, 2);

            bevelWorpieceDimensions1.SetControlsToGridRow(0, SelectLabel, TypeSelect);
            bevelWorpieceDimensions1.SetControlsToGridRow(1, ReversedToggleLabel, ReversedToggle);

            // The add order fixes the sequence of children in Parent: selector grid, dimensions
            // grid, start binding frame, then end binding frame.
            Parent.Add(bevelWorpieceDimensions1);
            bevelWorpieceDimensions1.SetAutoWidth();
            Parent.Add(bevelWorpieceDimensions);
            Parent.Add(StartBindingGroup.Parent);
            Parent.Add(EndBindingGroup.Parent);
            // Only the selector and the toggle are passed here; the numerics come from
            // dialogEvents.AddNumeric instead.
            dialogEvents.SubscribeControlsToChanges(TypeSelect, ReversedToggle);
        }
         
        /// <summary>
        /// Refreshes the controls from the current step. base.UpdateData runs unconditionally.
        /// Everything after it is skipped when the body is of another type, which leaves these
        /// controls as they were.
        /// </summary>
        internal override void UpdateData(ShaftDialogHandler handler)
        {
            base.UpdateData(handler);
            var currentStep = handler.Shaft.CurrentStep;
            var save = handler.IsSaved;
            if (!(currentStep.Body is BevelWorpieceStepInput stepInput)) return;

            // Every numeric receives its model value together with the same save flag read from
            // the handler.
            PitchConeAngleNumeric.UpdateData(stepInput.PitchConeAngle, save);
            FrontConeAngleNumeric.UpdateData(stepInput.FrontConeAngle, save);
            FrontConeHeightNumeric.UpdateData(stepInput.FrontConeHeight, save);
            InnerConeDepthNumeric.UpdateData(stepInput.InnerConeDepth, save);
            BackConeHeightNumeric.UpdateData(stepInput.BackConeHeight, save);
            FrontConeSmallDiameterNumeric.UpdateData(stepInput.FrontConeSmallDiameter, save);
            FrontConeGreaterDiameterNumeric.UpdateData(stepInput.FrontConeGreaterDiameter, save);
            LengthNumeric.UpdateData(stepInput.Length, save);

            // The toggle is loaded without the save flag. It is editable only when there is no
            // connected proxy operation. A null owner step also yields null here, so in that case
            // the toggle stays enabled.
            ReversedToggle.Load(stepInput.IsReversed);
            var proxyOper = stepInput.GetOwnerStep()?.Modification.ConnectedProxyOperation;
            ReversedToggle.IsEnabled = proxyOper == null;
        }
    }
}
