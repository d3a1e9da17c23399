/*
 * Builds and refreshes the input panel for a center-hole shaft step. The constructor creates one
 * numeric input per dimension through the dialog events object and subscribes the selectors, the
 * name box and the toggle to change notifications. It then lays every control out, in a fixed
 * order, inside one group. UpdateData reads the current step from the handler's shaft, loads each
 * value into its control and writes the standard settled on by the standard selector back into the
 * step data. Visibility and then enabled state are rebuilt from that standard: the eighteen
 * numeric inputs are first reset, and a switch on the standard reveals or disables the subset it
 * uses.
 */
using System;
using TFlex.Dialogs;
using TFlex.Gears.Plugin.Shaft;
using TFlex.Gears.Plugin.Machinery;
using TFlex.Gears.Plugin.Properties;

namespace TFlex.Gears.Plugin.Shaft
{
    /// <summary>
    /// Panel for one center-hole step; the base class supplies Parent, StepName, TypeSelect,
    /// SelectLabel, LengthNumeric and the two binding groups, and the constructor assigns all of
    /// these except TypeSelect.
    /// </summary>
    internal class CenterHoleDimensionsDialog : ShaftStepDimensionsBase
    {
        /// <summary>
        /// Reports the same step type that the constructor preselects in TypeSelect, so the panel
        /// and its type selector agree.
        /// </summary>
        internal override ShaftStepTypes Type => ShaftStepTypes.CenterHoleStepInput;

        /// <summary>
        /// Loaded from data.Diameter_D; every standard that UpdateEnable lists makes it read-only,
        /// while GOST14034 forms F, H and R and Din322_1FormR leave it editable.
        /// </summary>
        internal NumericInputControl DiameterNumeric { get; }
        /// <summary>
        /// The only diameter placed above the separator, beside the length; every GOST14034 form
        /// shows it and no Din322_1 form does.
        /// </summary>
        internal NumericInputControl Diameter_dNumeric { get; }
        internal NumericInputControl Diameter_d1Numeric { get; }
        internal NumericInputControl Diameter_d2Numeric { get; }
        internal NumericInputControl Diameter_d3Numeric { get; }
        internal NumericInputControl Diameter_d4Numeric { get; }
        /// <summary>
        /// Diameter_d4Numeric and Diameter_d5Numeric are revealed only for Din322_1FormC.
        /// </summary>
        internal NumericInputControl Diameter_d5Numeric { get; }
        internal NumericInputControl Length_lNumeric { get; }
        internal NumericInputControl Length_l1Numeric { get; }
        internal NumericInputControl Length_l2Numeric { get; }
        internal NumericInputControl Length_l3Numeric { get; }
        internal NumericInputControl Alpha { get; }
        internal NumericInputControl Alpha1 { get; }
        internal NumericInputControl Alpha2 { get; }
        internal NumericInputControl Alpha3 { get; }
        internal NumericInputControl BottomAngle { get; }
        internal NumericInputControl Rounding { get; }
        /// <summary>
        /// Revealed only for the Din322_1 forms B, C and R.
        /// </summary>
        internal NumericInputControl Depth_b { get; }
       

        /// <summary>
        /// Loaded from data.IsReversed and left out of HideAll and EnableAll, so neither the
        /// visibility switch nor the enable switch hides or disables it.
        /// </summary>
        internal ToggleControl ReversedToggle { get; }
        /// <summary>
        /// Loaded from data.StandardData in UpdateData; unlike CenterHoleTypeSelect, the value its
        /// UpdateData returns is not kept.
        /// </summary>
        internal ShaftCenterHoleSelect SizetypeSelect { get; } = new ShaftCenterHoleSelect();
        /// <summary>
        /// Its UpdateData returns the standard it settled on, and that value overwrites
        /// data.SelectedStandard, which both visibility and enable switches then read.
        /// </summary>
        internal CenterHoleStandardSelect CenterHoleTypeSelect { get; } = new CenterHoleStandardSelect();

