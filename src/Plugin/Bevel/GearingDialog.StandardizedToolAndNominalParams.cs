/*
 * Builds three sections of the bevel gearing dialog: standardized tooth-profile inputs,
 * cutting-tool inputs, and tabbed nominal values of the gear pair, plus two base classes for the
 * nominal tabs. The input sections each put their controls in a GroupControl named Parent. They
 * forward every applied value or selection change to IControlsData.TriggerInputChanged. LoadInput
 * copies stored BevelGearPair parameters into the controls and shows, hides or enables them by
 * calculation standard and tooth form. SaveInput writes the controls back. NominalParams only
 * receives computed data through LoadIntermediate and has no save path.
 */
using System;
using System.Collections.Generic;

using TFlex.Dialogs;
using TFlex.Model.Units;
using TFlex.Gears.Plugin.Properties;
using TFlex.Gears.GeneralUtils;

namespace TFlex.Gears.Plugin.Bevel
{
    //--------------------------------------------------------------------------------------------
    /// <summary>
    /// Вычисляет параметры зубчатой передачи, исходные параметры которой заданы в 3D-детали
    /// </summary>
    internal partial class GearingDialog : IControlsData
    {
		private partial class StandardizedParams
        {
            //
            // Конструкторы/деструкторы
            //

            public StandardizedParams(IControlsData data)
            {
                // Kept so the event handlers below can ask the dialog to recompute through
                // TriggerInputChanged.
                _controlsData = data;

                // Parent.Add returns the control it adds, so each field below is created, assigned
                // and placed in this group in one expression.
                Parent = new TFlex.Dialogs.GroupControl();

                BevelDepthwiseTaperGostSelectControl = Parent.Add(new BevelDepthwiseTaperGostSelectControl());
                DataTypeSelectControl = Parent.Add(new DataTypeSelectControl(data));
                PressureAngleControl = Parent.Add(new TFlex.Dialogs.NumericInputControl
                {
                    Unit = StandardUnits.Angle.Degree,
                    Label = Resources.IDS_PressureAngle,
                    AllowVariable = true,
                });
                // Lockable control: LockMode Enabled shows the lock and LockBehavior DefaultValue
                // is set with it; unlocking is handled by OnNumericUnlocked, which clears the
                // value.
                PressureAngleCoastSideNumeric = Parent.Add(new TFlex.Dialogs.NumericInputControl
                {
                    Unit = StandardUnits.Angle.Degree,
                    Label = Resources.IDS_BevelGearing_Standardized_PressureAngleCoastSide,
                    AllowVariable = true,
                    LockBehavior = ControlLockBehavior.DefaultValue,
                    LockMode = ToolVisibility.Enabled
                });
                // Unlike the angle controls, this factor has no unit and no AllowVariable, so it
                // takes a plain number.
                InfluenceFactorNumeric = Parent.Add(new TFlex.Dialogs.NumericInputControl
                {
                    Label = Resources.IDS_BevelGearing_Standardized_InfluenceFactor,
                    HintText = Resources.IDS_BevelGearing_Standardized_InfluenceFactor_Hint
                });
                // These helper objects receive Parent and add their own controls into the same
                // group, so their controls sit between the influence factor and the DIN
                // coefficients.
                DataType1Controls = new DataType1Controls(Parent, data);
                DataType2Controls = new DataType2Controls(Parent, data);
                StandardizedGostControls = new StandardizedGostControls(Parent, data);
                // Label and hint come from Constants.BevelSourceContour rather than from
                // Resources.
                HapCoefficient = Parent.Add(new TFlex.Dialogs.NumericInputControl
                {
                    HintText = Constants.BevelSourceContour.DinHapCoefficient.Name,
                    Label = Constants.BevelSourceContour.DinHapCoefficient.Symbol,
                    AllowVariable = true
                });
                HfpCoefficient = Parent.Add(new TFlex.Dialogs.NumericInputControl
                {
                    HintText = Constants.BevelSourceContour.DinHfpCoefficient.Name,
                    Label = Constants.BevelSourceContour.DinHfpCoefficient.Symbol,
                    AllowVariable = true
                });
                // The pair is created on its own and its Parent group is added at the next Add
                // below, so both coefficients land in the group together.
                XsCoefficientPair = new XsCoefficientPair(data);

                // Only the wheel coefficient is made lockable; the pinion keeps the pair's own
                // settings.
                XsCoefficientPair.Wheel.LockMode = ToolVisibility.Enabled;
                XsCoefficientPair.Wheel.LockBehavior = ControlLockBehavior.DefaultValue;

                Parent.Add(XsCoefficientPair.Parent);
                BevelDepthwiseTaperSelectControl = Parent.Add(new BevelDepthwiseTaperSelectControl());
                AddendumAngleNumeric = Parent.Add(new TFlex.Dialogs.NumericInputControl
                {
                    Label = Resources.IDS_CorrectionParams_AddendumAngle,
                    Unit = StandardUnits.Angle.Degree,
                    AllowVariable = true,
                    LockBehavior = ControlLockBehavior.DefaultValue,
                    LockMode = ToolVisibility.Enabled
                });
                DedendumAngleNumeric = Parent.Add(new TFlex.Dialogs.NumericInputControl
                {
                    Label = Resources.IDS_CorrectionParams_DedendumAngle,
                    Unit = StandardUnits.Angle.Degree,
                    AllowVariable = true,
                    LockBehavior = ControlLockBehavior.DefaultValue,
                    LockMode = ToolVisibility.Enabled
                });
                // Addendum, dedendum and coast-side angle controls get the same three handlers:
                // applied values recompute, unlocking clears the value, and a lock change
                // refreshes the up-down buttons.
                AddendumAngleNumeric.ChangesApplied += OnChangesApplied;
                AddendumAngleNumeric.Unlocked += OnNumericUnlocked;
                AddendumAngleNumeric.LockedChanged += OnLockedChanged;
                DedendumAngleNumeric.ChangesApplied += OnChangesApplied;
                DedendumAngleNumeric.Unlocked += OnNumericUnlocked;
                DedendumAngleNumeric.LockedChanged += OnLockedChanged;
                InfluenceFactorNumeric.ChangesApplied += OnChangesApplied;
                InfluenceFactorNumeric.LockedChanged += OnLockedChanged;
                PressureAngleCoastSideNumeric.ChangesApplied += OnChangesApplied;
                PressureAngleCoastSideNumeric.Unlocked += OnNumericUnlocked;
                PressureAngleCoastSideNumeric.LockedChanged += OnLockedChanged;


                // A change in any of the three selectors recomputes, because it can change which
                // other controls LoadInput shows.
                DataTypeSelectControl.SelectedItemChanged += OnSelectedItemChanged;
                BevelDepthwiseTaperSelectControl.SelectedItemChanged += OnSelectedItemChanged;
                BevelDepthwiseTaperGostSelectControl.SelectedItemChanged += OnSelectedItemChanged;


                // For the wheel coefficient a lock change recomputes directly, while the other
                // lockable controls only refresh their up-down buttons on a lock change.
                XsCoefficientPair.Wheel.LockedChanged += (sender, args) => data.TriggerInputChanged();

                PressureAngleControl.ChangesApplied += OnChangesApplied;
                PressureAngleControl.LockedChanged += OnLockedChanged;

                HapCoefficient.ChangesApplied += OnChangesApplied;
                HapCoefficient.LockedChanged += OnLockedChanged;
                HfpCoefficient.ChangesApplied += OnChangesApplied;
                HfpCoefficient.LockedChanged += OnLockedChanged;
                // The pinion coefficient gets ChangesApplied but no LockedChanged handler.
                XsCoefficientPair.Wheel.ChangesApplied += OnChangesApplied;
                XsCoefficientPair.Pinion.ChangesApplied += OnChangesApplied;
            }

