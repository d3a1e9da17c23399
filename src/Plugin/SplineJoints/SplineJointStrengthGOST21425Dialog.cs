/*
 * Builds the GOST 21425 strength-check pages of the spline joint properties window and keeps them
 * in step with the calculation data. The outer dialog owns eight nested page classes. Each page
 * creates its controls against the shared DialogEvents in its constructor and lays them out in its
 * own GroupControl, which SetupPropertiesWindow then mounts as a tab. On every UpdateData pass the
 * outer dialog hands the same handler to each page. A page does nothing unless the handler's
 * calculation method is a StressCalcGOST21425; otherwise it moves values between its controls and
 * the matching section of that calculation's Input or Output, in the direction set by
 * dialogHandler.IsSaved. Input pages copy control values into the model when IsSaved is true and
 * load them back otherwise, while the results and operation-condition pages only display model
 * values.
 */
using TFlex.Command;
using TFlex.Dialogs;
using TFlex.Gears.Plugin.Properties;
using TFlex.Model.Units;
using TFlex.Gears.Plugin.Spline;

namespace TFlex.Gears.Plugin.SplineJoints
{
    /// <summary>
    /// GOST 21425 variant of the spline joint strength dialog. DialogEvents and the tab ids used
    /// below are not defined here, so they come from the base class; this class adds its eight
    /// pages after whatever the base sets up.
    /// </summary>
    class SplineJointStrengthGOST21425Dialog : SplineJointStrengthDialog
    {
        /// <summary>
        /// Each page property is get-only and set once in the constructor. SetupPropertiesWindow
        /// mounts each page's Parent group, and UpdateData refreshes each page.
        /// </summary>
        public GeometryDialog Geometry { get; }
        /// <summary>
        /// Declared with new, so it hides the base class member of the same name; code that reaches
        /// this dialog through a SplineJointStrengthDialog reference sees the base member, not this
        /// page.
        /// </summary>
        new public OperationConditionDialog OperationCondition { get; }
        public MaterialPropertiesDialog Material { get; }
        public LoadsDialog Loads { get; }
        public ToothGearOptionsDialog ToothGearOptions { get; }
        public WorkingConditionDialog WorkingCondition { get; }
        public StressDialog Stress { get; }
        public ResultsDialog Results { get; }

        /// <summary>
        /// Every page is built against the same DialogEvents instance, so change notifications from
        /// the controls of all pages go to one shared subscriber. The pages must exist before
        /// SetupPropertiesWindow reads their Parent groups.
        /// </summary>
        internal SplineJointStrengthGOST21425Dialog()
        {
            Geometry = new GeometryDialog(DialogEvents);
            OperationCondition = new OperationConditionDialog(DialogEvents);
            Material = new MaterialPropertiesDialog(DialogEvents);
            Loads = new LoadsDialog(DialogEvents);
            ToothGearOptions = new ToothGearOptionsDialog(DialogEvents);
            WorkingCondition = new WorkingConditionDialog(DialogEvents);
            Stress = new StressDialog(DialogEvents);
            Results = new ResultsDialog(DialogEvents);
        }

        /// <summary>
        /// Runs the base update first, then each page in turn with the same handler.
        /// OperationCondition is refreshed last, after the other input pages, even though its tab
        /// is appended second.
        /// </summary>
        internal override void UpdateData(SplineJointDialogHandler dialogHandler)
        {
            base.UpdateData(dialogHandler);
            Geometry.UpdateData(dialogHandler);
            Material.UpdateData(dialogHandler);
            Loads.UpdateData(dialogHandler);
            ToothGearOptions.UpdateData(dialogHandler);
            WorkingCondition.UpdateData(dialogHandler);
            Stress.UpdateData(dialogHandler);
            Results.UpdateData(dialogHandler);
            OperationCondition.UpdateData(dialogHandler);
        }

        /// <summary>
        /// Appends one tab per page after the base tabs, in display order: geometry, operation
        /// condition, material, loads, gear options, working condition, stress, results. Only the
        /// Stress and Results tabs pass the extra trailing true argument to AppendTab. Each tab
        /// shows the page's Parent group, so a control reaches the screen only if it was added to
        /// that group.
        /// </summary>
        internal override void SetupPropertiesWindow(PropertiesWindow window)
        {
            base.SetupPropertiesWindow(window);
            window.AppendTab(StrengthGeometryId, Geometry.Parent, Resources.IDS_SplineJoint_Strength_Geometry_Title);
            window.AppendTab(OperationConditionId, OperationCondition.Parent, Resources.IDS_OperatingCharacteristics);
            window.AppendTab(MaterialId, Material.Parent, Resources.IDS_SplineJoint_Strength_Material_Title);
            window.AppendTab(LoadsId, Loads.Parent, Resources.IDS_SplineJoint_Strength_Loads_Title);
            window.AppendTab(ToothGearOptionsId, ToothGearOptions.Parent, Resources.IDS_SplineJoint_Strength_ToothGearOptions_Title);
            window.AppendTab(WorkingConditionId, WorkingCondition.Parent, Resources.IDS_SplineJoint_Strength_WorkingCondition_Title);
            window.AppendTab(StressId, Stress.Parent, Resources.IDS_SplineJoint_Strength_Stress_Title, true);
            window.AppendTab(ResultsId, Results.Parent, Resources.IDS_SplineJoint_Strength_Results_Title, true);
        }

        /// <summary>
        /// Read-only page showing the spline's standard dimensions and derived section properties.
        /// The whole group is disabled, and every numeric in it is also disabled on its own.
        /// </summary>
        internal class GeometryDialog
        {
            internal StraightGost1139Iso14SeriesSelect StraightGost1139Iso14SeriesSelect { get; }
            internal StrSplineStandardSelect StraightStandardSelect { get; }
            internal NumericInputControl OuterDiameter { get; }
            internal NumericInputControl BottomDiameter { get; }
            internal NumericInputControl SplineLength { get; }
            internal NumericInputControl ShaftTip { get; }
            internal NumericInputControl ShaftRoot { get; }
            internal NumericInputControl HubTip { get; }
            internal NumericInputControl HubRoot { get; }
            internal NumericInputControl AverDiameter_dcp { get; }
            internal NumericInputControl SpecStaticMoment_Sf { get; }
            internal NumericInputControl TorsionalRigidityGeomParam_Ik { get; }
            internal NumericInputControl ToothHeight_h { get; }
            internal NumericInputControl SpecifTorsionalRigidity_C { get; }
            /// <summary>
            /// Group that holds every control of this page; the outer dialog mounts it as the
            /// geometry tab.
            /// </summary>
            internal GroupControl Parent = new GroupControl();