        /// <summary>
        /// Creates every control before placing any; the order of the Parent.Add calls at the end
        /// fixes the on-screen order, and the second AddNumeric argument is false only for
        /// DiameterNumeric, LengthNumeric and Diameter_d1Numeric.
        /// </summary>
        public CenterHoleDimensionsDialog(DialogEvents dialogEvents)
        {
            // Parent must exist before the Add calls below, and StepName before the grid row and
            // the subscription list that reference it.
            Parent = new GroupControl();
            StepName = new NameInputControl(string.Empty);
            var mainParamsGrid = new GridControl("BlindHoleDimensionsGrid", 3, 2);

            // Preselects the center-hole step type, matching the Type override.
            TypeSelect.UpdateData(ShaftStepTypes.CenterHoleStepInput, false);
            SelectLabel = new StaticTextControl() { Label = Resources.IDS_Shaft_Geometry_StepType };
            DiameterNumeric = dialogEvents.AddNumeric(Resources.IDS_ShaftGeometry_CylinderDiameter, false);
            LengthNumeric = dialogEvents.AddNumeric(Resources.IDS_SplineJoint_MainParams_ShaftEnd, false);
            Diameter_dNumeric = dialogEvents.AddNumeric(Resources.IDS_ShaftGeometry_CenterHole_Diameter_d, true);
            Diameter_d1Numeric = dialogEvents.AddNumeric(Resources.IDS_ShaftGeometry_CenterHole_Diameter_d1, false);
            Diameter_d2Numeric = dialogEvents.AddNumeric(Resources.IDS_ShaftGeometry_CenterHole_Diameter_d2, true);
            Diameter_d3Numeric = dialogEvents.AddNumeric(Resources.IDS_ShaftGeometry_CenterHole_Diameter_d3, true);
            Diameter_d4Numeric = dialogEvents.AddNumeric(Resources.IDS_ShaftGeometry_CenterHole_Diameter_d3, true);
            Diameter_d5Numeric = dialogEvents.AddNumeric(Resources.IDS_ShaftGeometry_CenterHole_Diameter_d3, true);
            Length_lNumeric = dialogEvents.AddNumeric(Resources.IDS_ShaftGeometry_CenterHole_Length_l, true);
            Length_l1Numeric = dialogEvents.AddNumeric(Resources.IDS_ShaftGeometry_CenterHole_Length_l1, true);
            Length_l2Numeric = dialogEvents.AddNumeric(Resources.IDS_ShaftGeometry_CenterHole_Length_l2, true);
            Length_l3Numeric = dialogEvents.AddNumeric(Resources.IDS_ShaftGeometry_CenterHole_Length_l3, true);
            Alpha = dialogEvents.AddNumeric(Resources.IDS_ShaftGeometry_CenterHole_AngleAlpha, true);
            // Alpha1 to Alpha3 reuse the alpha label with a digit appended, so each angle reads as
            // the base label followed by 1, 2 or 3.
            Alpha1 = dialogEvents.AddNumeric(Resources.IDS_ShaftGeometry_CenterHole_AngleAlpha + "1", true);
            Alpha2 = dialogEvents.AddNumeric(Resources.IDS_ShaftGeometry_CenterHole_AngleAlpha + "2", true);
            Alpha3 = dialogEvents.AddNumeric(Resources.IDS_ShaftGeometry_CenterHole_AngleAlpha + "3", true);
            // Falls back to an empty label if the resource lookup returns null.
            Depth_b = dialogEvents.AddNumeric(Resources.IDS_ShaftGeometry_CenterHole_Length_l ?? "", true);
            BottomAngle = dialogEvents.AddNumeric(Resources.IDS_ShaftGeometry_CenterHoleCutterAngle, true);   
            ReversedToggle = new ToggleControl() { Label = Resources.IDS_Shaft_Geometry_ReversedDirection };
            // One binding frame per edge of the step; their Parent groups are added last, so they
            // sit below every dimension input.
            StartBindingGroup = new ShaftStepBindingFrame(dialogEvents, EdgeOfShaftStep.Start);
            EndBindingGroup = new ShaftStepBindingFrame(dialogEvents, EdgeOfShaftStep.End);
            // Only these five controls are passed for change subscription; the numeric inputs from
            // AddNumeric are not in this list.
            dialogEvents.SubscribeControlsToChanges(new BaseControl[] { TypeSelect, StepName, ReversedToggle, SizetypeSelect, CenterHoleTypeSelect });

            var name = new StaticTextControl() { Label = Resources.IDS_ShaftStepName };
            // Row 0 pairs the name label with the name box, row 1 the type label with the type
            // selector.
            mainParamsGrid.SetControlsToGridRow(0, new BaseControl[] { name, StepName });
            mainParamsGrid.SetControlsToGridRow(1, new BaseControl[] { SelectLabel, TypeSelect });
            mainParamsGrid.SetAutoWidth(0);
            // Placement order: name/type grid, standard selector, size selector, d and length, a
            // separator, the direction toggle, then the remaining diameters, lengths, depth and
            // angles.
            Parent.Add(mainParamsGrid);
            Parent.Add(CenterHoleTypeSelect);
            Parent.Add(SizetypeSelect);
            Parent.Add(Diameter_dNumeric);
            Parent.Add(LengthNumeric);
            Parent.Add(new SeparatorControl());
            Parent.Add(ReversedToggle);   
            Parent.Add(DiameterNumeric);
            Parent.Add(Diameter_d1Numeric);
            Parent.Add(Diameter_d2Numeric);
            Parent.Add(Diameter_d3Numeric);
            Parent.Add(Diameter_d4Numeric);
            Parent.Add(Diameter_d5Numeric);
            Parent.Add(Length_lNumeric);
            Parent.Add(Length_l1Numeric);
            Parent.Add(Length_l2Numeric);
            Parent.Add(Length_l3Numeric);
            Parent.Add(Depth_b);
            Parent.Add(Alpha);
            Parent.Add(Alpha1);
            Parent.Add(Alpha2);
            Parent.Add(Alpha3);
            Parent.Add(BottomAngle);

            // Binding groups go in after all dimension inputs, so hiding inputs per standard never
            // moves them above a dimension.
            Parent.Add(StartBindingGroup.Parent);
            Parent.Add(EndBindingGroup.Parent);
        }
        /// <summary>
        /// Runs the base refresh first, then returns early if the current step body is not a
        /// CenterHoleStepInput, leaving this panel's controls as they were; otherwise every control
        /// receives the handler's IsSaved flag along with its value.
        /// </summary>
        internal override void UpdateData(ShaftDialogHandler handler)
        {
            base.UpdateData(handler);
            var shaftStepInput = handler.Shaft.CurrentStep;
            bool isSaved = handler.IsSaved;
            if (!(shaftStepInput.Body is CenterHoleStepInput data))
                return;

            // Both selectors load before the numerics, and the standard they settle on is what the
            // visibility and enable switches read at the end.
            SizetypeSelect.UpdateData(data.StandardData, isSaved);
            // Writing back the returned value keeps data.SelectedStandard equal to what the
            // selector shows.
            data.SelectedStandard = CenterHoleTypeSelect.UpdateData(data.SelectedStandard, isSaved);
            // Each numeric is loaded from the matching field of the step data; Diameter_D goes to
            // DiameterNumeric.
            LengthNumeric.UpdateData(data.Length, isSaved);
            DiameterNumeric.UpdateData(data.Diameter_D, isSaved);
            Diameter_dNumeric.UpdateData(data.Diameter_d, isSaved);
            Diameter_d1Numeric.UpdateData(data.Diameter_d1, isSaved);
            Diameter_d2Numeric.UpdateData(data.Diameter_d2, isSaved);
            Diameter_d3Numeric.UpdateData(data.Diameter_d3, isSaved);
            Diameter_d4Numeric.UpdateData(data.Diameter_d4, isSaved);
            Diameter_d5Numeric.UpdateData(data.Diameter_d5, isSaved);
            Length_lNumeric.UpdateData(data.Length_l, isSaved);
            Length_l1Numeric.UpdateData(data.Length_l1, isSaved);
            Length_l2Numeric.UpdateData(data.Length_l2, isSaved);
            Length_l3Numeric.UpdateData(data.Length_l3, isSaved);
            Alpha.UpdateData(data.Alpha, isSaved);
            Alpha1.UpdateData(data.Alpha1, isSaved);
            Alpha2.UpdateData(data.Alpha2, isSaved);
            Alpha3.UpdateData(data.Alpha3, isSaved);
            BottomAngle.UpdateData(data.BottomAngle, isSaved);
            Depth_b.UpdateData(data.Depth_b, isSaved);
            


            // The toggle is loaded with Load and without the isSaved flag, unlike the numeric
            // inputs.
            ReversedToggle.Load(data.IsReversed);

            // Visibility is set before enabled state; both switches use data.SelectedStandard as
            // updated above.
            UpdateVisible(data);
            UpdateEnable(data);
        }
        /// <summary>
        /// Starts from everything enabled, makes LengthNumeric read-only, then disables more inputs
        /// per standard and sets LockMode to Never on some of them; for example Din322_1FormB
        /// disables D, l, l1, l2, l3 and Alpha3 and turns LengthNumeric back on.
        /// </summary>
        private void UpdateEnable(CenterHoleStepInput data)
        {
            EnableAll();
            // LengthNumeric stays read-only unless a case turns it back on; only Din322_1FormB and
            // Din322_1FormC do so.
            LengthNumeric.IsEnabled = false;
            switch (data.SelectedStandard)
            {
                case CenterHoleStandardTypes.GOST14034FormA:
                    DiameterNumeric.IsEnabled = false;
                    Diameter_d1Numeric.IsEnabled = false;
                    break;
                // Of the three inputs disabled here, only d2 also gets LockMode Never.
                case CenterHoleStandardTypes.GOST14034FormB:
                    DiameterNumeric.IsEnabled = false;
                    Diameter_d1Numeric.IsEnabled = false;
                    Diameter_d2Numeric.IsEnabled = false;
                    Diameter_d2Numeric.LockMode = ToolVisibility.Never;
                    break;
                case CenterHoleStandardTypes.GOST14034FormT:
                    DiameterNumeric.IsEnabled = false;
                    Diameter_d1Numeric.IsEnabled = false;
                    Diameter_d2Numeric.IsEnabled = false;

                    DiameterNumeric.LockMode = ToolVisibility.Never;
                    Diameter_d1Numeric.LockMode = ToolVisibility.Never;
                    Diameter_d2Numeric.LockMode = ToolVisibility.Never;
                    break;
                // d2 is disabled here although UpdateVisible keeps it hidden for this form; only D
                // and d1 get LockMode Never.
                case CenterHoleStandardTypes.GOST14034FormC:
                    DiameterNumeric.IsEnabled = false;
                    Diameter_d1Numeric.IsEnabled = false;
                    Diameter_d2Numeric.IsEnabled = false;

                    DiameterNumeric.LockMode = ToolVisibility.Never;
                    Diameter_d1Numeric.LockMode = ToolVisibility.Never;
                    break;
                // Same disabled set and LockMode settings as GOST14034FormT.
                case CenterHoleStandardTypes.GOST14034FormE:
                    DiameterNumeric.IsEnabled = false;
                    Diameter_d1Numeric.IsEnabled = false;
                    Diameter_d2Numeric.IsEnabled = false;

                    DiameterNumeric.LockMode = ToolVisibility.Never;
                    Diameter_d1Numeric.LockMode = ToolVisibility.Never;
                    Diameter_d2Numeric.LockMode =ToolVisibility.Never;
                    break;
                // Din322_1FormA leaves d1 editable and disables D, l and l1 instead.
                case CenterHoleStandardTypes.Din322_1FormA:
                    DiameterNumeric.IsEnabled = false;
                    Length_lNumeric.IsEnabled = false;
                    Length_l1Numeric.IsEnabled = false;

                    Length_lNumeric.LockMode = ToolVisibility.Never;
                    Length_l1Numeric.LockMode = ToolVisibility.Never;
                    DiameterNumeric.LockMode = ToolVisibility.Never;
                    break;
                case CenterHoleStandardTypes.Din322_1FormB:
                    DiameterNumeric.IsEnabled = false;
                    Length_lNumeric.IsEnabled = false;
                    Length_l1Numeric.IsEnabled = false;
                    Length_l2Numeric.IsEnabled = false;
                    Length_l3Numeric.IsEnabled = false;
                    Alpha3.IsEnabled = false;
                    LengthNumeric.IsEnabled = true;

                    DiameterNumeric.LockMode = ToolVisibility.Never;
                    Length_lNumeric.LockMode = ToolVisibility.Never;
                    Length_l1Numeric.LockMode = ToolVisibility.Never;
                    Length_l2Numeric.LockMode = ToolVisibility.Never;
                    Length_l3Numeric.LockMode = ToolVisibility.Never ;
                    Alpha3.LockMode = ToolVisibility.Never;
                    break;
                // Same settings as Din322_1FormB.
                case CenterHoleStandardTypes.Din322_1FormC:
                    DiameterNumeric.IsEnabled = false;
                    Length_lNumeric.IsEnabled = false;
                    Length_l1Numeric.IsEnabled = false;
                    Length_l2Numeric.IsEnabled = false;
                    Length_l3Numeric.IsEnabled = false;
                    Alpha3.IsEnabled = false;
                    LengthNumeric.IsEnabled = true;

                    DiameterNumeric.LockMode = ToolVisibility.Never;
                    Length_lNumeric.LockMode = ToolVisibility.Never;
                    Length_l1Numeric.LockMode = ToolVisibility.Never;
                    Length_l2Numeric.LockMode = ToolVisibility.Never;
                    Length_l3Numeric.LockMode = ToolVisibility.Never;
                    Alpha3.LockMode = ToolVisibility.Never;
                    break;
                // Standards not listed here, such as GOST14034 forms F, H and R and Din322_1FormR,
                // keep every numeric enabled except LengthNumeric.
                default:
                    break;
            }
        }

