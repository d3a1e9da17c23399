/*
 * Builds the Niemann strength-check pages of a spline joint dialog and fills them from the model.
 * The dialog owns six nested groups: geometry, loads, factors, stresses, results and materials.
 * Each group creates its controls once in its constructor, subscribes them to the shared
 * DialogEvents, and fills them in its own UpdateData. SetupPropertiesWindow mounts each group's
 * Parent as one tab, and the dialog's UpdateData runs the base refresh and then every group in
 * turn. Each group's UpdateData does nothing unless the current calculation method is
 * StressCalcNiemann; it reads entered values from that method's Input and computed quantities from
 * its Output.
 */
using TFlex.Command;
using TFlex.Dialogs;
using TFlex.Gears.Plugin.Properties;
using TFlex.Gears.Plugin.Spline;
using static TFlex.Model.Units.StandardUnits;

namespace TFlex.Gears.Plugin.SplineJoints
{
    /// <summary>
    /// Niemann variant of the spline joint strength dialog. It keeps one instance of each nested
    /// group for its whole lifetime, and all of them report control changes through this dialog's
    /// DialogEvents.
    /// </summary>
    internal class SplineJointStrengthNiemannDialog : SplineJointStrengthDialog
    {
        /// <summary>
        /// The six groups are created once in the constructor and have no setters, so every refresh
        /// reuses the same control instances rather than rebuilding them.
        /// </summary>
        public GeometryData Geometry { get; }
        public LoadsData Loads { get; }
        public FactorData Factors { get; }
        public StressData Stresses { get; }
        public ResultData Results { get; }
        public MaterialPropData Materials { get; }

        /// <summary>
        /// Each group subscribes its controls to DialogEvents while it is being built. The order
        /// here only decides construction order; the tab order is fixed separately in
        /// SetupPropertiesWindow.
        /// </summary>
        public SplineJointStrengthNiemannDialog()
        {
            Geometry = new GeometryData(DialogEvents);
            Loads = new LoadsData(DialogEvents);
            Factors = new FactorData(DialogEvents);
            Stresses = new StressData(DialogEvents);
            Results = new ResultData(DialogEvents);
            Materials = new MaterialPropData(DialogEvents);
        }

        /// <summary>
        /// Refreshes the base dialog first and then the six groups. The groups read only the
        /// handler's model, not each other's controls, so their order here does not change what
        /// they show. Each group skips itself when the method is not Niemann.
        /// </summary>
        internal override void UpdateData(SplineJointDialogHandler dialogHandler)
        {
            base.UpdateData(dialogHandler);

            Geometry.UpdateData(dialogHandler);
            Loads.UpdateData(dialogHandler);
            Factors.UpdateData(dialogHandler);
            Stresses.UpdateData(dialogHandler);
            Results.UpdateData(dialogHandler);
            Materials.UpdateData(dialogHandler);
        }

        /// <summary>
        /// Appends one tab per group after calling the base setup. The tab order is geometry,
        /// loads, material, factors, stresses and results, which differs from the order in which
        /// the groups are constructed.
        /// </summary>
        internal override void SetupPropertiesWindow(PropertiesWindow window)
        {
            base.SetupPropertiesWindow(window);

            window.AppendTab(StrengthGeometryId, Geometry.Parent, Resources.IDS_SplineJoint_Strength_Geometry_Title);
            window.AppendTab(LoadsId, Loads.Parent, Resources.IDS_SplineJoint_Strength_Loads_Title);
            window.AppendTab(MaterialId, Materials.Parent, Resources.IDS_SplineJoint_Strength_Material_Title);
            // The factor group goes under WorkingConditionId but carries the Niemann factors title
            // string.
            window.AppendTab(WorkingConditionId, Factors.Parent, Resources.IDS_SplineJoint_Strength_Niemann_Factors);
            window.AppendTab(StressId, Stresses.Parent, Resources.IDS_SplineJoint_Strength_Stress_Title);
            window.AppendTab(ResultsId, Results.Parent, Resources.IDS_SplineJoint_Strength_Results_Title);
        }

        /// <summary>
        /// Geometry page. Most of its values come from the spline model or the calculation output
        /// and are shown disabled and read-only. Only the rim thickness c and the hub diameters D1
        /// and D2 stay editable.
        /// </summary>
        internal class GeometryData
        {
            internal NumericInputControl TeethNumber_z { get; }
            internal NumericInputControl HubTipDiam { get; }
            internal NumericInputControl ShaftTipDiam { get; }
            internal NumericInputControl ShaftRootDiam { get; }
            internal NumericInputControl ShaftTipChamfer { get; }
            internal NumericInputControl HubTipChamfer { get; }
            internal NumericInputControl BaseDiameter { get; }
            internal NumericInputControl ToothThick { get; }
            internal NumericInputControl PressureAngleDeg_a { get; }
            internal NumericInputControl ActiveGearRimThick_c { get; }
            internal NumericInputControl HubOuterDiam_D1 { get; }
            internal NumericInputControl HubOuterDiam_D2 { get; }
            internal NumericInputControl WirkHeight_hw { get; }
            internal NumericInputControl Length_l { get; }
            /// <summary>
            /// Holds every control of this page. AddNumeric appends each new control here, so the
            /// creation order in the constructor is the order of the controls inside the group.
            /// </summary>
            internal GroupControl Parent = new GroupControl();