            internal GeometryDialog(DialogEvents dialogEvents)
            {
                Parent.IsEnabled = false;

                // Parent.Add returns the added control, so creation, placement and assignment
                // happen in one statement. The select is then subscribed so that its changes reach
                // DialogEvents.
                StraightGost1139Iso14SeriesSelect = Parent.Add(new StraightGost1139Iso14SeriesSelect());
                dialogEvents.SubscribeToChanges(StraightGost1139Iso14SeriesSelect);

                StraightStandardSelect = Parent.Add(new StrSplineStandardSelect());
                dialogEvents.SubscribeToChanges(StraightStandardSelect);

                // AddNumeric only creates and registers these controls. They are placed on the
                // page further down, and that later Parent.Add order is what fixes their layout.
                OuterDiameter = dialogEvents.AddNumeric(Constants.StandardDimensions.OuterDiameter.Name);
                BottomDiameter = dialogEvents.AddNumeric(Constants.StandardDimensions.GrooveBottomDiameter.Name);
                SplineLength = dialogEvents.AddNumeric(Resources.IDS_SplineJoint_Strength_Geometry_SplineLength);

                // The shaft and hub diameters reuse the standard outer and inner diameter labels
                // crosswise: the shaft tip and hub root show the outer label, and the shaft root
                // and hub tip show the inner one.
                ShaftTip = dialogEvents.AddNumeric(Constants.StandardDimensions.OuterDiameter.Name);
                ShaftRoot = dialogEvents.AddNumeric(Constants.StandardDimensions.InnerDiameter.Name);

                HubTip = dialogEvents.AddNumeric(Constants.StandardDimensions.InnerDiameter.Name);
                HubRoot = dialogEvents.AddNumeric(Constants.StandardDimensions.OuterDiameter.Name);

                AverDiameter_dcp = dialogEvents.AddNumeric(Resources.IDS_SplineJoint_Strength_Geometry_AverDiameter_dcp);
                ToothHeight_h = dialogEvents.AddNumeric(Resources.IDS_SplineJoint_Strength_Geometry_ToothHeight_h);
                SpecStaticMoment_Sf = dialogEvents.AddNumeric(Resources.IDS_SplineJoint_Strength_Geometry_SpecStaticMoment_Sf);
                // Only these three derived values get LabelPosition.Vertical; the other numerics
                // keep the default position.
                SpecStaticMoment_Sf.LabelPosition = LabelPosition.Vertical;
                TorsionalRigidityGeomParam_Ik = dialogEvents.AddNumeric(Resources.IDS_SplineJoint_Strength_Geometry_TorsionalRigidityGeomParam_Ik);
                TorsionalRigidityGeomParam_Ik.LabelPosition = LabelPosition.Vertical;
                SpecifTorsionalRigidity_C = dialogEvents.AddNumeric(Resources.IDS_SplineJoint_Strength_Geometry_SpecifTorsionalRigidity_C);
                SpecifTorsionalRigidity_C.LabelPosition = LabelPosition.Vertical;

                // Each numeric is disabled explicitly, on top of the disabled group, so its value
                // can only come from the model through UpdateData.
                OuterDiameter.IsEnabled = false;
                BottomDiameter.IsEnabled = false;
                SplineLength.IsEnabled = false;

                ShaftTip.IsEnabled = false;
                ShaftRoot.IsEnabled = false;
                HubTip.IsEnabled = false;
                HubRoot.IsEnabled = false;

                ToothHeight_h.IsEnabled = false;
                AverDiameter_dcp.IsEnabled = false;
                SpecStaticMoment_Sf.IsEnabled = false;
                TorsionalRigidityGeomParam_Ik.IsEnabled = false;
                SpecifTorsionalRigidity_C.IsEnabled = false;

                // This Add sequence is the on-screen order: outer diameter, bottom diameter and
                // length, then the four shaft and hub diameters, then the derived values.
                Parent.Add(OuterDiameter);
                Parent.Add(BottomDiameter);
                Parent.Add(SplineLength);

                Parent.Add(ShaftTip);
                Parent.Add(ShaftRoot);
                Parent.Add(HubTip);
                Parent.Add(HubRoot);

                Parent.Add(AverDiameter_dcp);
                Parent.Add(ToothHeight_h);
                Parent.Add(SpecStaticMoment_Sf);
                Parent.Add(TorsionalRigidityGeomParam_Ik);
                Parent.Add(SpecifTorsionalRigidity_C);

            }
            /// <summary>
            /// Synchronises the page with the Geometry, AdditionalGeometry and Main sections of
            /// StressCalcGOST21425.Input. With any other calculation method it returns before
            /// touching a control, so the page keeps whatever it showed before.
            /// </summary>
            public void UpdateData(SplineJointDialogHandler dialogHandler)
            {
                // The type pattern both filters the calculation method and binds stressCalc. Every
                // page repeats this guard, so a method of another type leaves all of these pages
                // untouched.
                if (!(dialogHandler.Input.StrengthInput.CalculationMethod is StressCalcGOST21425 stressCalc)) return;

                // Computed before any control is touched but used only at the end, where it shows
                // the standard selector for straight splines alone.
                bool isStraightSpline = dialogHandler.Input.GeometricProperties.SplineType == SplineType.Straight;

                // Despite its name, this local is the model's geometry data, not a dialog.
                var geometryDialog = stressCalc.Input.Geometry;

                // These disabled controls still receive dialogHandler.IsSaved unchanged.
                // OperationConditionDialog, by contrast, always passes false.
                OuterDiameter.UpdateData(geometryDialog.OuterDiameter, dialogHandler.IsSaved);
                BottomDiameter.UpdateData(geometryDialog.BottomDiameter, dialogHandler.IsSaved);
                SplineLength.UpdateData(geometryDialog.SplineLength, dialogHandler.IsSaved);

                ShaftTip.UpdateData(geometryDialog.ShaftTip, dialogHandler.IsSaved);
                ShaftRoot.UpdateData(geometryDialog.ShaftRoot,dialogHandler.IsSaved);
                HubTip.UpdateData(geometryDialog.HubTip, dialogHandler.IsSaved);
                HubRoot.UpdateData(geometryDialog.HubRoot, dialogHandler.IsSaved);

                // The model's additional geometry, which supplies the derived values shown below.
                StrengthAdditionalGeometry AdditionDialog = stressCalc.Input.AdditionalGeometry;
                AverDiameter_dcp.UpdateData(AdditionDialog.AverDiameter_dcp, dialogHandler.IsSaved);
                SpecStaticMoment_Sf.UpdateData(AdditionDialog.SpecStaticMoment_Sf, dialogHandler.IsSaved);
                TorsionalRigidityGeomParam_Ik.UpdateData(AdditionDialog.TorsionalRigidityGeomParam_Ik, dialogHandler.IsSaved);
                // Ik and C are loaded and then hidden again on every pass, so they carry values
                // but never show on this page. Their visibility is reset here on each pass, not
                // once in the constructor.
                TorsionalRigidityGeomParam_Ik.IsVisible = false;
                ToothHeight_h.UpdateData(AdditionDialog.ToothHeight_h, dialogHandler.IsSaved);
                SpecifTorsionalRigidity_C.UpdateData(AdditionDialog.SpecifTorsionalRigidity_C, dialogHandler.IsSaved);
                SpecifTorsionalRigidity_C.IsVisible = false;

                // Main holds the two standard selections. Each select's UpdateData returns the
                // value to keep, and that value is assigned back, so one call serves both loading
                // and saving.
                MainSplineStrengthCalculationSettings mainDialog = stressCalc.Input.Main;
                bool isSave = dialogHandler.IsSaved;
                mainDialog.Series = StraightGost1139Iso14SeriesSelect.UpdateData(mainDialog.Series, isSave);
                mainDialog.StrStandard = StraightStandardSelect.UpdateData(mainDialog.StrStandard, isSave);
                // Visibility follows the spline type on every pass. For a non-straight spline the
                // selector is hidden, but its value was still passed through UpdateData just
                // above.
                StraightStandardSelect.IsVisible = isStraightSpline;
            }
        }