            /// <summary>
            /// Runs when a lockable angle control is unlocked. Clearing the value and resetting the
            /// unit to degrees happen under SuppressEvents, so the reset adds no ChangesApplied
            /// round of its own. Exactly one TriggerInputChanged follows. Senders that are not
            /// NumericInputControl are ignored.
            /// </summary>
            private void OnNumericUnlocked(object sender, BaseEventArgs e)
            {
                if (sender is NumericInputControl numeric)
                {
                    using (numeric.SuppressEvents())
                    {
                        numeric.ClearValue();
                        numeric.Unit = StandardUnits.Angle.Degree;
                    }
                    _controlsData.TriggerInputChanged();
                }
            }

            /// <summary>
            /// Only refreshes the up-down buttons of the control whose lock changed; no
            /// recomputation is requested here.
            /// </summary>
            private void OnLockedChanged(object sender, BaseEventArgs e)
            {
                if (sender is NumericInputControl numeric)
                {
                    TFlexUtils.CheckUpDownButtons(numeric);
                }
            }

            /// <summary>
            /// Shared by every numeric control in this section; the sender is not inspected, so any
            /// applied value causes a full recompute.
            /// </summary>
            private void OnChangesApplied(object sender, BaseEventArgs e)
            {
                _controlsData.TriggerInputChanged();
            }

