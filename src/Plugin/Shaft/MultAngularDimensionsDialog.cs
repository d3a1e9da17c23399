/*
 * Builds and refreshes the input panel for the Mult shaft step type, whose body is a
 * MultAngularStepInput. The constructor fills one grid with the type selector, an entry-mode
 * selector, two diameters, length, side count and rotation angle. It also adds the start and end
 * binding frames and sets a precision of 0.001. UpdateData loads the step values and then runs
 * SetRanges, SetEnable and CheckParameters in that order, so limits and enabled states are set
 * before the checks. SetEnable uses the entry mode to decide which diameter is editable, and
 * Recalculate defers to the base before asking the body to recompute its input.
 */
using System;
using TFlex.Dialogs;
using TFlex.Gears.Plugin.Properties;

namespace TFlex.Gears.Plugin.Shaft
{
    internal class MultAngularDimensionsDialog : ShaftStepDimensionsBase
    {
        internal override ShaftStepTypes Type => ShaftStepTypes.Mult;
        /// <summary>
        /// These get-only properties are each assigned exactly once, in the constructor.
        /// </summary>
        internal NumericInputControl OuterDiameterNumeric { get; }
        internal NumericInputControl InternalDiameterNumeric { get; }
        internal NumericInputControl SideNumberNumeric { get; }
        internal NumericInputControl RotationAngleNumeric { get; }
        internal MultAngleEnterSelect MultAngleEnterSelect { get; }

        internal StaticTextControl InternalDiameterLabel { get; }
        internal StaticTextControl OuterDiameterLabel { get; }
        internal StaticTextControl SideNumberLabel { get; }
        internal StaticTextControl RotationAngleLabel { get; }
        internal StaticTextControl MultAngleEnterLabel { get; }

        public MultAngularDimensionsDialog(DialogEvents dialogEvents) : base(dialogEvents)
        {
            // Eight rows by two columns are allocated, but only rows 0 to 6 are filled below.
            var multAngularDimensionsGrid = new GridControl(
               "MultAngularDimensionsGrid",
               8,
               2);

            LCSCreation = new PointLCSDialog(dialogEvents);

            TypeSelect.UpdateData(ShaftStepTypes.Mult, false);
            SelectLabel = new StaticTextControl()
            {
                Label = Resources.IDS_Shaft_Geometry_StepType
            };
            InternalDiameterLabel = new StaticTextControl
            {
                Label = Resources.IDS_ShaftGeometry_MultInternalDiam,
            };
            OuterDiameterLabel = new StaticTextControl
            {
                Label = Resources.IDS_ShaftGeometry_MultOuterDiam,
            };
            SideNumberLabel = new StaticTextControl()
            {
                Label = Resources.IDS_ShaftGeometry_SideNumber
            };
            LengthLabel = new StaticTextControl()
            {
                Label = Resources.IDS_ShaftGeometry_CylinderLength
            };
            RotationAngleLabel = new StaticTextControl()
            {
                Label = Resources.IDS_ShaftGeometry_RotationAngle
            };
            MultAngleEnterLabel = new StaticTextControl()
            {
                Label = Resources.IDS_ShaftGeometry_MultEnterType
            };

            // The SelectedEnum of this entry-mode selector decides, in SetEnable, which of the two
            // diameters can be edited.
            MultAngleEnterSelect = new MultAngleEnterSelect();

            StartBindingGroup = new ShaftStepBindingFrame(dialogEvents, EdgeOfShaftStep.Start);
            EndBindingGroup = new ShaftStepBindingFrame(dialogEvents, EdgeOfShaftStep.End);
            InternalDiameterNumeric = dialogEvents.AddNumeric("");
            OuterDiameterNumeric = dialogEvents.AddNumeric("");
            SideNumberNumeric = dialogEvents.AddNumeric("");
            RotationAngleNumeric = dialogEvents.AddNumeric("");
            LengthNumeric = dialogEvents.AddNumeric("");

            // The side count accepts whole numbers only.
            SideNumberNumeric.IsIntegral = true;

            multAngularDimensionsGrid.SetControlsToGridRow(0, SelectLabel, TypeSelect);
            multAngularDimensionsGrid.SetControlsToGridRow(1, MultAngleEnterLabel, MultAngleEnterSelect);
            multAngularDimensionsGrid.SetControlsToGridRow(2, InternalDiameterLabel, InternalDiameterNumeric);
            multAngularDimensionsGrid.SetControlsToGridRow(3, OuterDiameterLabel, OuterDiameterNumeric);
            multAngularDimensionsGrid.SetControlsToGridRow(4, LengthLabel, LengthNumeric);
            multAngularDimensionsGrid.SetControlsToGridRow(5, SideNumberLabel, SideNumberNumeric);
            multAngularDimensionsGrid.SetControlsToGridRow(6, RotationAngleLabel, RotationAngleNumeric);

            multAngularDimensionsGrid.SetAutoWidth();

            Parent.Add(multAngularDimensionsGrid);
            Parent.Add(StartBindingGroup.Parent);
            Parent.Add(EndBindingGroup.Parent);

            // Only the two selectors are passed here; the numerics come from
            // dialogEvents.AddNumeric.
            dialogEvents.SubscribeControlsToChanges(TypeSelect, MultAngleEnterSelect);
            // Math.Pow(10, -3) is 0.001. The override below applies it to both diameters, the side
            // count and the rotation angle, but not to length.
            SetPrecision(Math.Pow(10, -3));
        }