            /// <summary>
            /// Creates fourteen inputs. Only the last three are passed isEnabled true; all others
            /// are created disabled. Units, ranges and read-only flags are applied afterwards,
            /// because AddNumeric only sets label, lock and enabled state.
            /// </summary>
            public GeometryData(DialogEvents dialogEvents)
            {
                TeethNumber_z = AddNumeric(dialogEvents, Resources.IDS_SplineJoint_Strength_Niemann_Geometry_TeethNumber, false, false);
                HubTipDiam = AddNumeric(dialogEvents, Resources.IDS_SplineJoint_Strength_Niemann_Geometry_HubTipDiameter, false, false);
                ShaftTipDiam = AddNumeric(dialogEvents, Resources.IDS_SplineJoint_Strength_Niemann_Geometry_ShaftTipDiameter, false, false);
                ShaftRootDiam = AddNumeric(dialogEvents, Resources.IDS_SplineJoint_Strength_Niemann_Geometry_RootDiameter, false, false);
                ShaftTipChamfer = AddNumeric(dialogEvents, Resources.IDS_SplineJoint_Strength_Niemann_Geometry_ShaftTipChamfer, false, false);
                HubTipChamfer = AddNumeric(dialogEvents, Resources.IDS_SplineJoint_Strength_Niemann_Geometry_HubTipChamfer, false, false);
                BaseDiameter = AddNumeric(dialogEvents, Resources.IDS_SplineJoint_Strength_Niemann_Geometry_BaseDiameter, false, false);
                ToothThick = AddNumeric(dialogEvents, Resources.IDS_SplineJoint_Strength_Niemann_Geometry_ToothThick, false, false);
                PressureAngleDeg_a = AddNumeric(dialogEvents, Resources.IDS_SplineJoint_Strength_Niemann_Geometry_PressureAngleDeg_a, false, false);
                WirkHeight_hw = AddNumeric(dialogEvents,Resources.IDS_SplineJoint_Strength_Niemann_Geometry_WirkHeight_hw, false, false);
                Length_l = AddNumeric(dialogEvents, Resources.IDS_SplineJoint_Strength_Niemann_Geometry_Length_l, false, false);
                // These three are created enabled and are left out of SetEnability, which makes
                // them the user-editable geometry inputs. Their values come from the Niemann
                // input, not from the spline model.
                ActiveGearRimThick_c = AddNumeric(dialogEvents, Resources.IDS_SplineJoint_Strength_Niemann_Geometry_ActiveGearRimThick_c, false, true);
                HubOuterDiam_D1 = AddNumeric(dialogEvents, Resources.IDS_SplineJoint_Strength_Niemann_Geometry_HubOuterDiam_D1, false, true);
                HubOuterDiam_D2 = AddNumeric(dialogEvents, Resources.IDS_SplineJoint_Strength_Niemann_Geometry_HubOuterDiam_D2, false, true);

                // SetRanges touches only the three editable inputs and Length_l; the other
                // geometry values get no range.
                SetUnits();
                SetRanges();
                SetEnability();

                // The eleven model-derived controls are disabled here explicitly, matching the
                // read-only flags that SetEnability has just set.
                TeethNumber_z.IsEnabled = false;
                HubTipDiam.IsEnabled = false;
                ShaftTipDiam.IsEnabled = false;
                ShaftRootDiam.IsEnabled = false;
                ShaftTipChamfer.IsEnabled = false;
                HubTipChamfer.IsEnabled = false;
                BaseDiameter.IsEnabled = false;
                ToothThick.IsEnabled = false;
                PressureAngleDeg_a.IsEnabled = false;
                WirkHeight_hw.IsEnabled = false;
                Length_l.IsEnabled = false;
            }

            /// <summary>
            /// Fills the page from three sources: the spline's geometric properties for tooth data,
            /// the chamfer input for the tip chamfers, and the Niemann calculation's input and
            /// output for the rest. Which tooth properties are used depends on the geometry type
            /// chosen by the switch.
            /// </summary>
            public void UpdateData(SplineJointDialogHandler dialogHandler)
            {
                // The pattern match both tests the method's type and binds it. With any other
                // method, every control keeps its previous value.
                if (!(dialogHandler.Input.StrengthInput.CalculationMethod is StressCalcNiemann stressCalc))
                    return;

                var isSaved = dialogHandler.IsSaved;
                var geometricProperties = dialogHandler.Context.SplineJoint.Input.GeometricProperties.Geometry;

                // Each case maps that geometry type's own property names onto the shared controls.
                // A geometry type that matches no case leaves the tooth controls unchanged, but
                // the chamfer and Niemann values below are still refreshed.
                switch (geometricProperties)
                {
                    // The straight case fills neither the base diameter nor the pressure angle.
                    // SetVisibility hides both controls for straight splines.
                    case StraightGeometricProperties straight:
                        TeethNumber_z.UpdateData(straight.TeethNumber, isSaved, false);
                        HubTipDiam.UpdateData(straight.ShaftToothRootDiameter, isSaved);
                        ShaftTipDiam.UpdateData(straight.ShaftToothTipDiameter, isSaved);
                        ShaftRootDiam.UpdateData(straight.ShaftToothRootDiameter, isSaved);
                        ToothThick.UpdateData(straight.ShaftToothThickness, isSaved);
                        break;
                    case InvoluteGeometricProperties involute:
                        TeethNumber_z.UpdateData(involute.TeethNumber, isSaved, false);
                        HubTipDiam.UpdateData(involute.HubTipDiameter, isSaved);
                        ShaftTipDiam.UpdateData(involute.ShaftTipDiameter, isSaved);
                        ShaftRootDiam.UpdateData(involute.ShaftRootDiameter, isSaved);
                        BaseDiameter.UpdateData(involute.BaseCircleDiameter, isSaved);
                        ToothThick.UpdateData(involute.RangePitchToothThick, isSaved);
                        PressureAngleDeg_a.UpdateData(involute.PressureAngle, isSaved);
                        break;
                    // For serration splines, the root diameter shown is the shaft groove round
                    // diameter. The base diameter and tooth width come from the involute-based
                    // serration properties.
                    case SerrationGeometricProperties serration:
                        TeethNumber_z.UpdateData(serration.TeethNumber, isSaved, false);
                        HubTipDiam.UpdateData(serration.HubTipDiameter, isSaved);
                        ShaftTipDiam.UpdateData(serration.ShaftTipDiameter, isSaved);
                        ShaftRootDiam.UpdateData(serration.ShaftGrooveRoundDiameter, isSaved);
                        BaseDiameter.UpdateData(serration.InvoluteBaseDiameter, isSaved);
                        ToothThick.UpdateData(serration.InvoluteToothWidth, isSaved);
                        PressureAngleDeg_a.UpdateData(serration.PressureAngle, isSaved);
                        break;
                }

                // Chamfers are read the same way for every spline type: the second offset of the
                // shaft and hub tooth-tip chamfers.
                var safeChamfer = dialogHandler.Context.SplineJoint.Input.ChamferInput;
                ShaftTipChamfer.UpdateData(safeChamfer.ShaftToothTip.SecondOffset, isSaved);
                HubTipChamfer.UpdateData(safeChamfer.HubToothTip.SecondOffset, isSaved);

                // The Niemann input supplies the three editable geometry values and the tooth
                // length. The effective height hw is a result and comes from the calculation
                // output.
                var geometry = stressCalc.Input.Geometry;
                ActiveGearRimThick_c.UpdateData(geometry.ActiveGearRimThick_c, isSaved);
                HubOuterDiam_D1.UpdateData(geometry.HubOuterDiam_D1, isSaved);
                HubOuterDiam_D2.UpdateData(geometry.HubOuterDiam_D2, isSaved);
                Length_l.UpdateData(geometry.TeethLength ,isSaved);
                WirkHeight_hw.UpdateData(stressCalc.Output.WirkHeight_hw, isSaved);

                // Runs last, so visibility follows the spline type whose values were just
                // displayed.
                SetVisibility(dialogHandler);
            }