        /// <summary>
        /// Material page: material name, shear modulus, yield limit, hardness and heat treatment. A
        /// lockable table-based heat treatment selector decides whether the hardness inputs and the
        /// manual heat treatment selector are editable.
        /// </summary>
        internal class MaterialPropertiesDialog
        {
            internal MaterialControl MaterialControl { get; }
            internal NumericInputControl Hardness_HRC { get; }
            internal NumericInputControl Hardness_HB { get; }
            internal HeatTreatmentSelect HeatTreatmentSelect { get; }
            internal HeatTreatmentFromTableSelect HeatTreatmentFromTableSelect { get; }
            internal NumericInputControl ShearModulus_G { get; }
            internal NumericInputControl YieldLimit_SigmaT { get; }
            internal GroupControl Parent = new GroupControl();

            internal MaterialPropertiesDialog(DialogEvents dialogEvents)
            {
                // MaterialControl is a compound control, so its CompoundControl goes into
                // Parent.Children directly instead of through Parent.Add.
                MaterialControl = new MaterialControl
                {
                    Label = Resources.IDS_SplineJoint_Strength_Material_Material
                };
                Parent.Children.Add(MaterialControl.CompoundControl);
                dialogEvents.SubscribeToChanges(MaterialControl);
                // Shear modulus and yield limit are created with the extra true argument to
                // AddNumeric; the hardness inputs are not.
                ShearModulus_G = dialogEvents.AddNumeric(Constants.MaterialData.Shear.Name, true);
                Parent.Add(ShearModulus_G);
                YieldLimit_SigmaT = dialogEvents.AddNumeric(Constants.MaterialData.Yield.Name, true);
                Parent.Add(YieldLimit_SigmaT);
                Hardness_HRC = dialogEvents.AddNumeric(Resources.IDS_SplineJoint_Strength_Material_Hardness_HRC);
                Parent.Add(Hardness_HRC);
                Hardness_HB = dialogEvents.AddNumeric(Resources.IDS_SplineJoint_Strength_Material_Hardness_HB);
                Parent.Add(Hardness_HB);
                // Manual heat treatment choice; UpdateData disables it whenever table mode is on.
                HeatTreatmentSelect = Parent.Add(new HeatTreatmentSelect());
                dialogEvents.SubscribeToChanges(HeatTreatmentSelect);

                HeatTreatmentFromTableSelect = Parent.Add(new HeatTreatmentFromTableSelect());
                // The lock settings make this selector lockable. Its LockState is what UpdateData
                // stores as IsTableHeatTreatmentEnabled on a save pass.
                HeatTreatmentFromTableSelect.LockMode = ToolVisibility.Enable;
                HeatTreatmentFromTableSelect.LockBehavior = ControlLockBehavior.VisibilityLockLocksDependentControlValue;
                dialogEvents.SubscribeToChanges(HeatTreatmentFromTableSelect);
                // Subscribed to lock changes as well as value changes, so toggling the lock raises
                // an event of its own.
                dialogEvents.SubscribeToLockChanges(HeatTreatmentFromTableSelect);
            }
            /// <summary>
            /// Synchronises Input.Material in both directions. The two heat treatment selects are
            /// assigned back from their UpdateData, the table-mode flag and the material name move
            /// through an explicit if/else on IsSaved, and the numerics come last.
            /// </summary>
            internal void UpdateData(SplineJointDialogHandler dialogHandler)
            {
                if (!(dialogHandler.Input.StrengthInput.CalculationMethod is StressCalcGOST21425 stressCalc)) return;

                var materialDialog = stressCalc.Input.Material;

                bool isSave = dialogHandler.IsSaved;
                materialDialog.HeatTreatment = HeatTreatmentSelect.UpdateData(materialDialog.HeatTreatment, isSave);
                materialDialog.HeatTreatmentFromTable = HeatTreatmentFromTableSelect.UpdateData(materialDialog.HeatTreatmentFromTable, isSave);

                // Enabled state comes from IsTableHeatTreatmentEnabled as it stands on entry,
                // before the save branch below can overwrite it from the lock state. A value of
                // true disables HB, HRC and the manual selector; false enables all three.
                Hardness_HB.IsEnabled = !materialDialog.IsTableHeatTreatmentEnabled;
                Hardness_HRC.IsEnabled = !materialDialog.IsTableHeatTreatmentEnabled;
                HeatTreatmentSelect.IsEnabled = !materialDialog.IsTableHeatTreatmentEnabled;
                // This branch makes the direction explicit. On save, the control's material name
                // and the lock state (True means table mode) are written into the model. Otherwise
                // the model's flag sets the lock to True or False, and the model's name is pushed
                // into MaterialControl.
                if (isSave)
                {
                    materialDialog.MaterialName = MaterialControl.MaterialName;
                    materialDialog.IsTableHeatTreatmentEnabled = HeatTreatmentFromTableSelect.LockState == CheckState.True;
                }
                else
                {
                    HeatTreatmentFromTableSelect.LockState = materialDialog.IsTableHeatTreatmentEnabled ? CheckState.True : CheckState.False;
                    MaterialControl.SetMaterialName(materialDialog.MaterialName, true);
                }
                // The hardness numerics pass false as a third argument, as the working-condition
                // numerics do. Shear modulus and yield limit use the two-argument form.
                Hardness_HRC.UpdateData(materialDialog.Hardness_HRC, isSave, false);
                Hardness_HB.UpdateData(materialDialog.Hardness_HB, isSave, false);
                ShearModulus_G.UpdateData(materialDialog.ShearModulus_G, isSave );
                YieldLimit_SigmaT.UpdateData(materialDialog.YieldLimit_SigmaT, isSave );
            }
        }

