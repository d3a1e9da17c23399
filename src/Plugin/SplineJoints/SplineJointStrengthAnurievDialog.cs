/*
 * Builds the property tabs of a spline-joint strength dialog for the StressCalcAnuriev calculation
 * method, with one nested group class per tab: geometry, material, loads, working condition,
 * stress and results. The constructor creates every group with the same DialogEvents instance, and
 * SetupPropertiesWindow adds each group's Parent control as a tab. UpdateData passes the dialog
 * handler to every group in turn. Each group casts the handler's strength calculation method to
 * StressCalcAnuriev and does nothing when it is another method. Each group then passes the
 * handler's IsSaved flag, or a fixed false, along with the input or output values to its controls.
 */
using System;
using System.Windows;
using TFlex.Command;
using TFlex.Dialogs;
using TFlex.Gears.Plugin.Properties;
using TFlex.Gears.Plugin.Spline;
using TFlex.Model.Units;

namespace TFlex.Gears.Plugin.SplineJoints
{
    /// <summary>
    /// Adds the Anuriev-specific tabs on top of whatever SplineJointStrengthDialog sets up. The six
    /// group objects are created once in the constructor and reused for every refresh.
    /// </summary>
    internal class SplineJointStrengthAnurievDialog : SplineJointStrengthDialog
    {
        public GeometryData Geometry { get; }

        public MaterialProperties Material { get; }

        public LoadsData Loads { get; }

        public WorkingConditionData WorkingCondition { get; }

        public StressData Stress { get; }

        public ResultData Results { get; }

        internal SplineJointStrengthAnurievDialog() : base()
        {
            // Every group gets the same DialogEvents, so controls on all six tabs report changes
            // through one subscription channel.
            Geometry = new GeometryData(DialogEvents);
            Material = new MaterialProperties(DialogEvents);
            Loads = new LoadsData(DialogEvents);
            WorkingCondition = new WorkingConditionData(DialogEvents);
            Stress = new StressData(DialogEvents);
            Results = new ResultData(DialogEvents);
        }

        internal override void UpdateData(SplineJointDialogHandler dialogHandler)
        {
            // The base class is refreshed before any of the Anuriev groups.
            base.UpdateData(dialogHandler);

            // The four input groups are handled first. Stress and Results, which only display
            // values, come last.
            Geometry.UpdateData(dialogHandler);
            Loads.UpdateData(dialogHandler);
            WorkingCondition.UpdateData(dialogHandler);
            Material.UpdateData(dialogHandler);
            Stress.UpdateData(dialogHandler);
            Results.UpdateData(dialogHandler);
        }

        internal override void SetupPropertiesWindow(PropertiesWindow window)
        {
            base.SetupPropertiesWindow(window);

            // Tabs appear in the order of these calls. The identifiers such as StrengthGeometryId
            // are not defined in this class. The working-condition tab is titled with the
            // strength-factor resource string rather than a WorkingCondition title.
            window.AppendTab(StrengthGeometryId, Geometry.Parent, Resources.IDS_SplineJoint_Strength_Geometry_Title);
            window.AppendTab(MaterialId, Material.Parent, Resources.IDS_SplineJoint_Strength_Material_Title);
            window.AppendTab(LoadsId, Loads.Parent, Resources.IDS_SplineJoint_Strength_Loads_Title);
            window.AppendTab(WorkingConditionId, WorkingCondition.Parent, Resources.IDS_SplineJoint_MainParams_StrengthFactor);
            window.AppendTab(StressId, Stress.Parent, Resources.IDS_SplineJoint_Strength_Stress_Title);
            window.AppendTab(ResultsId, Results.Parent, Resources.IDS_SplineJoint_Strength_Results_Title);

            return;
        }

        /// <summary>
        /// Shows the acting bearing stress from the calculation output and the allowed stress from
        /// the material input, both in megapascals. Both controls are read-only.
        /// </summary>
        internal class StressData
        {
            internal NumericInputControl ActingBearingStress { get; }

            internal NumericInputControl AllowedStress_sigmasm { get; }