            /// <summary>
            /// The lower bound is zero and there is no upper bound, so negative entries fall
            /// outside the range. One Range instance is shared by all four controls.
            /// </summary>
            private void SetRanges()
            {
                var positiveRange = new Range(0, double.PositiveInfinity);
                ActiveGearRimThick_c.Range = positiveRange;
                HubOuterDiam_D1.Range = positiveRange;
                HubOuterDiam_D2.Range = positiveRange;
                Length_l.Range = positiveRange;
            }

            /// <summary>
            /// All lengths and diameters are in millimetres and the pressure angle is in degrees.
            /// The teeth number gets no unit because it is a count.
            /// </summary>
            private void SetUnits()
            {
                HubTipDiam.Unit = Length.Millimeter;
                ShaftTipDiam.Unit = Length.Millimeter;
                ShaftRootDiam.Unit = Length.Millimeter;
                ShaftTipChamfer.Unit = Length.Millimeter;
                HubTipChamfer.Unit = Length.Millimeter;
                BaseDiameter.Unit = Length.Millimeter;
                ToothThick.Unit = Length.Millimeter;
                PressureAngleDeg_a.Unit = Angle.Degree;

                ActiveGearRimThick_c.Unit = Length.Millimeter;
                HubOuterDiam_D1.Unit = Length.Millimeter;
                HubOuterDiam_D2.Unit = Length.Millimeter;
                WirkHeight_hw.Unit = Length.Millimeter;
                Length_l.Unit = Length.Millimeter;
            }

            /// <summary>
            /// Marks as read-only the eleven values that come from the spline model or the
            /// calculation output. The three Niemann inputs stay writable.
            /// </summary>
            private void SetEnability()
            {
                TeethNumber_z.IsReadOnly = true;
                HubTipDiam.IsReadOnly = true;
                ShaftTipDiam.IsReadOnly = true;
                ShaftRootDiam.IsReadOnly = true;
                ShaftTipChamfer.IsReadOnly = true;
                HubTipChamfer.IsReadOnly = true;
                BaseDiameter.IsReadOnly = true;
                ToothThick.IsReadOnly = true;
                PressureAngleDeg_a.IsReadOnly = true;
                WirkHeight_hw.IsReadOnly = true;
                Length_l.IsReadOnly = true;
            }
            private void SetVisibility(SplineJointDialogHandler dialogHandler )
            {
                // The test uses the joint's SplineType, not the geometry case matched in
                // UpdateData.
                if (dialogHandler.Context.SplineJoint.Input.GeometricProperties.SplineType == SplineType.Straight)
                {
                    BaseDiameter.IsVisible = false;
                    PressureAngleDeg_a.IsVisible = false;

                }
            }
            
            /// <summary>
            /// Creates a numeric control, adds it to Parent and subscribes it to DialogEvents. With
            /// hasLock false, as in every call in this class, the lock behaviour is None and the
            /// lock tool is hidden. AllowVariable is set on every control.
            /// </summary>
            private NumericInputControl AddNumeric(DialogEvents dialogEvents, string label = "", bool hasLock = false, bool isEnabled = true)
            {
                var numeric = new NumericInputControl()
                {
                    Label = label,
                    LockBehavior = hasLock ? ControlLockBehavior.Locked : ControlLockBehavior.None,
                    LockMode = hasLock ? ToolVisibility.Visible : ToolVisibility.Hidden,
                    AllowVariable = true,
                    IsEnabled = isEnabled
                };
                Parent.Add(numeric);
                dialogEvents.SubscribeToChanges(numeric, false);

                return numeric;
            }
        }

        /// <summary>
        /// Material page laid out as a 5-row by 3-column grid. Rows 1 to 4 hold yield, tensile
        /// yield, material selection and safety factor fs. Column 1 is the shaft and column 2 the
        /// hub.
        /// </summary>
        internal class MaterialPropData
        {
            internal NumericInputControl MaterialPropShaft_Rp { get; }
            internal NumericInputControl MaterialPropHub_Rp { get; }
            internal NumericInputControl MaterialPropShaft_Rm { get; }
            internal NumericInputControl MaterialPropHub_Rm { get; }
            internal MaterialPropSelect MaterialPropShaft { get; }
            internal MaterialPropSelect MaterialPropHub { get; }
            internal NumericInputControl FactorShaft_fs { get; }
            internal NumericInputControl FactorHub_fs { get; }