        /// <summary>
        /// Loads page: six editable numerics bound one-to-one to Input.Loads. They are created,
        /// placed and synchronised in the same order.
        /// </summary>
        internal class LoadsDialog
        {
            internal NumericInputControl Torque_T { get; }
            internal NumericInputControl Torque_Tmax { get; }
            internal NumericInputControl AverRevolutionSpeed_nav { get; }
            internal NumericInputControl BaseRevolutionNumber_N0 { get; }
            internal NumericInputControl TotalWorkingTime { get; }
            internal NumericInputControl CalculatedCycleNumber_N { get; }

            internal GroupControl Parent = new GroupControl();
            internal LoadsDialog(DialogEvents dialogEvents)
            {
                Torque_T = dialogEvents.AddNumeric(Constants.Loads.Torque.Name);
                Torque_Tmax = dialogEvents.AddNumeric(Constants.Loads.TorqueMax.Name);
                AverRevolutionSpeed_nav = dialogEvents.AddNumeric(Constants.Loads.AverRevolutionSpeed.Name);
                BaseRevolutionNumber_N0 = dialogEvents.AddNumeric(Constants.Loads.BaseRevolutionNumber.Name);
                TotalWorkingTime = dialogEvents.AddNumeric(Constants.Loads.TotalWorkingTime.Name);
                CalculatedCycleNumber_N = dialogEvents.AddNumeric(Constants.Loads.CalculatedCycleNumber.Name);

                Parent.Add(Torque_T);
                Parent.Add(Torque_Tmax);
                Parent.Add(AverRevolutionSpeed_nav);
                Parent.Add(BaseRevolutionNumber_N0);
                Parent.Add(TotalWorkingTime);
                Parent.Add(CalculatedCycleNumber_N);
            }
            /// <summary>
            /// Plain two-way sync of each load value using IsSaved. No visibility or enabling on
            /// this page depends on the data.
            /// </summary>
            internal void UpdateData(SplineJointDialogHandler dialogHandler)
            {
                if (!(dialogHandler.Input.StrengthInput.CalculationMethod is StressCalcGOST21425 stressCalc)) return;
                Loads loadsDialog = stressCalc.Input.Loads;
                bool isSave=dialogHandler.IsSaved;
                Torque_T.UpdateData(loadsDialog.Torque_T , isSave);
                Torque_Tmax.UpdateData(loadsDialog.Torque_Tmax , isSave);
                AverRevolutionSpeed_nav.UpdateData(loadsDialog.AverRevolutionSpeed_nav , isSave);
                BaseRevolutionNumber_N0.UpdateData(loadsDialog.BaseRevolutionNumber_N0, isSave);
                TotalWorkingTime.UpdateData(loadsDialog.TotalWorkingTime , isSave);
                CalculatedCycleNumber_N.UpdateData(loadsDialog.CalculatedCycleNumber_N , isSave);

            }
        }

        /// <summary>
        /// Gear mesh options page. The layout, set by the Add order, is: pitch diameter and angles,
        /// then the force direction selector, then the total and component forces with the hub
        /// tooth centre distance, and the loading side selector last.
        /// </summary>
        internal class ToothGearOptionsDialog
        {
            internal NumericInputControl PitchDiameter_dw { get; }
            internal NumericInputControl PressureAngle_aw { get; }
            internal NumericInputControl ToothAngle_B { get; }
            internal NumericInputControl TotalActingForce_F { get; }
            internal NumericInputControl ActingForce_Fokr { get; }
            internal NumericInputControl ActingForce_Frad { get; }
            internal NumericInputControl ActingForce_Foc { get; }
            internal NumericInputControl HubToothCentersDistance_e { get; }
            internal LoadingSideSelect LoadingSideSelect { get; }
            internal ForcesDirectionSelect ForcesDirectionSelect { get; }

            internal GroupControl Parent = new GroupControl();