        /// <summary>
        /// The type check comes before base.UpdateData, unlike in the bevel panel. For another body
        /// type, the base refresh is therefore skipped as well.
        /// </summary>
        internal override void UpdateData(ShaftDialogHandler handler)
        {
            if (!(handler.Shaft.CurrentStep.Body is MultAngularStepInput step)) return;

            base.UpdateData(handler);
            var save = handler.IsSaved;

            // The selector's UpdateData result is written back into the step. The model's entry
            // mode then follows whatever value the selector returns for the current save flag.
            step.MultAngleEnter = MultAngleEnterSelect.UpdateData(step.MultAngleEnter, save);

            InternalDiameterNumeric.UpdateData(step.InternalDiameter, save);
            OuterDiameterNumeric.UpdateData(step.OuterDiameter, save);
            SideNumberNumeric.UpdateData(step.SideNumber, save);
            RotationAngleNumeric.UpdateData(step.RotationAngle, save);
            LengthNumeric.UpdateData(step.Length, save);

            // Refresh order: binding frames, then ranges, then enabled states, and finally the
            // parameter checks against the freshly loaded values.
            StartBindingGroup.UpdateData(handler);
            EndBindingGroup.UpdateData(handler);
            SetRanges(handler);
            SetEnable(handler);
            CheckParameters(handler);
        }
        /// <summary>
        /// Returns early when there is no current step or the body is of another type. Otherwise it
        /// runs the base checks, then checks each numeric against its step value; length is not
        /// checked here.
        /// </summary>
        protected override void CheckParameters(ShaftDialogHandler handler)
        {
            var currentStep = handler.Shaft.CurrentStep;
            if (currentStep == null) return;
            if (!(currentStep.Body is MultAngularStepInput step)) return;

            base.CheckParameters(handler);

            ShaftUtils.CheckUserParameter(InternalDiameterNumeric, step.InternalDiameter);
            ShaftUtils.CheckUserParameter(OuterDiameterNumeric, step.OuterDiameter);
            ShaftUtils.CheckUserParameter(SideNumberNumeric, step.SideNumber);
            ShaftUtils.CheckUserParameter(RotationAngleNumeric, step.RotationAngle);
        }