            internal GroupControl Parent = new GroupControl();

            public MaterialPropData(DialogEvents dialogEvents)
            {
                // SetControl takes the row first and then the column. Row 0 holds the shaft and
                // hub headings, column 0 holds the row labels, and cell (0,0) stays empty.
                var gridControl = new GridControl("grid", 5, 3);

                var text = new StaticTextControl("Strength_Niemann_Yield", Resources.IDS_SplineJoint_Strength_Niemann_Material_Yield);
                var tensile = new StaticTextControl("Strength_Niemann_TensileYield", Resources.IDS_SplineJoint_Strength_Niemann_Material_TensileYield);
                var mat = new StaticTextControl("Strength_Niemann_Material", Resources.IDS_SplineJoint_Strength_Niemann_Material_Material);
                var safety = new StaticTextControl("Strength_Niemann_SafetyFactor", Resources.IDS_SplineJoint_Strength_Niemann_Material_SafetyFactor);
                var shaftStaticText = new StaticTextControl("shaftStaticText", Resources.IDS_SplineJoint_Strength_Niemann_Shaft);
                var hubStaticText = new StaticTextControl("hubStaticText", Resources.IDS_SplineJoint_Strength_Niemann_Hub);

                // This class's AddNumeric does not add to Parent, so these six controls reach the
                // page only through the grid.
                MaterialPropShaft_Rp = AddNumeric(dialogEvents);
                MaterialPropHub_Rp = AddNumeric(dialogEvents);
                MaterialPropShaft_Rm = AddNumeric(dialogEvents);
                MaterialPropHub_Rm = AddNumeric(dialogEvents);
                FactorShaft_fs = AddNumeric(dialogEvents);
                FactorHub_fs = AddNumeric(dialogEvents);

                MaterialPropShaft = Parent.Add(new MaterialPropSelect());
                dialogEvents.SubscribeToChanges(MaterialPropShaft);
                MaterialPropHub = Parent.Add(new MaterialPropSelect());
                dialogEvents.SubscribeToChanges(MaterialPropHub);

                gridControl.SetControl(1, 0, text);
                gridControl.SetControl(2, 0, tensile);
                gridControl.SetControl(3, 0, mat);
                gridControl.SetControl(4, 0, safety);
                gridControl.SetControl(0, 1, shaftStaticText);
                gridControl.SetControl(1, 1, MaterialPropShaft_Rp);
                gridControl.SetControl(2, 1, MaterialPropShaft_Rm);
                gridControl.SetControl(3, 1, MaterialPropShaft);
                gridControl.SetControl(4, 1, FactorShaft_fs);
                gridControl.SetControl(0, 2, hubStaticText);
                gridControl.SetControl(1, 2, MaterialPropHub_Rp);
                gridControl.SetControl(2, 2, MaterialPropHub_Rm);
                gridControl.SetControl(3, 2, MaterialPropHub);
                gridControl.SetControl(4, 2, FactorHub_fs);

                // The grid is added to Parent only after every cell has been filled.
                SetUnits();
                SetRanges();
                Parent.Add(gridControl);
            }
            /// <summary>
            /// Copies the yield strength, tensile strength and safety factor of both shaft and hub
            /// from the Niemann material input into their controls, then refreshes both material
            /// selectors.
            /// </summary>
            public void UpdateData(SplineJointDialogHandler dialogHandler)
            {
                if (!(dialogHandler.Input.StrengthInput.CalculationMethod is StressCalcNiemann stressCalc))
                    return;

                var calcInput = stressCalc.Input;
                var materialData = calcInput.Material;
                var factors = calcInput.Factors;

                var isSaved = dialogHandler.IsSaved;

                MaterialPropShaft_Rp.UpdateData(materialData.MaterialPropShaft_Rp, isSaved);
                MaterialPropHub_Rp.UpdateData(materialData.MaterialPropHub_Rp, isSaved);
                MaterialPropShaft_Rm.UpdateData(materialData.MaterialPropShaft_Rm, isSaved); ;
                MaterialPropHub_Rm.UpdateData(materialData.MaterialPropHub_Rm, isSaved);
                FactorShaft_fs.UpdateData(materialData.FactorShaft_fs, isSaved);
                FactorHub_fs.UpdateData(materialData.FactorHub_fs, isSaved);

                // Unlike the numeric fields, the selectors write back. Whatever their UpdateData
                // returns is stored into the material input, so this refresh can change the model.
                // The hub is handled before the shaft.
                materialData.MaterialPropHub = MaterialPropHub.UpdateData(materialData.MaterialPropHub, isSaved);
                materialData.MaterialPropShaft = MaterialPropShaft.UpdateData(materialData.MaterialPropShaft, isSaved);

            }
            /// <summary>
            /// Same settings as the other groups' AddNumeric, but the control is not added to
            /// Parent; the constructor places it in the grid instead.
            /// </summary>
            private NumericInputControl AddNumeric(DialogEvents dialogEvents, string label = "", bool hasLock = false)
            {
                var numeric = new NumericInputControl()
                {
                    Label = label,
                    LockBehavior = hasLock ? ControlLockBehavior.Locked : ControlLockBehavior.None,
                    LockMode = hasLock ? ToolVisibility.Visible : ToolVisibility.Hidden,
                    AllowVariable = true
                };
                dialogEvents.SubscribeToChanges(numeric, false);
                return numeric;
            }
            /// <summary>
            /// Strengths Rp and Rm are in megapascals; the two safety factors fs get no unit.
            /// </summary>
            private void SetUnits()
            {
                MaterialPropShaft_Rp.Unit = Pressure.Megapascal;
                MaterialPropHub_Rp.Unit = Pressure.Megapascal;
                MaterialPropShaft_Rm.Unit = Pressure.Megapascal;
                MaterialPropHub_Rm.Unit = Pressure.Megapascal;
            }
            /// <summary>
            /// All six inputs share one non-negative range, including the dimensionless safety
            /// factors.
            /// </summary>
            private void SetRanges()
            {
                Range posRange = new Range(0, double.PositiveInfinity);
                MaterialPropShaft_Rp.Range = posRange;
                MaterialPropHub_Rp.Range = posRange;
                MaterialPropShaft_Rm.Range = posRange;
                MaterialPropHub_Rm.Range = posRange;
                FactorShaft_fs.Range = posRange;
                FactorHub_fs.Range = posRange;
            }
            private void SetEnability()
            {

            }
        }