        /// <summary>
        /// Resets the same eighteen inputs that HideAll hides; a new numeric input must be added to
        /// both lists, or it keeps the state left by the previous standard.
        /// </summary>
        private void EnableAll()
        {
            foreach (var control in new[] { Diameter_dNumeric, LengthNumeric, DiameterNumeric, Diameter_d1Numeric, Diameter_d2Numeric, Diameter_d3Numeric,
                Diameter_d4Numeric, Diameter_d5Numeric, Length_lNumeric, Length_l1Numeric, Length_l2Numeric, Length_l3Numeric, Depth_b, Alpha, Alpha1, Alpha2, Alpha3, BottomAngle})
                control.IsEnabled = true;
        }

        /// <summary>
        /// Hides all eighteen inputs, then reveals the subset for the selected standard;
        /// GOST14034FormA, for example, reveals eight: Length, D, d, d1, l, l1, Alpha and
        /// BottomAngle, and a standard with no case leaves all of them hidden.
        /// </summary>
        public void UpdateVisible(CenterHoleStepInput data)
        {
            HideAll();

            switch (data.SelectedStandard)
            {
                case CenterHoleStandardTypes.GOST14034FormA:
                    LengthNumeric.IsVisible = true;
                    DiameterNumeric.IsVisible = true;
                    Diameter_dNumeric.IsVisible = true;
                    Diameter_d1Numeric.IsVisible = true;
                    Length_lNumeric.IsVisible = true;
                    Length_l1Numeric.IsVisible = true;
                    Alpha.IsVisible = true;
                    BottomAngle.IsVisible = true;
                    break;
                // Form B adds d2, l2 and Alpha1 to the Form A set, and Form E reveals this same
                // set.
                case CenterHoleStandardTypes.GOST14034FormB:
                    LengthNumeric.IsVisible = true;
                    DiameterNumeric.IsVisible = true;
                    Diameter_dNumeric.IsVisible = true;
                    Diameter_d1Numeric.IsVisible = true;
                    Diameter_d2Numeric.IsVisible = true;
                    Length_lNumeric.IsVisible = true;
                    Length_l1Numeric.IsVisible = true;
                    Length_l2Numeric.IsVisible = true;
                    Alpha.IsVisible = true;
                    Alpha1.IsVisible = true;
                    BottomAngle.IsVisible = true;
                    break;
                // Form T extends the Form B set with d3 and l3.
                case CenterHoleStandardTypes.GOST14034FormT:
                    LengthNumeric.IsVisible = true;
                    DiameterNumeric.IsVisible = true;
                    Diameter_dNumeric.IsVisible = true;
                    Diameter_d1Numeric.IsVisible = true;
                    Diameter_d2Numeric.IsVisible = true;
                    Diameter_d3Numeric.IsVisible = true;
                    Length_lNumeric.IsVisible = true;
                    Length_l1Numeric.IsVisible = true;
                    Length_l2Numeric.IsVisible = true;
                    Length_l3Numeric.IsVisible = true;
                    Alpha.IsVisible = true;
                    Alpha1.IsVisible = true;
                    BottomAngle.IsVisible = true;
                    break;
                case CenterHoleStandardTypes.GOST14034FormC:
                    LengthNumeric.IsVisible = true;
                    DiameterNumeric.IsVisible = true;
                    Diameter_dNumeric.IsVisible = true;
                    Diameter_d1Numeric.IsVisible = true;
                    Length_lNumeric.IsVisible = true;
                    Length_l1Numeric.IsVisible = true;
                    Alpha.IsVisible = true;
                    BottomAngle.IsVisible = true;
                    break;
                case CenterHoleStandardTypes.GOST14034FormE:
                    LengthNumeric.IsVisible = true;
                    DiameterNumeric.IsVisible = true;
                    Diameter_dNumeric.IsVisible = true;
                    Diameter_d1Numeric.IsVisible = true;
                    Diameter_d2Numeric.IsVisible = true;
                    Length_lNumeric.IsVisible = true;
                    Length_l1Numeric.IsVisible = true;
                    Length_l2Numeric.IsVisible = true;
                    Alpha.IsVisible = true;
                    Alpha1.IsVisible = true;
                    BottomAngle.IsVisible = true;
                    break;
                // Forms F and H reveal the same inputs as Form T except Alpha and Alpha1.
                case CenterHoleStandardTypes.GOST14034FormF:
                    LengthNumeric.IsVisible = true;
                    DiameterNumeric.IsVisible = true;
                    Diameter_dNumeric.IsVisible = true;
                    Diameter_d1Numeric.IsVisible = true;
                    Diameter_d2Numeric.IsVisible = true;
                    Diameter_d3Numeric.IsVisible = true;
                    Length_lNumeric.IsVisible = true;
                    Length_l1Numeric.IsVisible = true;
                    Length_l2Numeric.IsVisible = true;
                    Length_l3Numeric.IsVisible = true;
                    BottomAngle.IsVisible = true;
                    break;
                case CenterHoleStandardTypes.GOST14034FormH:
                    LengthNumeric.IsVisible = true;
                    DiameterNumeric.IsVisible = true;
                    Diameter_dNumeric.IsVisible = true;
                    Diameter_d1Numeric.IsVisible = true;
                    Diameter_d2Numeric.IsVisible = true;
                    Diameter_d3Numeric.IsVisible = true;
                    Length_lNumeric.IsVisible = true;
                    Length_l1Numeric.IsVisible = true;
                    Length_l2Numeric.IsVisible = true;
                    Length_l3Numeric.IsVisible = true;
                    BottomAngle.IsVisible = true;
                    break;
                // Form R reveals Length, D, d, d1, l, BottomAngle and Alpha, and the extra input
                // is touched only when it is not null.
                case CenterHoleStandardTypes.GOST14034FormR:
                    LengthNumeric.IsVisible = true;
                    DiameterNumeric.IsVisible = true;
                    Diameter_dNumeric.IsVisible = true;
                    Diameter_d1Numeric.IsVisible = true;
                    Length_lNumeric.IsVisible = true;
                    BottomAngle.IsVisible = true;
                    Alpha.IsVisible = true;
                    if (Rounding != null)
                        Rounding.IsVisible = true;
                    break;
                // Din322_1 forms show d2 while hiding d; in Form A d2 stays editable because
                // UpdateEnable does not disable it here.
                case CenterHoleStandardTypes.Din322_1FormA:
                    LengthNumeric.IsVisible = true;
                    DiameterNumeric.IsVisible = true;  
                    Diameter_d1Numeric.IsVisible = true;
                    Diameter_d2Numeric.IsVisible = true;
                    Length_lNumeric.IsVisible = true;
                    Length_l1Numeric.IsVisible = true;
                    Alpha.IsVisible = true;         
                    BottomAngle.IsVisible = true;
                    break;
                // Din322_1FormB shows Alpha1 to Alpha3 and Depth_b but neither Alpha nor
                // BottomAngle.
                case CenterHoleStandardTypes.Din322_1FormB:
                    LengthNumeric.IsVisible = true;
                    DiameterNumeric.IsVisible = true;
                    Diameter_d1Numeric.IsVisible = true;
                    Diameter_d2Numeric.IsVisible = true;
                    Diameter_d3Numeric.IsVisible = true;
                    Depth_b.IsVisible = true;
                    Length_lNumeric.IsVisible = true;
                    Length_l1Numeric.IsVisible = true;
                    Length_l2Numeric.IsVisible = true;
                    Length_l3Numeric.IsVisible = true;
                    Alpha1.IsVisible = true;    
                    Alpha2.IsVisible = true;
                    Alpha3.IsVisible = true;
                    break;
                // Differs from Din322_1FormB by showing d4 and d5 in place of d3 and l3.
                case CenterHoleStandardTypes.Din322_1FormC:
                    LengthNumeric.IsVisible = true;
                    DiameterNumeric.IsVisible = true;
                    Diameter_d1Numeric.IsVisible = true;
                    Diameter_d2Numeric.IsVisible = true;
                    Diameter_d4Numeric.IsVisible = true;
                    Diameter_d5Numeric.IsVisible = true;
                    Depth_b.IsVisible = true;
                    Length_lNumeric.IsVisible = true;
                    Length_l1Numeric.IsVisible = true;
                    Length_l2Numeric.IsVisible = true;
                    Alpha1.IsVisible = true;
                    Alpha2.IsVisible = true;
                    Alpha3.IsVisible = true;
                    break;
                // The smallest set, six inputs: Length, D, d1, d2, Depth_b and l; since
                // UpdateEnable has no case for it, all are editable except Length.
                case CenterHoleStandardTypes.Din322_1FormR:
                    LengthNumeric.IsVisible = true;
                    DiameterNumeric.IsVisible = true;
                    Diameter_d1Numeric.IsVisible = true;
                    Diameter_d2Numeric.IsVisible = true;
                    Depth_b.IsVisible = true;
                    Length_lNumeric.IsVisible = true;
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// Uses the same eighteen-input list as EnableAll.
        /// </summary>
        private void HideAll()
        {
            foreach (var control in new[] { Diameter_dNumeric, LengthNumeric, DiameterNumeric, Diameter_d1Numeric, Diameter_d2Numeric, Diameter_d3Numeric,
                Diameter_d4Numeric, Diameter_d5Numeric, Length_lNumeric, Length_l1Numeric, Length_l2Numeric, Length_l3Numeric, Depth_b, Alpha, Alpha1, Alpha2, Alpha3, BottomAngle})
                control.IsVisible = false;
        }
    }
}