            public ToothGearOptionsDialog(DialogEvents dialogEvents)
            {
                PitchDiameter_dw = dialogEvents.AddNumeric(Resources.IDS_SplineJoint_Strength_ToothGearOptions_PitchDiameter_dw);
                PressureAngle_aw = dialogEvents.AddNumeric(Resources.IDS_SplineJoint_Strength_ToothGearOptions_PressureAngle_aw);
                ToothAngle_B = dialogEvents.AddNumeric(Resources.IDS_SplineJoint_Strength_ToothGearOptions_ToothAngle_B);

                Parent.Add(PitchDiameter_dw);
                Parent.Add(PressureAngle_aw);
                Parent.Add(ToothAngle_B);

                // In the layout, the forces direction selector sits between the angles and the
                // forces, although UpdateData synchronises it last.
                ForcesDirectionSelect = Parent.Add(new ForcesDirectionSelect());
                dialogEvents.SubscribeToChanges(ForcesDirectionSelect);

                TotalActingForce_F = dialogEvents.AddNumeric(Resources.IDS_SplineJoint_Strength_ToothGearOptions_TotalActingForce_F);
                ActingForce_Fokr = dialogEvents.AddNumeric(Resources.IDS_SplineJoint_Strength_ToothGearOptions_ActingForce_Fokr);
                ActingForce_Frad = dialogEvents.AddNumeric(Resources.IDS_SplineJoint_Strength_ToothGearOptions_ActingForce_Frad);
                ActingForce_Foc = dialogEvents.AddNumeric(Resources.IDS_SplineJoint_Strength_ToothGearOptions_ActingForce_Foc);
                HubToothCentersDistance_e = dialogEvents.AddNumeric(Resources.IDS_SplineJoint_Strength_ToothGearOptions_HubToothCentersDistance_e);

                Parent.Add(TotalActingForce_F);
                Parent.Add(ActingForce_Fokr);
                Parent.Add(ActingForce_Frad);
                Parent.Add(ActingForce_Foc);
                Parent.Add(HubToothCentersDistance_e);

                LoadingSideSelect = Parent.Add(new LoadingSideSelect());
                dialogEvents.SubscribeToChanges(LoadingSideSelect);
            }
            /// <summary>
            /// Copies Input.GearsOptions to and from the controls. The total force is synchronised
            /// after its three components, and the two selects are assigned back from their
            /// UpdateData, as on the geometry page.
            /// </summary>
            public void UpdateData(SplineJointDialogHandler dialogHandler)
            {
                if (!(dialogHandler.Input.StrengthInput.CalculationMethod is StressCalcGOST21425 stressCalc)) return;
                
                var opsDialog = stressCalc.Input.GearsOptions;
                
                bool isSave = dialogHandler.IsSaved;
                PitchDiameter_dw.UpdateData(opsDialog.PitchDiameter_dw, isSave);
                PressureAngle_aw.UpdateData(opsDialog.PressureAngle_aw, isSave);
                ToothAngle_B.UpdateData(opsDialog.ToothAngle_B, isSave);
                ActingForce_Fokr.UpdateData(opsDialog.ActingForce_Fokr, isSave);
                ActingForce_Frad.UpdateData(opsDialog.ActingForce_Frad, isSave);
                ActingForce_Foc.UpdateData(opsDialog.ActingForce_Foc, isSave);
                HubToothCentersDistance_e.UpdateData(opsDialog.HubToothCentersDistance_e, isSave);
                TotalActingForce_F.UpdateData(opsDialog.TotalActingForce_F, isSave);
                opsDialog.LoadingSide = LoadingSideSelect.UpdateData(opsDialog.LoadingSide, isSave);
                opsDialog.ForcesDirection = ForcesDirectionSelect.UpdateData(opsDialog.ForcesDirection, isSave);
            }
        }
        /// <summary>
        /// Working-condition page, bound to Input.Factors. It holds two enum-or-number factor
        /// inputs, joint type and wearing selectors, the safety factor and wear range, and then a
        /// captioned block of sixteen calculation coefficients.
        /// </summary>
        internal class WorkingConditionDialog
        {
            internal OilFactorEnumOrNumeric OilFactorEnumOrNumeric { get; }
            internal JointTypeSelect JointTypeSelect { get; }
            internal NumericInputControl SafetyFactor_n { get; }
            internal LoadVariabilityEnumOrNumeric LoadVariabilityEnumOrNumeric { get; }
            internal WearingSelect WearingSelect { get; }
            internal NumericInputControl WearRange_m { get; }
            internal NumericInputControl StressConcDeсGamma { get; }
            internal NumericInputControl LoadConcMufacAccKp { get; }
            internal NumericInputControl LoadDistIrregularity { get; }
            internal NumericInputControl LoadLongConc { get; }
            internal NumericInputControl Epsilon { get; }
            internal NumericInputControl PsiFunction { get; }
            internal NumericInputControl MountingFaktorKoc { get; }
            internal NumericInputControl CommonShearKcm { get; }
            internal NumericInputControl CycleNumberFactorKtc { get; }
            internal NumericInputControl LoadDinamicKd { get; }
            internal NumericInputControl LoadDistIrregInfKz1 { get; }
            internal NumericInputControl LoadConcShaftTwKkr { get; }
            internal NumericInputControl LoadShiftFaktor_Ke { get; }
            internal NumericInputControl CommLoadConcKizn { get; }
            internal NumericInputControl WorkConditionFactorKp { get; }
            internal NumericInputControl LifeFacktorKdolg { get; }

            internal GroupControl Parent = new GroupControl();