        /// <summary>
        /// Loads page. The torque T, maximum torque Tmax and load reversal number N are inputs. The
        /// equivalent torque Teq is a calculation result and is shown disabled.
        /// </summary>
        internal class LoadsData
        {
            internal NumericInputControl Torque_T { get; }
            internal NumericInputControl Torque_Teq { get; }
            internal NumericInputControl Torque_Tmax { get; }
            internal NumericInputControl LoadReverseNumber_N { get; }
            internal GroupControl Parent = new GroupControl();

            public LoadsData(DialogEvents dialogEvents)
            {
                // Labels come from the Constants.Loads names rather than from resource strings.
                Torque_T = AddNumeric(dialogEvents, Constants.Loads.Torque.Name);
                Torque_Teq = AddNumeric(dialogEvents, Constants.Loads.TorqueEq.Name);
                Torque_Tmax = AddNumeric(dialogEvents, Constants.Loads.TorqueMax.Name);
                LoadReverseNumber_N = AddNumeric(dialogEvents, Constants.Loads.LoadReverceNumber.Name);

                SetUnits();
                SetRanges();
                SetEnability();
            }
            /// <summary>
            /// T and Tmax are read from the Niemann loads input, N from the factors input, and Teq
            /// from the calculation output.
            /// </summary>
            public void UpdateData(SplineJointDialogHandler dialogHandler)
            {
                if (!(dialogHandler.Input.StrengthInput.CalculationMethod is StressCalcNiemann stressCalc))
                    return;

                var calcInput = stressCalc.Input;
                var load = calcInput.Loads;
                var factors = calcInput.Factors;

                var isSaved = dialogHandler.IsSaved;

                Torque_T.UpdateData(load.Torque_T, isSaved);
                Torque_Tmax.UpdateData(load.Torque_Tmax, isSaved);
                LoadReverseNumber_N.UpdateData(factors.LoadReverseNumber_N, isSaved);
                // Teq is refreshed with false as the second argument, whatever the handler's
                // IsSaved flag is.
                Torque_Teq.UpdateData(stressCalc.Output.Torque_Teq,false);
            }
            /// <summary>
            /// Torques are in newton metres. N is a count and gets no unit.
            /// </summary>
            private void SetUnits()
            {
                Torque_T.Unit = Torque.NewtonMeter;
                Torque_Teq.Unit = Torque.NewtonMeter;
                Torque_Tmax.Unit = Torque.NewtonMeter;
            }
            /// <summary>
            /// All four load values, including N, share one range starting at zero with no upper
            /// bound.
            /// </summary>
            private void SetRanges()
            {
                Range posRange = new Range(0, double.PositiveInfinity);
                Torque_T.Range = posRange;
                Torque_Teq.Range = posRange;
                Torque_Tmax.Range = posRange;
                LoadReverseNumber_N.Range = posRange;
            }
            /// <summary>
            /// Only Teq is locked on this page; T, Tmax and N stay editable.
            /// </summary>
            private void SetEnability()
            {
                Torque_Teq.IsReadOnly = true;
                Torque_Teq.IsEnabled = false;
            }

            /// <summary>
            /// Creates a control with no lock, adds it to Parent and subscribes it to DialogEvents.
            /// </summary>
            private NumericInputControl AddNumeric(DialogEvents dialogEvents, string label = "", bool hasLock = false)
            {
                var numeric = new NumericInputControl()
                {
                    Label = label,
                    LockBehavior = hasLock ? ControlLockBehavior.Locked : ControlLockBehavior.None,
                    LockMode = hasLock ? ToolVisibility.Visible : ToolVisibility.Hidden,
                    AllowVariable = true
                };
                Parent.Add(numeric);
                dialogEvents.SubscribeToChanges(numeric, false);

                return numeric;
            }
        }

        /// <summary>
        /// Factors page. The application factor Ka is its only input; the other nine values are
        /// calculation outputs, shown disabled and read-only.
        /// </summary>
        internal class FactorData
        {
            internal NumericInputControl ApplicationFactor_Ka { get; }
            internal NumericInputControl Factor_fG { get; }
            internal NumericInputControl Factor_k1 { get; }
            internal NumericInputControl FormFactor_kfibeta { get; }
            internal NumericInputControl FormFactorShaft_fl { get; }
            internal NumericInputControl FormFactorHub_fl { get; }
            internal NumericInputControl EqualDiam_D { get; }
            internal NumericInputControl WirkRadius_rw { get; }
            internal NumericInputControl Angle_awRad { get; }
            internal NumericInputControl MidRadius_rm { get; }

            internal GroupControl Parent = new GroupControl();