            internal GroupControl Parent = new GroupControl();

            public StressData(DialogEvents dialogEvents)
            {
                ActingBearingStress = Parent.Add(AddReadonly(Resources.IDS_SplineJoint_Strength_Stress_ActingBearingStress,
                    StandardUnits.Pressure.Megapascal));

                AllowedStress_sigmasm = Parent.Add(AddReadonly(Resources.IDS_SplineJoint_Strength_Stress_AllowedStress_sigmasm,
                    StandardUnits.Pressure.Megapascal));
            }

            /// <summary>
            /// The controls are disabled and never passed to DialogEvents, so the user cannot edit
            /// them and they raise no change notifications.
            /// </summary>
            private static NumericInputControl AddReadonly(string label, Unit unit) => new NumericInputControl
            {
                Label = label,
                IsEnabled = false,
                Unit = unit
            };

            public void UpdateData(SplineJointDialogHandler dialogHandler)
            {
                // The as-cast yields null for any other calculation method, and the method then
                // leaves the controls untouched.
                var stressCalc = dialogHandler.Input.StrengthInput.CalculationMethod as StressCalcAnuriev;

                if (stressCalc is null)
                {
                    return;
                }

                var isDataStored = dialogHandler.IsSaved;

                var material = stressCalc.Input.Material;

                var output = stressCalc.Output;

                // Both controls get false instead of dialogHandler.IsSaved, unlike the controls in
                // the input groups.
                ActingBearingStress.UpdateData(output.ActingBearingStress, false);
                // This is the same material value that MaterialProperties binds to its editable
                // MaxStess field, shown here as a reference next to the acting stress.
                AllowedStress_sigmasm.UpdateData(material.AllowedStress_sigmasm, false);
            }
        }

        /// <summary>
        /// Shows the stress check verdict as a one-row, three-column list: a status icon, the title
        /// of the calculation and the verdict message.
        /// </summary>
        internal class ResultData
        {
            /// <summary>
            /// Column positions shared by the constructor and UpdateData. Changing one here moves
            /// both the header and the cell content.
            /// </summary>
            private int _iconColumnIndex = 0;
            private int _titleColumnIndex = 1;
            private int _messageColumnIndex = 2;

            /// <summary>
            /// The list is created with a single row, which matches UpdateData writing only row 0.
            /// </summary>
            private int _rowCount = 1;
            private int _columnCount = 3;

            internal SimpleListControl ResultList { get; }

            internal GroupControl Parent = new GroupControl();

            public ResultData(DialogEvents dialogEvents)
            {
                ResultList = new SimpleListControl("ResultList", _rowCount, _columnCount);
                // Only the title and message columns get headers, so the icon column has an empty
                // header.
                ResultList.SetHeader(_titleColumnIndex, Resources.IDS_GeometricParameters_ToleranceRangeType);
                ResultList.SetHeader(_messageColumnIndex, Resources.IDS_Shaft_Strength_ResultSelect);
                Parent.Add(ResultList);
            }

            private static NumericInputControl AddReadonly(string label, Unit unit) => new NumericInputControl
            {
                Label = label,
                IsEnabled = false,
                Unit = unit
            };

            public void UpdateData(SplineJointDialogHandler dialogHandler)
            {
                var strCalcInput = dialogHandler.Input.StrengthInput;
                var isDataStored = dialogHandler.IsSaved;

                // The pattern match both filters on the calculation method and binds the typed
                // variable. For any other method the list keeps its previous content.
                if (!(strCalcInput.CalculationMethod is StressCalcAnuriev stressCalculation))
                {
                    return;
                }

                var checker = stressCalculation.Output.StressChecker;

                // The list is reset before row 0 is written again, so nothing from an earlier
                // calculation is left in it.
                ResultList.ResetListData();
                ResultList.SetIcon(0, _iconColumnIndex, checker.IsAllowedIcon);
                ResultList.SetContent(0, _titleColumnIndex, checker.StressCalculationTitle);
                // The checker's message is shown in lower case in the list.
                ResultList.SetContent(0, _messageColumnIndex, checker.IsAllowedMessage.ToLower());
            }
        }