            /// <summary>
            /// Shared by all three select controls of this section.
            /// </summary>
            private void OnSelectedItemChanged(object sender, SelectControlItemChangedEventArgs e)
            {
                _controlsData.TriggerInputChanged();
            }

            //
            //  Методы
            //

            //------------------------------------------------------------------------------------------
            /// <summary>
            /// Загружает значения исходных данных, вычисленных ранее, в соответствующие элементы управления
            /// </summary>
            /// <param name="bevelGearPair">Коническая зубчатая пара с исходными данными</param>
            public void LoadInput(BevelGearPair bevelGearPair)
            {
                // All values come from the StandardizedInput block, while visibility decisions
                // below read GeometryCalcInput of the same pair.
                var standardizedInput = bevelGearPair.Parameters.StandardizedInput;

                // The data type is loaded first; its stored value decides which of the two
                // data-type groups is made visible at the end.
                DataTypeSelectControl.Load(standardizedInput.DataType);

                // The lockable controls are loaded with a second argument true; the wheel
                // thickness coefficient below passes false.
                AddendumAngleNumeric.Load(standardizedInput.AddendumAngle, true);
                DedendumAngleNumeric.Load(standardizedInput.DedendumAngle, true);
                DataType1Controls.Load(standardizedInput.Type1);
                DataType2Controls.Load(standardizedInput.Type2);
                StandardizedGostControls.Load(bevelGearPair);

                // The DIN coefficients are shown only for Din3971, but their values are loaded
                // under every standard, so switching standards keeps them.
                bool isDin = bevelGearPair.Parameters.GeometryCalcInput.CalcStandard == CalcStandard.Din3971;
                HapCoefficient.IsVisible = isDin;
                HfpCoefficient.IsVisible = isDin;
                XsCoefficientPair.Parent.IsVisible = isDin;
                HapCoefficient.Load(standardizedInput.Din.HapCoefficient);
                HfpCoefficient.Load(standardizedInput.Din.HfpCoefficient);
                XsCoefficientPair.Pinion.Load(standardizedInput.Din.ThicknessCorrectionCoefPinion);
                XsCoefficientPair.Wheel.Load(standardizedInput.Din.ThicknessCorrectionCoefWheel, false);

                PressureAngleControl.Load(standardizedInput.PressureAngle);
                PressureAngleCoastSideNumeric.Load(standardizedInput.PressureAngleCoastSide, true);
                // Hypoid means ISO23509 together with the Hypoid tooth form. For example, a Hypoid
                // form under Din3971 gives false, so the plain pressure-angle label is used and
                // the coast-side angle and influence factor stay hidden.
                bool isHypoid = bevelGearPair.Parameters.GeometryCalcInput.CalcStandard == CalcStandard.ISO23509 && bevelGearPair.Parameters.GeometryCalcInput.BevelToothFormType == BevelToothFormType.Hypoid;
                PressureAngleControl.Label = isHypoid ? Resources.IDS_BevelGearing_Standardized_PressureAngleDriveSide : Resources.IDS_PressureAngle;
                PressureAngleCoastSideNumeric.IsVisible = isHypoid;
                InfluenceFactorNumeric.IsVisible = isHypoid;
                InfluenceFactorNumeric.Load(standardizedInput.InfluenceFactor);

                // Any non-hypoid case counts as spiral here, including standards other than
                // ISO23509.
                var isSpiral = !isHypoid;

                // For hypoid pairs these three taper options are disabled; the enable states are
                // set before the stored taper is loaded into the selector.
                BevelDepthwiseTaperSelectControl.SetEnumItemEnabled(BevelDepthwiseTaper.Standard, isSpiral);
                BevelDepthwiseTaperSelectControl.SetEnumItemEnabled(BevelDepthwiseTaper.UniformDepth, isSpiral);
                BevelDepthwiseTaperSelectControl.SetEnumItemEnabled(BevelDepthwiseTaper.ConstantSlotWidth, isSpiral);


                BevelDepthwiseTaperSelectControl.Load(standardizedInput.BevelDepthwiseTaper);
                BevelDepthwiseTaperGostSelectControl.Load(standardizedInput.BevelDepthwiseTaperGost);

                // Each flag is computed from the stored parameters, not from the dialog's current
                // selections.
                bool iso = bevelGearPair.Parameters.GeometryCalcInput.CalcStandard == CalcStandard.ISO23509;
                bool i = standardizedInput.DataType == BevelInitionalDataForToothProfileParametersType.DataTypeI;
                // The i and ii flags read the stored data type, which is the same value loaded
                // into DataTypeSelectControl above.
                bool ii = standardizedInput.DataType == BevelInitionalDataForToothProfileParametersType.DataTypeII;

                // Data-type selector, depthwise taper and the addendum/dedendum angles appear only
                // under ISO23509. For example, ISO23509 with DataTypeII shows DataType2Controls
                // and hides DataType1Controls, while any other standard hides both.
                DataTypeSelectControl.IsVisible = iso;
                DataType1Controls.SetVisible(iso && i);
                DataType2Controls.SetVisible(iso && ii);
                BevelDepthwiseTaperSelectControl.IsVisible = iso;
                AddendumAngleNumeric.IsVisible = iso;
                DedendumAngleNumeric.IsVisible = iso;

                // Only the GOST taper selector is toggled by this flag; StandardizedGostControls
                // gets no visibility call in this method.
                bool gost = bevelGearPair.Parameters.GeometryCalcInput.CalcStandard == CalcStandard.Gost19624_74_19326_73;

                BevelDepthwiseTaperGostSelectControl.IsVisible = gost;
            }