            /// <summary>
            /// This page sets no ranges, so Ka has no bound applied here.
            /// </summary>
            public FactorData(DialogEvents dialogEvents)
            {
                ApplicationFactor_Ka = AddNumeric(dialogEvents, Resources.IDS_SplineJoint_Strength_Niemann_Factors_AppFactor_Ka);
                Factor_fG = AddNumeric(dialogEvents, Resources.IDS_SplineJoint_Strength_Niemann_Factors_Factor_fG);
                Factor_k1 = AddNumeric(dialogEvents, Resources.IDS_SplineJoint_Strength_Niemann_Factors_Factor_k1);
                FormFactor_kfibeta = AddNumeric(dialogEvents, Resources.IDS_SplineJoint_Strength_Niemann_Factors_Factor_kFiBeta);
                FormFactorShaft_fl = AddNumeric(dialogEvents, Resources.IDS_SplineJoint_Strength_Niemann_Factors_Factor_flShaft);
                FormFactorHub_fl = AddNumeric(dialogEvents, Resources.IDS_SplineJoint_Strength_Niemann_Factors_Factor_flHub);
                EqualDiam_D = AddNumeric(dialogEvents, Resources.IDS_SplineJoint_Strength_Niemann_Factors_EqDiam_D);
                WirkRadius_rw = AddNumeric(dialogEvents, Resources.IDS_SplineJoint_Strength_Niemann_Factors_WirkRadius_rw);
                Angle_awRad = AddNumeric(dialogEvents, Resources.IDS_SplineJoint_Strength_Niemann_Factors_Angle_aw);
                MidRadius_rm = AddNumeric(dialogEvents, Resources.IDS_SplineJoint_Strength_Niemann_Factors_MidRadius_rm);
                SetUnits();
                SetEnability();
            }
            /// <summary>
            /// Only the diameter, the two radii and the angle get units; the dimensionless factors
            /// have none. The angle is shown in degrees, while the output holds it in radians (see
            /// UpdateData).
            /// </summary>
            private void SetUnits()
            {
                EqualDiam_D.Unit = Length.Millimeter;
                WirkRadius_rw.Unit = Length.Millimeter;
                Angle_awRad.Unit = Angle.Degree;
                MidRadius_rm.Unit = Length.Millimeter;
            }
            private void SetEnability()
            {
                Factor_fG.IsEnabled = false;
                Factor_k1.IsEnabled = false;
                FormFactor_kfibeta.IsEnabled = false;
                FormFactorShaft_fl.IsEnabled = false;
                FormFactorHub_fl.IsEnabled = false;
                EqualDiam_D.IsEnabled = false;
                WirkRadius_rw.IsEnabled = false;
                Angle_awRad.IsEnabled = false;
                MidRadius_rm.IsEnabled = false;

                Factor_fG.IsReadOnly = true;
                Factor_k1.IsReadOnly = true;
                FormFactor_kfibeta.IsReadOnly = true;
                FormFactorShaft_fl.IsReadOnly = true;
                FormFactorHub_fl.IsReadOnly = true;
                EqualDiam_D.IsReadOnly = true;
                WirkRadius_rw.IsReadOnly = true;
                Angle_awRad.IsReadOnly = true;
                MidRadius_rm.IsReadOnly = true;
            }

            /// <summary>
            /// The five dimensionless factors and the angle are pushed with Set and false. The
            /// diameter and the two radii use UpdateData with the handler's IsSaved flag. Ka comes
            /// from the input factors, not from the output.
            /// </summary>
            public void UpdateData(SplineJointDialogHandler dialogHandler)
            {
                if (!(dialogHandler.Input.StrengthInput.CalculationMethod is StressCalcNiemann stressCalc))
                    return;

                var isSaved = dialogHandler.IsSaved;
                var calcOutput = stressCalc.Output;
                Factor_fG.Set(calcOutput.Factor_fG, false);
                Factor_k1.Set(calcOutput.Factor_k1, false);
                FormFactor_kfibeta.Set(calcOutput.FormFactor_kfibeta, false);
                FormFactorShaft_fl.Set(calcOutput.FormFactorShaft_fl, false);
                FormFactorHub_fl.Set(calcOutput.FormFactorHub_fl, false);
                EqualDiam_D.UpdateData(calcOutput.EqualDiam_D, isSaved);
                WirkRadius_rw.UpdateData(calcOutput.WirkRadius_rw, isSaved);
                // The output angle is in radians and is converted before display to match the
                // Degree unit. For example, 0.5236 rad shows as about 30.
                Angle_awRad.Set(GeneralUtils.Utils.RadiansToDegree(calcOutput.Angle_aw), false);
                MidRadius_rm.UpdateData(calcOutput.MidRadius_rm, isSaved);
                ApplicationFactor_Ka.UpdateData(stressCalc.Input.Factors.ApplicationFactor_Ka, isSaved);
            }
            private NumericInputControl AddNumeric(DialogEvents dialogEvents, string label = "", bool hasLock = false)
            {
                var numeric = new NumericInputControl()
                {
                    Label = label,
                    LockBehavior = hasLock ? ControlLockBehavior.Locked : ControlLockBehavior.None,
                    LockMode = hasLock ? ToolVisibility.Visible : ToolVisibility.Hidden,
                    AllowVariable = true
                };
                Parent.Add(numeric);
                dialogEvents.SubscribeToChanges(numeric, false);

                return numeric;
            }
        }

        /// <summary>
        /// Stress page on a 7-row by 3-column grid that compares shaft and hub flank pressures. The
        /// minimum flank-pressure safety Sfmin is the only input here.
        /// </summary>
        internal class StressData
        {
            internal NumericInputControl FlankPressSafety_Sfmin { get; }
            internal NumericInputControl FlankPressureShaft_p { get; }
            internal NumericInputControl FlankPressureHub_p { get; }
            internal NumericInputControl FlankPressureShaft_pmax { get; }
            internal NumericInputControl FlankPressureHub_pmax { get; }
            internal NumericInputControl FlankPressure_peq { get; }
            internal NumericInputControl LongTimeLoad_pgrenzmax { get; }
            internal NumericInputControl FlankPressureSafetyShaft { get; }
            internal NumericInputControl FlankPressureSafetyHub { get; }
            internal GroupControl Parent = new GroupControl();