            public WorkingConditionDialog(DialogEvents dialogEvents)
            {
                // The enum-or-number inputs receive Parent and dialogEvents in their constructors;
                // they are not added with Parent.Add and subscribed here as the selects are.
                OilFactorEnumOrNumeric = new OilFactorEnumOrNumeric(Parent, dialogEvents);

                JointTypeSelect = Parent.Add(new JointTypeSelect());
                dialogEvents.SubscribeToChanges(JointTypeSelect);

                SafetyFactor_n = dialogEvents.AddNumeric(Resources.IDS_SplineJoint_Strength_WorkingCondition_SafetyFactor_n);
                Parent.Add(SafetyFactor_n);

                LoadVariabilityEnumOrNumeric = new LoadVariabilityEnumOrNumeric(Parent, dialogEvents);

                WearingSelect = Parent.Add(new WearingSelect());
                dialogEvents.SubscribeToChanges(WearingSelect);

                // WearRange_m and all sixteen coefficients below are created with the extra true
                // argument, like the material constants.
                WearRange_m = dialogEvents.AddNumeric(Resources.IDS_SplineJoint_Strength_WorkingCondition_WearRange_m, true);
                Parent.Add(WearRange_m);

                // An unnamed static caption, made of the resource text plus a colon, heads the
                // coefficient block. It is not kept in a field, and nothing updates it later.
                Parent.Add(new StaticTextControl { Text = Resources.IDS_SplineJoint_Strength_WorkingCondition_CalcCoeffs + ":" });

                // The coefficients are created first and placed afterwards in the same order, so
                // here the layout matches the creation order.
                StressConcDeсGamma = dialogEvents.AddNumeric(Resources.IDS_SplineJoint_Strength_WorkingCondition_StressConcDeсGamma, true);
                LoadConcMufacAccKp = dialogEvents.AddNumeric(Resources.IDS_SplineJoint_Strength_WorkingCondition_LoadConcMufacAccKp, true);
                LoadDistIrregularity = dialogEvents.AddNumeric(Resources.IDS_SplineJoint_Strength_WorkingCondition_LoadDistIrregularity, true);
                LoadLongConc = dialogEvents.AddNumeric(Resources.IDS_SplineJoint_Strength_WorkingCondition_LoadLongConc, true);
                Epsilon = dialogEvents.AddNumeric(Resources.IDS_SplineJoint_Strength_WorkingCondition_Epsilon, true);
                PsiFunction = dialogEvents.AddNumeric(Resources.IDS_SplineJoint_Strength_WorkingCondition_PsiFunction, true);
                MountingFaktorKoc = dialogEvents.AddNumeric(Resources.IDS_SplineJoint_Strength_WorkingCondition_MountingFaktorKoc, true);
                CommonShearKcm = dialogEvents.AddNumeric(Resources.IDS_SplineJoint_Strength_WorkingCondition_CommonShearKcm, true);
                CycleNumberFactorKtc = dialogEvents.AddNumeric(Resources.IDS_SplineJoint_Strength_WorkingCondition_CycleNumberFactorKtc, true);
                LoadDinamicKd = dialogEvents.AddNumeric(Resources.IDS_SplineJoint_Strength_WorkingCondition_LoadDinamicKd, true);
                LoadDistIrregInfKz1 = dialogEvents.AddNumeric(Resources.IDS_SplineJoint_Strength_WorkingCondition_LoadDistIrregInfKz1, true);
                LoadConcShaftTwKkr = dialogEvents.AddNumeric(Resources.IDS_SplineJoint_Strength_WorkingCondition_LoadConcShaftTwKkr, true);
                LoadShiftFaktor_Ke = dialogEvents.AddNumeric(Resources.IDS_SplineJoint_Strength_WorkingCondition_LoadShiftFaktor_Ke, true);
                CommLoadConcKizn = dialogEvents.AddNumeric(Resources.IDS_SplineJoint_Strength_WorkingCondition_CommLoadConcKizn, true);
                WorkConditionFactorKp = dialogEvents.AddNumeric(Resources.IDS_SplineJoint_Strength_WorkingCondition_WorkConditionFactorKp, true);
                LifeFacktorKdolg = dialogEvents.AddNumeric(Resources.IDS_SplineJoint_Strength_WorkingCondition_LifeFacktorKdolg, true);

                Parent.Add(StressConcDeсGamma);
                Parent.Add(LoadConcMufacAccKp);
                Parent.Add(LoadDistIrregularity);
                Parent.Add(LoadLongConc);
                Parent.Add(Epsilon);
                Parent.Add(PsiFunction);
                Parent.Add(MountingFaktorKoc);
                Parent.Add(CommonShearKcm);
                Parent.Add(CycleNumberFactorKtc);
                Parent.Add(LoadDinamicKd);
                Parent.Add(LoadDistIrregInfKz1);
                Parent.Add(LoadConcShaftTwKkr);
                Parent.Add(LoadShiftFaktor_Ke);
                Parent.Add(CommLoadConcKizn);
                Parent.Add(WorkConditionFactorKp);
                Parent.Add(LifeFacktorKdolg);

            }
            /// <summary>
            /// Syncs Input.Factors. The selects and both enum-or-number inputs return the value
            /// that is written back. The numerics, including all sixteen coefficients, use the
            /// three-argument UpdateData with false.
            /// </summary>
            public void UpdateData(SplineJointDialogHandler dialogHandler)
            {
                if (!(dialogHandler.Input.StrengthInput.CalculationMethod is StressCalcGOST21425 stressCalc)) return;

                bool isSave = dialogHandler.IsSaved;
                var factorsDialog = stressCalc.Input.Factors;
                factorsDialog.JointType = JointTypeSelect.UpdateData(factorsDialog.JointType, isSave);
                factorsDialog.Wearing_In = WearingSelect.UpdateData(factorsDialog.Wearing_In, isSave);
                // Takes OilFactorParam and OilFaktor_Kc, and only OilFaktor_Kc, the second
                // argument, is replaced by the result.
                factorsDialog.OilFaktor_Kc = OilFactorEnumOrNumeric.UpdateData(
                    factorsDialog.OilFactorParam,
                    factorsDialog.OilFaktor_Kc,
                    dialogHandler.IsSaved);
                SafetyFactor_n.UpdateData(factorsDialog.SafetyFactor_n, dialogHandler.IsSaved, false);
                // Same shape as the oil factor: VariabilityFactor_Kn is passed first, and
                // LoadVariabilityFactor, the second argument, takes the result.
                factorsDialog.LoadVariabilityFactor = LoadVariabilityEnumOrNumeric.UpdateData(
                    factorsDialog.VariabilityFactor_Kn,
                    factorsDialog.LoadVariabilityFactor,
                    dialogHandler.IsSaved);
                WearRange_m.UpdateData(factorsDialog.WearRange_m, dialogHandler.IsSaved, false);
                StressConcDeсGamma.UpdateData(factorsDialog.StressConcDeсGamma, dialogHandler.IsSaved, false);
                LoadConcMufacAccKp.UpdateData(factorsDialog.LoadConcMufacAccKp, dialogHandler.IsSaved, false);
                LoadDistIrregularity.UpdateData(factorsDialog.LoadDistIrregularity, dialogHandler.IsSaved, false);
                // The LoadLongConc control is bound to the model field LoadLongConcKpr.
                LoadLongConc.UpdateData(factorsDialog.LoadLongConcKpr, dialogHandler.IsSaved, false);
                Epsilon.UpdateData(factorsDialog.Epsilon, dialogHandler.IsSaved, false);
                PsiFunction.UpdateData(factorsDialog.PsiFunction, dialogHandler.IsSaved, false);
                MountingFaktorKoc.UpdateData(factorsDialog.MountingFaktorKoc, dialogHandler.IsSaved, false);
                CommonShearKcm.UpdateData(factorsDialog.CommonShearKcm, dialogHandler.IsSaved, false);
                CycleNumberFactorKtc.UpdateData(factorsDialog.CycleNumberFactorKtc, dialogHandler.IsSaved, false);
                LoadDinamicKd.UpdateData(factorsDialog.LoadDinamicKd, dialogHandler.IsSaved, false);
                LoadDistIrregInfKz1.UpdateData(factorsDialog.LoadDistIrregInfKz1, dialogHandler.IsSaved, false);
                LoadConcShaftTwKkr.UpdateData(factorsDialog.LoadConcShaftTwKkr, dialogHandler.IsSaved, false);
                LoadShiftFaktor_Ke.UpdateData(factorsDialog.LoadShiftFaktor_Ke, dialogHandler.IsSaved, false);
                CommLoadConcKizn.UpdateData(factorsDialog.CommLoadConcKizn, dialogHandler.IsSaved, false);
                WorkConditionFactorKp.UpdateData(factorsDialog.WorkConditionFactorKp, dialogHandler.IsSaved, false);
                LifeFacktorKdolg.UpdateData(factorsDialog.LifeFacktorKdolg, dialogHandler.IsSaved, false);
            }
        }
        /// <summary>
        /// Stress page. The calculated stress is display-only, and the allowed stresses and torques
        /// are lockable numerics whose lock enables the value. A separately built allowed stress
        /// decides whether the reverse selector is shown.
        /// </summary>
        internal class StressDialog
        {
            internal NumericInputControl StressCalculatedSigma { get; }
            internal NumericInputControl WearStressAllowedSigmaIzn { get; }
            internal NumericInputControl BearingStressAllowedSigmaSm { get; }
            internal NumericInputControl WearStressNoWear { get; }
            internal NumericInputControl TorqueWearTkAllow { get; }
            internal NumericInputControl TorqueBearingAllowMax { get; }
            internal NumericInputControl StressAllowedSigmaUsl { get; }
            internal ReverseSelect ReverseSelect { get; }