        /// <summary>
        /// Holds the single torque input for the Anuriev calculation.
        /// </summary>
        internal class LoadsData
        {
            /// <summary>
            /// Exposed as a field rather than a read-only property, unlike the controls in the
            /// other groups.
            /// </summary>
            internal NumericInputControl Torque_T;

            internal GroupControl Parent = new GroupControl();

            internal LoadsData(DialogEvents dialogEvents)
            {
                Torque_T = AddNumeric(dialogEvents, Resources.IDS_SplineJoint_Strength_LoadsAnuriev_Torque_T);
            }

            /// <summary>
            /// hasLock defaults to false, which gives a Fixed lock behaviour with the lock tool
            /// unavailable. AllowVariable lets the value be given as a model variable.
            /// </summary>
            private NumericInputControl AddNumeric(DialogEvents dialogEvents, string label, bool hasLock = false)
            {
                var numeric = Parent.Add(new NumericInputControl()
                {
                    Label = label,
                    LockBehavior = hasLock ? ControlLockBehavior.Toggling : ControlLockBehavior.Fixed,
                    LockMode = hasLock ? ToolVisibility.Available : ToolVisibility.Unavailable,
                    AllowVariable = true
                });

                dialogEvents.SubscribeToChanges(numeric, false);

                return numeric;
            }

            internal void UpdateData(SplineJointDialogHandler dialogHandler)
            {
                var stressCalc = dialogHandler.Input.StrengthInput.CalculationMethod as StressCalcAnuriev;

                if (stressCalc is null)
                {
                    return;
                }

                var loads = stressCalc.Input.Loads;

                // The torque value is passed together with the save flag. The control synchronises
                // with loads.Torque_T in whichever direction that flag selects.
                Torque_T.UpdateData(loads.Torque_T, dialogHandler.IsSaved);
            }
        }

        /// <summary>
        /// Holds the working-condition inputs for the Anuriev calculation. It also shows the
        /// computed tooth side area.
        /// </summary>
        internal class WorkingConditionData
        {
            internal NumericInputControl ToothSideArea_F { get; }

            internal NumericInputControl Factor_fi { get; }

            internal NumericInputControl Radius_rcp { get; }

            internal GroupControl Parent = new GroupControl();

            public WorkingConditionData(DialogEvents dialogEvents)
            {
                // The tooth side area comes from the calculation output, not from an input, so its
                // control is disabled straight after creation.
                ToothSideArea_F = AddNumeric(dialogEvents, Resources.IDS_SplineJoint_Strength_WorkingCondition_ToothSideArea_F, false);
                ToothSideArea_F.IsEnabled = false;
                Factor_fi = AddNumeric(dialogEvents, Resources.IDS_SplineJoint_Strength_WorkingCondition_Factor_fi, false);
                Radius_rcp = AddNumeric(dialogEvents, Resources.IDS_SplineJoint_Strength_WorkingCondition_Radius_rcp, false);
            }

            /// <summary>
            /// hasLock defaults to true here, unlike the other groups, but all three calls in the
            /// constructor pass false explicitly. None of these controls shows a lock.
            /// </summary>
            private NumericInputControl AddNumeric(DialogEvents dialogEvents, string label, bool hasLock = true)
            {
                var numeric = Parent.Add(new NumericInputControl()
                {
                    Label = label,
                    LockBehavior = hasLock ? ControlLockBehavior.Toggling : ControlLockBehavior.Fixed,
                    LockMode = hasLock ? ToolVisibility.Available : ToolVisibility.Unavailable,
                    AllowVariable = true
                });

                dialogEvents.SubscribeToChanges(numeric, false);

                return numeric;
            }