            /// <summary>
            /// Writes every control back regardless of visibility, so values of hidden controls are
            /// stored unchanged from the last load or edit.
            /// </summary>
            public void SaveInput(StandardizedInput input)
            {
                // Enum selections are assigned directly; numeric controls instead write into the
                // existing parameter objects through Save.
                input.DataType = DataTypeSelectControl.SelectedEnum;

                AddendumAngleNumeric.Save(input.AddendumAngle);
                DedendumAngleNumeric.Save(input.DedendumAngle);
                DataType1Controls.Save(input.Type1);
                DataType2Controls.Save(input.Type2);
                StandardizedGostControls.Save(input.Gost);
                HapCoefficient.Save(input.Din.HapCoefficient);
                HfpCoefficient.Save(input.Din.HfpCoefficient);
                XsCoefficientPair.Pinion.Save(input.Din.ThicknessCorrectionCoefPinion);
                XsCoefficientPair.Wheel.Save(input.Din.ThicknessCorrectionCoefWheel);
                PressureAngleControl.Save(input.PressureAngle);
                PressureAngleCoastSideNumeric.Save(input.PressureAngleCoastSide);
                InfluenceFactorNumeric.Save(input.InfluenceFactor);

                input.BevelDepthwiseTaper = BevelDepthwiseTaperSelectControl.SelectedEnum;
                input.BevelDepthwiseTaperGost = BevelDepthwiseTaperGostSelectControl.SelectedEnum;
            }