            internal GroupControl Parent = new GroupControl();

            public StressDialog(DialogEvents dialogEvents)
            {
                // Each Constants.Stresses entry is a ParameterNameInfo that carries both a name
                // and a unit, so each control here takes its label and unit from the same entry.
                StressCalculatedSigma = Parent.Add(AddReadonly(Constants.Stresses.StressCalculatedSigma));
                WearStressAllowedSigmaIzn = Parent.Add(AddNumeric(Constants.Stresses.WearStressAllowedSigmaIzn, dialogEvents));
                BearingStressAllowedSigmaSm = Parent.Add(AddNumeric(Constants.Stresses.BearingStressAllowedSigmaSm, dialogEvents));
                WearStressNoWear = Parent.Add(AddNumeric(Constants.Stresses.WearStressNoWear, dialogEvents));
                TorqueWearTkAllow = Parent.Add(AddNumeric(Constants.Stresses.TorqueWearTkAllow, dialogEvents));
                TorqueBearingAllowMax = Parent.Add(AddNumeric(Constants.Stresses.TorqueBearingAllowMax, dialogEvents));
                // Has the same lock settings as the AddNumeric helper, but also sets AllowVariable
                // = true and sets no Unit.
                StressAllowedSigmaUsl = Parent.Add(new NumericInputControl
                {
                    Label = Constants.Stresses.StressAllowedSigmaUsl.Name,
                    LockBehavior = ControlLockBehavior.VisibilityLockLocksDependentControlValue,
                    LockMode = ToolVisibility.Enable,
                    AllowVariable = true
                });
                // Subscribed with false as the second argument, the same as the controls built by
                // AddNumeric.
                dialogEvents.SubscribeToChanges(StressAllowedSigmaUsl, false);

                ReverseSelect = Parent.Add(new ReverseSelect());
                dialogEvents.SubscribeToChanges(ReverseSelect);
            }
            /// <summary>
            /// Builds a lockable numeric whose lock enables the value. The caller adds it to
            /// Parent.
            /// </summary>
            private NumericInputControl AddNumeric(Constants.ParameterNameInfo info, DialogEvents dialogEvents)
            {
                var control = new NumericInputControl
                {
                    Label = info.Name,
                    Unit = info.Unit,
                    LockBehavior = ControlLockBehavior.VisibilityLockLocksDependentControlValue,
                    LockMode = ToolVisibility.Enable
                };
                dialogEvents.SubscribeToChanges(control, false);
                return control;
            }
            /// <summary>
            /// Creates a disabled numeric from a raw label and unit. It neither adds the control to
            /// Parent nor subscribes it.
            /// </summary>
            private static NumericInputControl AddReadonly(string label, Unit unit)
            {
                return
                    new NumericInputControl
                    {
                        Label = label,
                        IsEnabled = false,
                        Unit = unit
                    };
            }
            /// <summary>
            /// Same as the overload above, with the label and unit taken from a ParameterNameInfo;
            /// no change subscription is made.
            /// </summary>
            private static NumericInputControl AddReadonly(Constants.ParameterNameInfo info)
            {
                return
                    new NumericInputControl
                    {
                        Label = info.Name,
                        IsEnabled = false,
                        Unit = info.Unit
                    };
            }
            /// <summary>
            /// Syncs Input.Stress. StressAllowedSigmaUsl is updated before ReverseSelect's
            /// visibility is read from its UseValue, so the check sees that value as it stands
            /// after this pass's update of the control.
            /// </summary>
            public void UpdateData(SplineJointDialogHandler dialogHandler)
            {
                if (!(dialogHandler.Input.StrengthInput.CalculationMethod is StressCalcGOST21425 stressCalc)) return;

                bool isSave = dialogHandler.IsSaved;
                // dialogData and stressDialog both reach the stress section through the same
                // stressCalc.Input.
                StressCalcGOST21425.InputData dialogData = stressCalc.Input;
                StressCalcGOST21425.InputData.StressInput stressDialog = stressCalc.Input.Stress;
                StressAllowedSigmaUsl.UpdateData(stressDialog.StressAllowedSigmaUsl, isSave);
                stressDialog.Reverse = ReverseSelect.UpdateData(stressDialog.Reverse, isSave);
                // When UseValue is false, the reverse selector is hidden, but its value was still
                // synchronised on the line above.
                ReverseSelect.IsVisible = dialogData.Stress.StressAllowedSigmaUsl.UseValue;
                StressCalculatedSigma.UpdateData(stressDialog.StressCalculatedSigma, isSave);
                WearStressAllowedSigmaIzn.UpdateData(stressDialog.WearStressAllowedSigmaIzn, isSave);
                BearingStressAllowedSigmaSm.UpdateData(stressDialog.BearingStressAllowedSigmaSm, isSave);
                WearStressNoWear.UpdateData(stressDialog.WearStressNoWear, isSave);
                // The control named TorqueWearTkAllow is bound to the model field
                // WearTorqueTkAllow.
                TorqueWearTkAllow.UpdateData(stressDialog.WearTorqueTkAllow, isSave);
                TorqueBearingAllowMax.UpdateData(stressDialog.TorqueBearingAllowMax, isSave);
            }
        }
        /// <summary>
        /// Results page: a list with one check per row. Each row holds an icon, a title and a pass
        /// message taken from Output.StressChecker.
        /// </summary>
        internal class ResultsDialog
        {
            /// <summary>
            /// Fixed list size and column layout: icon in column 0, title in 1, message in 2.
            /// UpdateData fills rows 0 to 4, so a _rowCount of 5 gives exactly one row per check.
            /// </summary>
            internal int _rowCount = 5;
            internal int _columnCount = 3;
            internal int _iconColumnIndex = 0;
            internal int _titleColumnIndex = 1;
            internal int _messageColumnIndex = 2;
            /// <summary>
            /// Row order: 0 bearing stress, 1 wear stress, 2 bearing torque, 3 wear torque, 4 no
            /// wear.
            /// </summary>
            private int _bearingStressIndex = 0;
            private int _wearStressIndex = 1;
            private int _bearingTorqueIndex = 2;
            private int _wearTorqueIndex = 3;
            private int _noWearIndex = 4;
            internal CaseSelect CaseSelect { get; }
            internal SimpleListControl ResultList { get; }
            internal GroupControl Parent = new GroupControl();
            public ResultsDialog(DialogEvents dialogEvents)
            {
                // The list is created with the fixed size. Only the title and message columns get
                // headers; the icon column gets none.
                ResultList = new SimpleListControl("ResultList", _rowCount, _columnCount);
                ResultList.SetHeader(_titleColumnIndex, Resources.IDS_GeometricParameters_ToleranceRangeType);
                ResultList.SetHeader(_messageColumnIndex, Resources.IDS_Shaft_Strength_ResultSelect);

                Parent.Add(ResultList);
            }