            public void UpdateData(SplineJointDialogHandler dialogHandler)
            {
                var stressCalc = dialogHandler.Input.StrengthInput.CalculationMethod as StressCalcAnuriev;

                if (stressCalc is null)
                {
                    return;
                }

                var factors = stressCalc.Input.Factors;

                // Unlike the two factor inputs below, this value is read from stressCalc.Output.
                // It still receives the save flag.
                ToothSideArea_F.UpdateData(stressCalc.Output.ToothSideArea_F, dialogHandler.IsSaved);
                Factor_fi.UpdateData(factors.Factor_fi, dialogHandler.IsSaved);
                Radius_rcp.UpdateData(factors.Radius_rcp, dialogHandler.IsSaved);
            }
        }

        /// <summary>
        /// Mirrors the spline geometry read-only: the type and standard selectors plus the
        /// dimensions used by the Anuriev calculation. Visibility of some controls depends on the
        /// selected type and standard.
        /// </summary>
        internal class GeometryData
        {
            internal SplineJointGeometryDialog.SplineTypeSelect SplineTypeSelect { get; }

            internal StrSplineStandardSelect StraightStandardSelect { get; }

            internal InvSplineStandardSelect InvoluteStandardSelect { get; }

            internal SerrSplineStandardSelect SerratedStandardSelect { get; }
            internal StraightGost1139Iso14SeriesSelect StraightGost1139Iso14SeriesSelect { get; }

            internal NumericInputControl ShaftTipDiameter { get; }

            internal NumericInputControl HubTipDiameter { get; }

            internal NumericInputControl ShaftTipFacet { get; }

            internal NumericInputControl HubTipFacet { get; }

            internal NumericInputControl ToothRootAngle { get; }

            internal NumericInputControl Module { get; }

            internal NumericInputControl TeethNumber { get; }

            internal NumericInputControl SplineLength { get; }

            internal GroupControl Parent { get; } = new GroupControl();

            internal GeometryData(DialogEvents dialogEvents)
            {
                // Disabling the parent group greys out every child, including the selectors, so
                // geometry cannot be edited on this tab.
                Parent.IsEnabled = false;

                SplineTypeSelect = Parent.Add(new SplineJointGeometryDialog.SplineTypeSelect());
                dialogEvents.SubscribeToChanges(SplineTypeSelect);

                StraightStandardSelect = Parent.Add(new StrSplineStandardSelect());
                dialogEvents.SubscribeToChanges(StraightStandardSelect);

                InvoluteStandardSelect = Parent.Add(new InvSplineStandardSelect());
                dialogEvents.SubscribeToChanges(InvoluteStandardSelect);

                SerratedStandardSelect = Parent.Add(new SerrSplineStandardSelect());
                dialogEvents.SubscribeToChanges(SerratedStandardSelect);

                StraightGost1139Iso14SeriesSelect = Parent.Add(new StraightGost1139Iso14SeriesSelect());
                dialogEvents.SubscribeToChanges(StraightGost1139Iso14SeriesSelect);

                ShaftTipDiameter = AddNumeric(dialogEvents, Resources.IDS_SplineJoint_Strength_Anuriev_Geometry_ShaftTipDiameter);
                HubTipDiameter = AddNumeric(dialogEvents, Resources.IDS_SplineJoint_Strength_Anuriev_Geometry_HubTipDiameter);
                ShaftTipFacet = AddNumeric(dialogEvents, Resources.IDS_SplineJoint_Strength_Anuriev_Geometry_ShaftTipFacet);
                HubTipFacet = AddNumeric(dialogEvents, Resources.IDS_SplineJoint_Strength_Anuriev_Geometry_HubTipFacet);
                ToothRootAngle = AddNumeric(dialogEvents, Resources.IDS_SplineJoint_Strength_Anuriev_Geometry_ToothRootAngle);
                Module = AddNumeric(dialogEvents, Resources.IDS_SplineJoint_Strength_Anuriev_Geometry_Module);
                TeethNumber = AddNumeric(dialogEvents, Resources.IDS_SplineJoint_Strength_Anuriev_Geometry_TeethNumber);
                SplineLength = AddNumeric(dialogEvents, Resources.IDS_SplineJoint_Strength_Anuriev_Geometry_SplineLength);

                // The numeric fields are also disabled one by one, so they stay read-only even if
                // the parent group is enabled again later.
                ShaftTipDiameter.IsEnabled = false;
                HubTipDiameter.IsEnabled = false;
                HubTipFacet.IsEnabled = false;
                ShaftTipFacet.IsEnabled = false;
                ToothRootAngle.IsEnabled = false;
                Module.IsEnabled = false;
                TeethNumber.IsEnabled = false;
                SplineLength.IsEnabled = false;
            }

