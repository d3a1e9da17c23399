/*
 * Builds the input panel for a blind-hole shaft step and fills it from the shaft model. The
 * constructor creates the numeric inputs and the reversed-direction toggle. It lays out a
 * three-row grid of name, step type and direction, followed by the numeric inputs and the start
 * and end binding frames. UpdateData loads the current step's values into these controls, but only
 * when that step's body is a BlindHoleStepInput.
 */
using TFlex.Dialogs;
using TFlex.Gears.Plugin.Machinery;
using TFlex.Gears.Plugin.Shaft;

namespace TFlex.Gears.Plugin.Shaft
{
    class BlindHoleDimensionsDialog : ShaftStepDimensionsBase
    {
        internal override ShaftStepTypes Type { get { return ShaftStepTypes.BlindHole; } }
        internal NumericInputControl DiameterNumeric { get; }
        internal StaticTextControl DiameterLabel { get; }
        internal NumericInputControl CylinderLengthNumeric { get; }
        internal StaticTextControl CylinderLengthLabel { get; }
        internal NumericInputControl ConeHeightNumeric { get; }
        internal StaticTextControl ConeHeightLabel { get; }
        internal NumericInputControl ConeAngleNumeric { get; }
        internal StaticTextControl ConeAngleLabel { get; }
        internal ToggleControl ReversedToggle { get; }
        internal StaticTextControl ReversedLabel { get; }
        public BlindHoleDimensionsDialog(DialogEvents dialogEvents)
        {
            // This constructor assigns Parent and StepName itself before any control is added to
            // them.
            Parent = new GroupControl();
            StepName = new NameInputControl(string.Empty);
            GridControl gridFirstRow = new GridControl("BlindHoleDimensionsGrid", 3, 2);

            TypeSelect.UpdateData(ShaftStepTypes.BlindHole, false);
            SelectLabel = new StaticTextControl() { Label = Properties.Resources.IDS_Shaft_Geometry_StepType };

            DiameterNumeric = dialogEvents.AddNumeric(Properties.Resources.IDS_ShaftGeometry_CylinderDiameter);
            CylinderLengthNumeric = dialogEvents.AddNumeric(Properties.Resources.IDS_SplineJoint_BlindHole_MainDiameterLength);
            ConeAngleNumeric = dialogEvents.AddNumeric(Properties.Resources.IDS_ShaftGeometry_ConeAngle);
            ConeHeightNumeric = dialogEvents.AddNumeric(Properties.Resources.IDS_ShaftGeometry_CylinderDiameter);
            LengthNumeric = dialogEvents.AddNumeric(Properties.Resources.IDS_SplineJoint_MainParams_ShaftEnd);
            ReversedToggle = new ToggleControl();
            ReversedLabel = new StaticTextControl() { Label = Properties.Resources.IDS_Shaft_Geometry_ReversedDirection };

            StartBindingGroup = new ShaftStepBindingFrame(dialogEvents, EdgeOfShaftStep.Start);
            EndBindingGroup = new ShaftStepBindingFrame(dialogEvents, EdgeOfShaftStep.End);

            // Only these three controls are subscribed here; the numeric inputs are obtained
            // through dialogEvents.AddNumeric.
            dialogEvents.SubscribeControlsToChanges(TypeSelect, StepName, ReversedToggle);

            StaticTextControl nameLabel = new StaticTextControl() { Label = Properties.Resources.IDS_ShaftStepName };

            // Each grid row puts a label in column 0 and its control in column 1, filling all
            // three rows of the 3-by-2 grid.
            gridFirstRow.SetControlsToGridRow(0, nameLabel, StepName);
            gridFirstRow.SetControlsToGridRow(1, SelectLabel, TypeSelect);
            gridFirstRow.SetControlsToGridRow(2, ReversedLabel, ReversedToggle);
            gridFirstRow.SetAutoWidth(0);
            Parent.Add(gridFirstRow);

            Parent.Add(DiameterNumeric);
            Parent.Add(LengthNumeric);
            Parent.Add(new SeparatorControl());
            Parent.Add(CylinderLengthNumeric);
            Parent.Add(ConeAngleNumeric);
            Parent.Add(StartBindingGroup.Parent);
            Parent.Add(EndBindingGroup.Parent);
        }
        /// <summary>
        /// Base data is refreshed first. If the step body is not a BlindHoleStepInput, the method
        /// returns and the blind-hole controls keep whatever they last showed.
        /// </summary>
        internal override void UpdateData(ShaftDialogHandler handler)
        {
            base.UpdateData(handler);
            ShaftStepInput selected = handler.Shaft.CurrentStep;
            bool isSaved = handler.IsSaved;
            if (!(selected.Body is BlindHoleStepInput data))
                return;
            DiameterNumeric.UpdateData(data.Diameter, isSaved);
            LengthNumeric.UpdateData(data.Length, isSaved);
            CylinderLengthNumeric.UpdateData(data.DiameterLength, isSaved);
            ConeAngleNumeric.UpdateData(data.ConeAngle, isSaved);
            // Unlike the numeric inputs, the toggle is loaded without the saved flag.
            ReversedToggle.Load(data.IsReversed);
        }
    }
}