            public StressData(DialogEvents dialogEvents)
            {
                // Row 0 holds Sfmin, row 1 the shaft and hub headings, and rows 2 to 6 the
                // pressures and safeties. Rows 4 and 5 have a value only in the shaft column and
                // leave the hub column empty.
                GridControl gridControl = new GridControl("grid",7,3);

                var titleFlankPressureSafety_Sfmin = new StaticTextControl("Strength_Niemann_flankPressSafety_Sfmin", Resources.IDS_SplineJoint_Strength_Niemann_Stress_FlankPressSafety_Sfmin);
                var titleFlankPressureShaft_p = new StaticTextControl("Strength_Niemann_flankPressureShaft_p", Resources.IDS_SplineJoint_Strength_Niemann_Stress_FlankPressure);
                var titleFlankPressureShaft_pmax = new StaticTextControl("Strength_Niemann_flankPressureShaft_pmax", Resources.IDS_SplineJoint_Strength_Niemann_Stress_FlankPressuremax);
                var titleFlankPressure_peq = new StaticTextControl("Strength_Niemann_flankPressure_peq", Resources.IDS_SplineJoint_Strength_Niemann_Stress_FlankPressure_peq);
                var titleLongTimeLoad_pgrenzmax = new StaticTextControl("Strength_Niemann_longTimeLoad_pgrenzmax", Resources.IDS_SplineJoint_Strength_Niemann_Stress_LongTimeLoad_pgrenzmax);
                var titleFlankPressureSafetyShaft = new StaticTextControl("Strength_Niemann_flankPressureSafetyShaft", Resources.IDS_SplineJoint_Strength_Niemann_Stress_FlankPressureSafety);
                var shaftStaticText = new StaticTextControl("shaftStaticText", Resources.IDS_SplineJoint_Strength_Niemann_Shaft);
                var hubStaticText = new StaticTextControl("hubStaticText", Resources.IDS_SplineJoint_Strength_Niemann_Hub);

                FlankPressSafety_Sfmin = AddNumeric(dialogEvents);
                FlankPressureShaft_p = AddNumeric(dialogEvents);
                FlankPressureHub_p = AddNumeric(dialogEvents);
                FlankPressureShaft_pmax = AddNumeric(dialogEvents);
                FlankPressureHub_pmax = AddNumeric(dialogEvents);
                FlankPressure_peq = AddNumeric(dialogEvents);
                LongTimeLoad_pgrenzmax = AddNumeric(dialogEvents);
                FlankPressureSafetyShaft = AddNumeric(dialogEvents);
                FlankPressureSafetyHub = AddNumeric(dialogEvents);


                gridControl.SetControl(0, 0, titleFlankPressureSafety_Sfmin);
                gridControl.SetControl(2, 0, titleFlankPressureShaft_p);
                gridControl.SetControl(3, 0, titleFlankPressureShaft_pmax);
                gridControl.SetControl(4, 0, titleFlankPressure_peq);
                gridControl.SetControl(5, 0, titleLongTimeLoad_pgrenzmax);
                gridControl.SetControl(6, 0, titleFlankPressureSafetyShaft);

                gridControl.SetControl(0, 1, FlankPressSafety_Sfmin);
                gridControl.SetControl(1, 1, shaftStaticText);
                gridControl.SetControl(2, 1, FlankPressureShaft_p);
                gridControl.SetControl(3, 1, FlankPressureShaft_pmax);
                gridControl.SetControl(4, 1, FlankPressure_peq);
                gridControl.SetControl(5, 1, LongTimeLoad_pgrenzmax);
                gridControl.SetControl(6, 1, FlankPressureSafetyShaft);

                gridControl.SetControl(1, 2, hubStaticText);
                gridControl.SetControl(2, 2, FlankPressureHub_p);
                gridControl.SetControl(3, 2, FlankPressureHub_pmax);
                gridControl.SetControl(6, 2, FlankPressureSafetyHub);


                SetUnits();
                SetEnability();
                Parent.Add(gridControl);

            }
            /// <summary>
            /// Sfmin is read from the input factors and every pressure from the output. The two
            /// flank-pressure safeties are pushed with Set and false instead of UpdateData.
            /// </summary>
            public void UpdateData(SplineJointDialogHandler dialogHandler)
            {
                if (!(dialogHandler.Input.StrengthInput.CalculationMethod is StressCalcNiemann stressCalc))
                    return;

                var calcOutput = stressCalc.Output;
                var calcInputFactors = stressCalc.Input.Factors;
                var isSaved = dialogHandler.IsSaved;

                FlankPressSafety_Sfmin.UpdateData(calcInputFactors.FlankPressSafety_Sfmin, isSaved);
                FlankPressureShaft_p.UpdateData(calcOutput.FlankPressureShaft_p, isSaved);
                FlankPressureHub_p.UpdateData(calcOutput.FlankPressureHub_p, isSaved); 
                FlankPressureShaft_pmax.UpdateData(calcOutput.FlankPressureShaft_pmax, isSaved);
                FlankPressureHub_pmax.UpdateData(calcOutput.FlankPressureHub_pmax, isSaved); 
                FlankPressure_peq.UpdateData(calcOutput.FlankPressure_peq, isSaved); 
                // The long-time load row displays the output's FlankPressure_pmax.
                LongTimeLoad_pgrenzmax.UpdateData(calcOutput.FlankPressure_pmax, isSaved);
                FlankPressureSafetyShaft.Set(calcOutput.FlankPressureSafetyShaft,false);
                FlankPressureSafetyHub.Set(calcOutput.FlankPressureSafetyHub, false);
            }