            /// <summary>
            /// Only the GOST controls take computed intermediate data; the other standardized
            /// controls ignore it.
            /// </summary>
            internal void LoadIntermediate(BevelGearData gearData)
            {
                StandardizedGostControls.LoadIntermediate(gearData);
            }

            /// <summary>
            /// Refreshes the GOST controls first, then the up-down buttons of all nine numeric
            /// controls of this section.
            /// </summary>
            internal void UpdateAvailability()
            {
                StandardizedGostControls.UpdateAvailability();

                // Events of all nine controls are suppressed, so the button refresh raises none of
                // the handlers registered in the constructor.
                using (AddendumAngleNumeric.SuppressEvents())
                using (DedendumAngleNumeric.SuppressEvents())
                using (HapCoefficient.SuppressEvents())
                using (HfpCoefficient.SuppressEvents())
                using (XsCoefficientPair.Pinion.SuppressEvents())
                using (XsCoefficientPair.Wheel.SuppressEvents())
                using (PressureAngleControl.SuppressEvents())
                using (PressureAngleCoastSideNumeric.SuppressEvents())
                using (InfluenceFactorNumeric.SuppressEvents())
                {
                    TFlexUtils.CheckUpDownButtons(AddendumAngleNumeric);
                    TFlexUtils.CheckUpDownButtons(DedendumAngleNumeric);
                    TFlexUtils.CheckUpDownButtons(HapCoefficient);
                    TFlexUtils.CheckUpDownButtons(HfpCoefficient);
                    TFlexUtils.CheckUpDownButtons(XsCoefficientPair.Pinion);
                    TFlexUtils.CheckUpDownButtons(XsCoefficientPair.Wheel);
                    TFlexUtils.CheckUpDownButtons(PressureAngleControl);
                    TFlexUtils.CheckUpDownButtons(PressureAngleCoastSideNumeric);
                    TFlexUtils.CheckUpDownButtons(InfluenceFactorNumeric);
                }
            }

        }

        //
        // Внутренний класс для активного диалога (свойства режимущего ножа)
        //
        private class ToolParams
        {
            private readonly IControlsData _controlsData;

            /// <summary>
            /// Kept to read the tooth form currently selected in the dialog, which LoadInput uses
            /// instead of the stored value.
            /// </summary>
            private readonly GeomCalcParams _geomCalcParams;

            /// <summary>
            /// Shows the message from GetToolInputUsedMessage; its text and visibility are set in
            /// LoadInput.
            /// </summary>
            private StaticTextControl UsedInSpiralStatic { get; }