        /// <summary>
        /// Ranges come from the shaft's hints-and-limits calculations, looked up by parameter, step
        /// Id and step location. Nothing changes when either the step or those calculations are
        /// null.
        /// </summary>
        protected override void SetRanges(ShaftDialogHandler handler)
        {
            var hintsAndLimitsCalculations = handler.Shaft.Input.Geometry.HintsAndLimits;
            ShaftStepInput currentStep = handler.Shaft.CurrentStep;

            if (currentStep == null || hintsAndLimitsCalculations == null) return;

            var innerDiameterCalculation =
                hintsAndLimitsCalculations.GetCalculation(
                    ShaftGeometryParameters.InternalDiameter,
                    currentStep.Id,
                    currentStep.StepLocationValue);
            var outerDiameterCalculation =
                hintsAndLimitsCalculations.GetCalculation(
                    ShaftGeometryParameters.OuterDiameter,
                    currentStep.Id,
                    currentStep.StepLocationValue);
            var lengthCalculation =
                hintsAndLimitsCalculations.GetCalculation(
                    ShaftGeometryParameters.StepLength,
                    currentStep.Id,
                    currentStep.StepLocationValue);
            var sideNumberCalculation =
                hintsAndLimitsCalculations.GetCalculation(
                    ShaftGeometryParameters.SideNumber,
                    currentStep.Id,
                    currentStep.StepLocationValue);

            // Only length also gets a hint text, and rotation angle gets no range here.
            InternalDiameterNumeric.Range = innerDiameterCalculation.Range;
            OuterDiameterNumeric.Range = outerDiameterCalculation.Range;
            LengthNumeric.Range = lengthCalculation.Range;
            LengthNumeric.HintText = lengthCalculation.Hint;
            SideNumberNumeric.Range = sideNumberCalculation.Range;
        }

        protected override void SetPrecision(double precision)
        {
            OuterDiameterNumeric.Precision = precision;
            InternalDiameterNumeric.Precision = precision;
            SideNumberNumeric.Precision = precision;
            RotationAngleNumeric.Precision = precision;
        }
        /// <summary>
        /// Reads Geometry.SelectedStep rather than the Shaft.CurrentStep used by the other methods.
        /// The base states are set first, then length is narrowed and the diameters are switched.
        /// </summary>
        protected override void SetEnable(ShaftDialogHandler handler)
        {
            base.SetEnable(handler);

            var multEnter = MultAngleEnterSelect.SelectedEnum;
            var currentStep = handler.Shaft.Input.Geometry.SelectedStep;

            bool isInternal = currentStep.StepLocationValue is StepLocation.Internal;
            // The step counts as associated only when both the start and end bindings have a
            // nonzero displayed object id; a single binding does not count.
            bool isAssociated = currentStep.Body.StartBindingInfo.DisplayedObjectId != 0 &&
                              currentStep.Body.EndBindingInfo.DisplayedObjectId != 0;

            // The &= operator can only turn length off, never back on. Example: an internal step
            // with Id 0 and no bindings gives true && (false || false), which is false, so length
            // is disabled. An external step keeps whatever state the base set.
            LengthNumeric.IsEnabled &= !isAssociated && (!isInternal || currentStep.Id != 0);

            // Any MultAngle value other than these two cases leaves both diameter numerics in
            // their current state.
            switch (multEnter)
            {
                case MultAngle.InnerDiameter:
                    OuterDiameterNumeric.IsEnabled = false;
                    InternalDiameterNumeric.IsEnabled = true;
                    break;
                case MultAngle.OuterDiameter:
                    OuterDiameterNumeric.IsEnabled = true;
                    InternalDiameterNumeric.IsEnabled = false;
                    break;
            }
        }
        /// <summary>
        /// Runs the base recalculation first. Only a MultAngularStepInput body then recomputes its
        /// input; a null step or another body type stops after the base call.
        /// </summary>
        public override void Recalculate(ShaftDialogHandler handler)
        {
            _ = handler.Shaft.CurrentStep;
            base.Recalculate(handler);

            if (!(handler.Shaft.CurrentStep?.Body is MultAngularStepInput step))
                return;

            step.RecalculateInput();
        }
    }
}