            private NumericInputControl AddNumeric(DialogEvents dialogEvents, string label, bool hasLock = false)
            {
                var numeric = Parent.Add(new NumericInputControl()
                {
                    Label = label,
                    LockBehavior = hasLock ? ControlLockBehavior.Toggling : ControlLockBehavior.Fixed,
                    LockMode = hasLock ? ToolVisibility.Available : ToolVisibility.Unavailable,
                    AllowVariable = true
                });

                dialogEvents.SubscribeToChanges(numeric, false);

                return numeric;
            }

            internal void UpdateData(SplineJointDialogHandler dialogHandler)
            {
                var stressCalc = dialogHandler.Input.StrengthInput.CalculationMethod as StressCalcAnuriev;

                if (stressCalc is null)
                {
                    return;
                }

                var geometry = stressCalc.Input;
                var isDataStored = dialogHandler.IsSaved;

                // All eight numeric fields share one save flag, read once from the handler.
                ShaftTipDiameter.UpdateData(geometry.Geometry.ShaftTipDiameter, isDataStored);
                HubTipDiameter.UpdateData(geometry.Geometry.HubTipDiameter, isDataStored);
                ShaftTipFacet.UpdateData(geometry.Geometry.ShaftTipFacet, isDataStored);
                HubTipFacet.UpdateData(geometry.Geometry.HubTipFacet, isDataStored);
                ToothRootAngle.UpdateData(geometry.Geometry.ToothRootAngle, isDataStored);
                Module.UpdateData(geometry.Geometry.Module, isDataStored);
                TeethNumber.UpdateData(geometry.Geometry.TeethNumber, isDataStored);
                SplineLength.UpdateData(geometry.Geometry.SplineLength, isDataStored);

                // Each selector's UpdateData returns a value that is written back into the input.
                // After this block the input and the selectors hold the same series, standards and
                // type.
                geometry.Main.Series = StraightGost1139Iso14SeriesSelect.UpdateData(geometry.Main.Series, isDataStored);

                geometry.Main.StrStandard = StraightStandardSelect.UpdateData(geometry.Main.StrStandard, isDataStored);
                geometry.Main.InvStandard = InvoluteStandardSelect.UpdateData(geometry.Main.InvStandard, isDataStored);
                geometry.Main.SerrStandard = SerratedStandardSelect.UpdateData(geometry.Main.SerrStandard, isDataStored);
                // The type is resolved before the visibility rules below, so they use its final
                // value.
                geometry.Geometry.Type = SplineTypeSelect.UpdateData(geometry.Geometry.Type, isDataStored);

                // Example: with type Straight and standard GOST1139, the straight standard
                // selector and the series selector are visible, and the involute and serrated
                // selectors are hidden. With type Involute, only the involute selector and Module
                // are shown among these controls.
                StraightStandardSelect.IsVisible = geometry.Geometry.Type == SplineType.Straight;
                InvoluteStandardSelect.IsVisible = geometry.Geometry.Type == SplineType.Involute;
                SerratedStandardSelect.IsVisible = geometry.Geometry.Type == SplineType.Serration;
                // The series selector is shown only for straight splines whose standard is
                // GOST1139 or ISODIN14. Any other straight standard hides it.
                StraightGost1139Iso14SeriesSelect.IsVisible = geometry.Geometry.Type == SplineType.Straight &&
                    (geometry.Main.StrStandard == StrSplineStandard.GOST1139 || geometry.Main.StrStandard == StrSplineStandard.ISODIN14);
                // The tooth root angle applies only to serrated splines and the module only to
                // involute ones. The other six numeric fields have no visibility rule here and
                // keep whatever visibility they already have.
                ToothRootAngle.IsVisible = geometry.Geometry.Type == SplineType.Serration;
                Module.IsVisible = geometry.Geometry.Type == SplineType.Involute;
            }
        }