            //
            // Конструкторы/деструкторы
            //
            public ToolParams(IControlsData data, GeomCalcParams geomCalcParams)
			{
				_controlsData = data;
                _geomCalcParams = geomCalcParams;

                Parent = new TFlex.Dialogs.GroupControl();

                // The initial text is replaced on every LoadInput.
                UsedInSpiralStatic = Parent.Add(new StaticTextControl
                {
                    Text = Resources.IDS_BevelGearing_Tool_AvailableMessage
                });

                BevelCuttingProcessesTypeSelectControl = Parent.Add(new BevelCuttingProcessesTypeSelectControl());

                CutterRadiusControl = Parent.Add(new TFlex.Dialogs.NumericInputControl
                {
                    Unit = StandardUnits.Length.Millimeter,
                    Label = Resources.IDS_BevelGearing_Tool_CutterRadius,
                    AllowVariable = true
                });
                // Integral control with up-down buttons, since it holds a count of blade groups.
                NumberOfBladeGroupsControl = Parent.Add(new TFlex.Dialogs.NumericInputControl
                {
                    IsIntegral = true,
                    HasUpDown = true,
                    Label = Resources.IDS_BevelGearing_Tool_NumberOfBladeGroups,
                    AllowVariable = true
                });
                GostCutterHeadDiameter = Parent.Add(new TFlex.Dialogs.NumericInputControl
                {
                    Label = Constants.BevelNominal.GostCutterHeadDiameter.Symbol,
                    HintText = Constants.BevelNominal.GostCutterHeadDiameter.Name,
                    AllowVariable = true
                });

                // Table-select button attached to the GOST cutter head diameter; no click handler
                // is registered in this class.
                GostCutterDiameterButton = new TFlex.Dialogs.InputControlButton
                {
                    Icon = Utils.LoadIcon("ButtonTableSelect", 16, 16),
                    ToolTip = Resources.IDS_BevelGearing_Tool_GostCutterDiameterButton_Name
                };
                GostCutterHeadDiameter.Buttons.Add(GostCutterDiameterButton);
                // Unlike the other labels, this one is a literal string and not a resource or
                // constant.
                DinCutterHeadDiameter = Parent.Add(new TFlex.Dialogs.NumericInputControl
                {
                    Label = "d₀",
                    HintText = Resources.IDS_BevelGearing_Tool_DinCutterHeadDiameter,
                    AllowVariable = true
                });
                WheelCutterTypeGostSelectControl = Parent.Add(new WheelCutterTypeGostSelectControl());
                // The GOST cutter calculation group receives the dialog data and adds its own
                // Parent group to this one.
                CutterCalcTypeGostGroup = new CutterCalcTypeGostGroup(data);
                Parent.Add(CutterCalcTypeGostGroup.Parent);
                // Tool selectors and numeric inputs recompute on change, the same way as in the
                // standardized section.
                BevelCuttingProcessesTypeSelectControl.SelectedItemChanged += OnSelectedItemChanged;
                WheelCutterTypeGostSelectControl.SelectedItemChanged += OnSelectedItemChanged;

                CutterRadiusControl.ChangesApplied += OnChangesApplied;
                NumberOfBladeGroupsControl.ChangesApplied += OnChangesApplied;
                GostCutterHeadDiameter.ChangesApplied += OnChangesApplied;
                DinCutterHeadDiameter.ChangesApplied += OnChangesApplied;
            }

            public TFlex.Dialogs.GroupControl Parent { get; }
            public BevelCuttingProcessesTypeSelectControl BevelCuttingProcessesTypeSelectControl { get; }
            public TFlex.Dialogs.NumericInputControl CutterRadiusControl { get; }
            public TFlex.Dialogs.NumericInputControl NumberOfBladeGroupsControl { get; }
            public TFlex.Dialogs.NumericInputControl GostCutterHeadDiameter { get; }
            public TFlex.Dialogs.InputControlButton GostCutterDiameterButton { get; }
            public TFlex.Dialogs.NumericInputControl DinCutterHeadDiameter { get; }
            public WheelCutterTypeGostSelectControl WheelCutterTypeGostSelectControl { get;  }
            public CutterCalcTypeGostGroup CutterCalcTypeGostGroup { get; }

            private void OnChangesApplied(object sender, BaseEventArgs e)
            {
                _controlsData.TriggerInputChanged();
            }