            /// <summary>
            /// Every control except Sfmin is disabled and read-only, which leaves Sfmin as the only
            /// editable entry on this page.
            /// </summary>
            private void SetEnability()
            {
                FlankPressureShaft_p.IsEnabled = false;
                FlankPressureHub_p.IsEnabled = false;
                FlankPressureShaft_pmax.IsEnabled = false;
                FlankPressureHub_pmax.IsEnabled = false;
                FlankPressure_peq.IsEnabled = false;
                LongTimeLoad_pgrenzmax.IsEnabled = false;
                FlankPressureSafetyShaft.IsEnabled = false;
                FlankPressureSafetyHub.IsEnabled = false;

                FlankPressureShaft_p.IsReadOnly = true;
                FlankPressureHub_p.IsReadOnly = true;
                FlankPressureShaft_pmax.IsReadOnly = true;
                FlankPressureHub_pmax.IsReadOnly = true;
                FlankPressure_peq.IsReadOnly = true;
                LongTimeLoad_pgrenzmax.IsReadOnly = true;
                FlankPressureSafetyShaft.IsReadOnly = true;
                FlankPressureSafetyHub.IsReadOnly = true;
            }

            /// <summary>
            /// The six pressures are in megapascals. Sfmin and the two safeties are dimensionless
            /// and get no unit.
            /// </summary>
            private void SetUnits()
            {
                FlankPressureShaft_p.Unit = Pressure.Megapascal;
                FlankPressureHub_p.Unit = Pressure.Megapascal;
                FlankPressureShaft_pmax.Unit = Pressure.Megapascal;
                FlankPressureHub_pmax.Unit = Pressure.Megapascal;
                FlankPressure_peq.Unit = Pressure.Megapascal;
                LongTimeLoad_pgrenzmax.Unit = Pressure.Megapascal;
            }

            /// <summary>
            /// Creates a control with no lock, adds it to Parent and subscribes it to DialogEvents.
            /// </summary>
            private NumericInputControl AddNumeric(DialogEvents dialogEvents, string label = "", bool hasLock = false)
            {
                var numeric = new NumericInputControl()
                {
                    Label = label,
                    LockBehavior = hasLock ? ControlLockBehavior.Locked : ControlLockBehavior.None,
                    LockMode = hasLock ? ToolVisibility.Visible : ToolVisibility.Hidden,
                    AllowVariable = true
                };
                Parent.Add(numeric);
                dialogEvents.SubscribeToChanges(numeric, false);

                return numeric;
            }
        }

        /// <summary>
        /// Results page: a list with one icon, one title and one message per row, filled from the
        /// calculation output's safety checker.
        /// </summary>
        internal class ResultData
        {
            internal SimpleListControl ResultList { get; }
            internal GroupControl Parent = new GroupControl();
            /// <summary>
            /// The list is fixed at five rows, and UpdateData fills only rows 0 and 1.
            /// </summary>
            internal int _rowCount = 5;
            internal int _columnCount = 3;
            /// <summary>
            /// Column layout shared by the header setup and UpdateData: 0 for the icon, 1 for the
            /// title, 2 for the message.
            /// </summary>
            internal int _iconColumnIndex = 0;
            internal int _titleColumnIndex = 1;
            internal int _messageColumnIndex = 2;
            /// <summary>
            /// Row 0 holds the shaft result and row 1 the hub result.
            /// </summary>
            private int _shaftStressIndex = 0;
            private int _hubStressIndex = 1;

            /// <summary>
            /// Builds the list once with fixed dimensions. Only the title and message columns get
            /// header text; the icon column has none.
            /// </summary>
            public ResultData(DialogEvents dialogEvents)
            {
                ResultList = new SimpleListControl("ResultList", _rowCount, _columnCount);
                ResultList.SetHeader(_titleColumnIndex, Resources.IDS_GeometricParameters_ToleranceRangeType);
                ResultList.SetHeader(_messageColumnIndex, Resources.IDS_Shaft_Strength_ResultSelect);
                Parent.Add(ResultList);
            }

            /// <summary>
            /// Chooses what to show from the calculation mode in the spline joint's strength input.
            /// In Check mode it clears the list and writes the shaft and hub verdicts. In
            /// LengthCalc mode, or any other mode, the list is left as it was.
            /// </summary>
            public void UpdateData(SplineJointDialogHandler dialogHandler)
            {
                if (!(dialogHandler.Input.StrengthInput.CalculationMethod is StressCalcNiemann stressCalc))
                    return;

                var calcOutput = stressCalc.Output;
                var calcMode = dialogHandler.SplineJoint.Input.StrengthInput.CalculationMode;

                switch (calcMode)
                {
                    case CalculationMode.Check:
                    {
                            // Clearing first means no text from an earlier refresh survives into
                            // the new verdict.
                            ResultList.ResetListData();
                            ResultList.SetIcon(_shaftStressIndex, _iconColumnIndex, calcOutput.SafetyChecker.ShaftStrengthIcon);
                            ResultList.SetContent(_shaftStressIndex, _titleColumnIndex, calcOutput.SafetyChecker.ShaftBaseMessage);
                            // The safety-factor comparison messages are lower-cased before they
                            // are shown; the base messages in the title column are not.
                            ResultList.SetContent(_shaftStressIndex, _messageColumnIndex, calcOutput.SafetyChecker.IsShaftSafetyFactorGreaterMessage.ToLower());

                            ResultList.SetIcon(_hubStressIndex, _iconColumnIndex, calcOutput.SafetyChecker.HubStrengthIcon);
                            ResultList.SetContent(_hubStressIndex, _titleColumnIndex, calcOutput.SafetyChecker.HubBaseMessage);
                            ResultList.SetContent(_hubStressIndex, _messageColumnIndex, calcOutput.SafetyChecker.IsHubSafetyFactorGreaterMessage.ToLower());
                        break;
                    }
                    case CalculationMode.LengthCalc:
                    {

                        break;
                    }
                }
            }
        }
    }
}