        /// <summary>
        /// Holds the material and load-condition inputs: two selectors, a heat-treatment toggle and
        /// the allowed stress value.
        /// </summary>
        internal class MaterialProperties
        {
            internal LoadConditionSelect LoadConditionSelect { get; }

            internal ConnectionTypeSelect ConnectionTypeSelect { get; }

            internal ToggleControl HeatTreatmentToggle { get; }

            /// <summary>
            /// Bound to material.AllowedStress_sigmasm, the same value that the Stress tab shows
            /// read-only.
            /// </summary>
            internal NumericInputControl MaxStess { get; }

            internal GroupControl Parent = new GroupControl();

            internal MaterialProperties(DialogEvents dialogEvents)
            {
                LoadConditionSelect = Parent.Add(new LoadConditionSelect());
                dialogEvents.SubscribeToChanges(LoadConditionSelect);

                ConnectionTypeSelect = Parent.Add(new ConnectionTypeSelect());
                dialogEvents.SubscribeToChanges(ConnectionTypeSelect);

                HeatTreatmentToggle = Parent.Add(new ToggleControl
                {
                    Text = Resources.IDS_SplineJoint_Strength_Anuriev_HeatTreatment
                });
                // The toggle starts unchecked. UpdateData reads it into the input on save, and
                // otherwise sets it from the stored value.
                HeatTreatmentToggle.CheckState = CheckState.Unchecked;
                dialogEvents.SubscribeToChanges(HeatTreatmentToggle);

                // This is the only numeric field in the file created with a toggling lock. Its
                // lock starts unchecked.
                MaxStess = AddNumeric(dialogEvents, Resources.IDS_SplineJoint_Strength_Anuriev_MaxStress, true);
                MaxStess.LockState = CheckState.Unchecked;
            }

            internal void UpdateData(SplineJointDialogHandler dialogHandler)
            {
                // Like the other groups, this one leaves its controls untouched when the method is
                // not StressCalcAnuriev.
                var stressCalc = dialogHandler.Input.StrengthInput.CalculationMethod as StressCalcAnuriev;

                if (stressCalc is null)
                {
                    return;
                }

                var material = stressCalc.Input.Material;

                var isDataStored = dialogHandler.IsSaved;

                // The selectors follow the same pattern as in GeometryData: their returned values
                // are written back into the material input.
                material.LoadCondition = LoadConditionSelect.UpdateData(material.LoadCondition, isDataStored);
                material.ConnectionType = ConnectionTypeSelect.UpdateData(material.ConnectionType, isDataStored);

                if (isDataStored)
                    material.IsHeatTreatmentUsed = HeatTreatmentToggle.IsChecked.GetValueOrDefault();
                else
                    using (HeatTreatmentToggle.SuppressEvents())
                        HeatTreatmentToggle.CheckState = material.IsHeatTreatmentUsed ? CheckState.Checked : CheckState.Unchecked;

                // The allowed stress is synchronised with the save flag read directly from the
                // handler. This is the same value held in isDataStored.
                MaxStess.UpdateData(material.AllowedStress_sigmasm, dialogHandler.IsSaved);
            }

            /// <summary>
            /// Same construction as in the other groups, with the generic argument of Add written
            /// out.
            /// </summary>
            private NumericInputControl AddNumeric(DialogEvents dialogEvents, string label, bool hasLock = false)
            {
                var numeric = Parent.Add<NumericInputControl>(new NumericInputControl()
                {
                    Label = label,
                    LockBehavior = hasLock ? ControlLockBehavior.Toggling : ControlLockBehavior.Fixed,
                    LockMode = hasLock ? ToolVisibility.Available : ToolVisibility.Unavailable,
                    AllowVariable = true
                });

                dialogEvents.SubscribeToChanges(numeric, false);

                return numeric;
            }
        }
    }

}