            private void OnSelectedItemChanged(object sender, SelectControlItemChangedEventArgs e)
            {
                _controlsData.TriggerInputChanged();
            }
            //------------------------------------------------------------------------------------------
            /// <summary>
            /// Загружает значения исходных данных, вычисленных ранее, в соответствующие элементы управления
            /// </summary>
            /// <param name="bevelGear">Коническая зубчатая пара с исходными данными</param>
            internal void LoadInput(BevelGearPair bevelGear)
            {
                // Tool values come from ToolInput; the GeometryCalcInput of the same parameters
                // feeds the enable flags.
                var input = bevelGear.Parameters;
                var toolInput = input.ToolInput;

                BevelCuttingProcessesTypeSelectControl.Load(toolInput.CuttingProcessesType);
                // Read from the live geometry selector and not from the stored pair, so the enable
                // state follows what is currently chosen in the dialog.
                var toothFormType = _geomCalcParams.ToothFormTypeSelectControl.SelectedEnum;
                // Face milling is disabled only when all three hold: ISO23509, Hypoid form and
                // Method2. For example, the same setup with another method keeps it enabled.
                bool isHypoidMethod2 = input.GeometryCalcInput.CalcStandard == CalcStandard.ISO23509
                    && input.GeometryCalcInput.BevelToothFormType == BevelToothFormType.Hypoid
                    && input.GeometryCalcInput.BevelISO23509Method == BevelISO23509Method.Method2;
                BevelCuttingProcessesTypeSelectControl.SetEnumItemEnabled(BevelCuttingProcessesType.FaceMilling, !isHypoidMethod2);

                CutterRadiusControl.Load(toolInput.CuttingRadius);
                NumberOfBladeGroupsControl.Load(toolInput.NumberOfBladeGroups);
                GostCutterHeadDiameter.Load(toolInput.GostCutterHeadDiameter);
                DinCutterHeadDiameter.Load(toolInput.DinCutterHeadDiameter);
                WheelCutterTypeGostSelectControl.Load(toolInput.WheelCutterTypeGost);

                // The GOST calculation group loads from the whole pair, not just from ToolInput.
                CutterCalcTypeGostGroup.Load(bevelGear);

                // Enabling and visibility are separate: each control is enabled only for Spiral or
                // Hypoid forms, while ToolInput's Is...Used methods decide visibility. A visible
                // control can therefore still be disabled.
                bool enableISO = toothFormType == BevelToothFormType.Spiral || toothFormType == BevelToothFormType.Hypoid;

                BevelCuttingProcessesTypeSelectControl.IsEnabled = enableISO;
                BevelCuttingProcessesTypeSelectControl.IsVisible = toolInput.IsCuttingProcessTypeUsed(input);

                CutterRadiusControl.IsEnabled = enableISO;
                CutterRadiusControl.IsVisible = toolInput.IsCutterRadiusUsed(input);

                NumberOfBladeGroupsControl.IsEnabled = enableISO;
                NumberOfBladeGroupsControl.IsVisible = toolInput.IsNumberOfBladeGroupsUsed(input);

                // The GOST and DIN controls have no enable rule here, only visibility.
                GostCutterHeadDiameter.IsVisible = toolInput.IsGostCutterHeadDiameterUsed(input);
                WheelCutterTypeGostSelectControl.IsVisible = toolInput.IsWheelCutterTypeGostUsed(input);
                DinCutterHeadDiameter.IsVisible = toolInput.IsDinCutterHeadDiameterUsed(input);

                //--- сообщение для режущего ножа
                 
                string msg = toolInput.GetToolInputUsedMessage(input);

                UsedInSpiralStatic.Text = msg;
                UsedInSpiralStatic.IsVisible = !String.IsNullOrEmpty(msg);
            }

            
            /// <summary>
            /// Saves every tool control regardless of visibility or enabled state, and the GOST
            /// group saves from the whole pair.
            /// </summary>
            internal void SaveInput(BevelGearPair bevelGear)
            {
                var toolInput = bevelGear.Parameters.ToolInput;

                toolInput.CuttingProcessesType = BevelCuttingProcessesTypeSelectControl.SelectedEnum;
                CutterRadiusControl.Save(toolInput.CuttingRadius);
                NumberOfBladeGroupsControl.Save(toolInput.NumberOfBladeGroups);
                GostCutterHeadDiameter.Save(toolInput.GostCutterHeadDiameter);
                DinCutterHeadDiameter.Save(toolInput.DinCutterHeadDiameter);
                toolInput.WheelCutterTypeGost = WheelCutterTypeGostSelectControl.SelectedEnum;
                CutterCalcTypeGostGroup.Save(bevelGear);
            }

        }