            /// <summary>
            /// Builds a disabled numeric with the given label and unit, without adding it to Parent
            /// or subscribing it.
            /// </summary>
            private static NumericInputControl AddReadonly(string label, Unit unit)
            {
                return
                    new NumericInputControl
                    {
                        Label = label,
                        IsEnabled = false,
                        Unit = unit
                    };
            }
            /// <summary>
            /// Output-only refresh: it ignores IsSaved and rewrites the list from
            /// stressCalc.Output.StressChecker on every pass, the same way on load and save passes.
            /// </summary>
            public void UpdateData(SplineJointDialogHandler dialogHandler)
            {
                if (!(dialogHandler.Input.StrengthInput.CalculationMethod is StressCalcGOST21425 stressCalc)) return;

                // This local holds the output checker, not a dialog. Each row reads an icon, a
                // title and a message property from it.
                StressCalcGOST21425.OutputData.Checker resultsDialog = stressCalc.Output.StressChecker;

                // The list is cleared first so that no cell from the previous pass survives; every
                // row is then refilled in the order icon, title, message.
                ResultList.ResetListData();
                ResultList.SetIcon(_bearingStressIndex, _iconColumnIndex, resultsDialog.BearingStressIcon);
                ResultList.SetContent(_bearingStressIndex, _titleColumnIndex, resultsDialog.BearingStressTitle);
                ResultList.SetContent(_bearingStressIndex, _messageColumnIndex, resultsDialog.IsBearingStressPassedMessage);

                ResultList.SetIcon(_wearStressIndex, _iconColumnIndex, resultsDialog.WearStressIcon);
                ResultList.SetContent(_wearStressIndex, _titleColumnIndex, resultsDialog.WearStressTitle);
                ResultList.SetContent(_wearStressIndex, _messageColumnIndex, resultsDialog.IsWearStressPassedMessage);

                ResultList.SetIcon(_bearingTorqueIndex, _iconColumnIndex, resultsDialog.BearingTorqueIcon);
                ResultList.SetContent(_bearingTorqueIndex, _titleColumnIndex, resultsDialog.BearingTorqueTitle);
                ResultList.SetContent(_bearingTorqueIndex, _messageColumnIndex, resultsDialog.IsBearingTorquePassedMessage);

                ResultList.SetIcon(_wearTorqueIndex, _iconColumnIndex, resultsDialog.WearTorqueIcon);
                ResultList.SetContent(_wearTorqueIndex, _titleColumnIndex, resultsDialog.WearTorqueTitle);
                ResultList.SetContent(_wearTorqueIndex, _messageColumnIndex, resultsDialog.IsWearTorquePassedMessage);

                ResultList.SetIcon(_noWearIndex, _iconColumnIndex, resultsDialog.NoWearIcon);
                ResultList.SetContent(_noWearIndex, _titleColumnIndex, resultsDialog.NoWearTitle);
                ResultList.SetContent(_noWearIndex, _messageColumnIndex, resultsDialog.IsNoWearPassedMessage);
            }
        }

        /// <summary>
        /// Display-only page showing the torque and average speed from Input.OperCondition. That
        /// section is separate from Input.Loads, although this page reuses the labels of the loads
        /// page.
        /// </summary>
        internal class OperationConditionDialog
        {
            internal NumericInputControl Torque_T { get; }
            internal NumericInputControl AverRevolutionSpeed_nav { get; }

            internal GroupControl Parent = new GroupControl();

            internal OperationConditionDialog(DialogEvents dialogEvents)
            {
                Torque_T = dialogEvents.AddNumeric(Constants.Loads.Torque.Name);
                AverRevolutionSpeed_nav = dialogEvents.AddNumeric(Constants.Loads.AverRevolutionSpeed.Name);

                // Both controls are disabled, so the values cannot be edited on this page.
                Torque_T.IsEnabled = false;
                AverRevolutionSpeed_nav.IsEnabled = false;

                Parent.Add(Torque_T);
                Parent.Add(AverRevolutionSpeed_nav);
            }
            /// <summary>
            /// Unlike the other pages, this one always passes false as the save flag, whatever
            /// dialogHandler.IsSaved says. This page therefore only loads values from the model and
            /// never writes them back.
            /// </summary>
            internal void UpdateData(SplineJointDialogHandler dialogHandler)
            {
                if (!(dialogHandler.Input.StrengthInput.CalculationMethod is StressCalcGOST21425 stressCalc)) return;

                var ocDialog = stressCalc.Input.OperCondition;

                Torque_T.UpdateData(ocDialog.Torque_T, false);
                AverRevolutionSpeed_nav.UpdateData(ocDialog.AverRevolutionSpeed_nav, false);
            }
        }
    }
}