        //
        // Внутренний класс для активного диалога (нормальные параметры колес передачи)
        //
        private class NominalParams
        {
            /// <summary>
            /// Holds every nominal section in tab order, so loading can loop over them.
            /// </summary>
            private readonly List<BaseNominalParams> _paramsControls;

            public TFlex.Dialogs.TabControl TabControl { get; }

            //
            // Конструкторы/деструкторы
            //
            public NominalParams()
            {
                // Field initializers run before the constructor body, so all eight section fields
                // are already created when this list is built.
                _paramsControls = new List<BaseNominalParams>()
                {
                    _main, _angle, _cone, _diameter, _tooth, _thickness, _various, _equivalentGearParams
                };

                // One tab per section, in list order, each showing that section's CoeffGrid.
                TabControl = new TFlex.Dialogs.TabControl();
                foreach (var item in _paramsControls)
                    TabControl.Tabs.Add(new TFlex.Dialogs.Tab { Control = item.CoeffGrid});
            }

            private MainNominalParams _main = new MainNominalParams();
            private AngleNominalParams _angle = new AngleNominalParams();
            private ConeNominalParams _cone = new ConeNominalParams();
            private DiameterNominalParams _diameter = new DiameterNominalParams();
            private ToothNominalParams _tooth = new ToothNominalParams();
            private ThicknessParams _thickness = new ThicknessParams();
            private VariousNominalParams _various = new VariousNominalParams();
            private EquivalentGearParams _equivalentGearParams = new EquivalentGearParams();

            //
            //  Методы
            //

            internal void LoadIntermediate(BevelGearPair bevelGear, BevelGearData gearData)
            {
                // Every section receives the same pair and computed gear data; each does its own
                // loading.
                foreach (var item in _paramsControls)
                    item.LoadIntermediate(bevelGear, gearData);
            }

        }

        /// <summary>
        /// Helpers for the nominal sections that add parameter controls with LockMode Disabled.
        /// </summary>
        internal class BaseParams : BaseCoefficientControls
        {
            protected TFlex.Dialogs.NumericInputControl Add(Constants.ParameterNameInfo info)
            {
                // AddSingleParameter is called with true; the returned control then has its lock
                // turned off.
                var c = AddSingleParameter(info, true);

                c.LockMode = ToolVisibility.Disabled;

                return c;
            }

            /// <summary>
            /// Same as Add but for a pinion and gear pair, turning off the lock on both controls.
            /// </summary>
            protected NumericControlPair AddPairReadonly(Constants.ParameterNameInfo info)
            {
                var c = AddPair(info, true);

                c.Pinion.LockMode = ToolVisibility.Disabled;
                c.Gear.LockMode = ToolVisibility.Disabled;

                return c;
            }
        }
        /// <summary>
        /// Each nominal tab implements LoadIntermediate, which NominalParams calls on all sections
        /// in turn.
        /// </summary>
        private abstract class BaseNominalParams : BaseParams
        {
            public abstract void LoadIntermediate(BevelGearPair bevelGear, BevelGearData data);
        }
    }
    //----------------------------------------------------------------------------------------------

}
