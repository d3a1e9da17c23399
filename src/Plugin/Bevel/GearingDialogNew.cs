/*
 * Holds enum dropdowns and control groups for the bevel gearing tool page and the standardized
 * tooth profile page. In its constructor, each group class adds its controls to a given parent or
 * builds its own container. It then subscribes ChangesApplied and SelectedItemChanged to
 * TriggerInputChanged(null) on the shared IControlsData. Load copies model values into the
 * controls and also applies visibility, enabled and read-only rules taken from the same model.
 * Save copies control values back. StandardizedGostControls also has LoadIntermediate, which shows
 * computed basic rack coefficients, and UpdateAvailability, which refreshes up/down buttons with
 * events suppressed.
 */
using TFlex.Dialogs;
using TFlex.Gears.Plugin.Properties;

namespace TFlex.Gears.Plugin.Bevel
{
    internal sealed class BevelCuttingProcessesTypeSelectControl : EnumSelectControl<BevelCuttingProcessesType>
    {
        public BevelCuttingProcessesTypeSelectControl() : base(value => value.GetDescription())
        {
            Label = Resources.IDS_BevelGearing_Tool_CuttingProcessType;
        }
    }

    internal class WheelCutterTypeGostSelectControl : EnumSelectControl<BevelWheelCutterTypeGost>
    {
        public WheelCutterTypeGostSelectControl() : base(value => value.GetDescription())
        {
            Label = Resources.IDS_BevelGearing_Tool_WheelCutterTypeGost;
        }
    }

    /// <summary>
    /// Builds a one-row, two-column grid labelled W₂. The numeric W parameter sits in column 0 and
    /// the calculation type select in column 1. Both report edits through the shared IControlsData.
    /// </summary>
    internal class CutterCalcTypeGostGroup
    {
        private IControlsData _data;

        public GridControl Parent { get; }


        public WheelCutterCalcTypeGostSelectControl WheelCutterCalcTypeGostSelectControl { get; }

        public NumericInputControl GostWheelCutterWParameter { get; }

        public CutterCalcTypeGostGroup(IControlsData data)
        {
            _data = data;
            // The grid has 1 row and 2 columns, with the label placed at the side. The hint text
            // describes the W parameter.
            Parent = new GridControl("CutterCalcTypeGrid", 1, 2)
            {
                Label = "W₂",
                HintText = Resources.IDS_BevelGearing_Tool_GostWheelCutterWParameter_Hint,
                LabelPosition = LabelPosition.Side,
            };

            // The W parameter is entered in millimetres.
            GostWheelCutterWParameter = new NumericInputControl { Unit = TFlex.Model.Units.StandardUnits.Length.Millimeter, AllowVariable = true };
            Parent.SetControl(0, 0, GostWheelCutterWParameter);

            this.WheelCutterCalcTypeGostSelectControl = new WheelCutterCalcTypeGostSelectControl();
            Parent.SetControl(0, 1, WheelCutterCalcTypeGostSelectControl);

            // A numeric edit counts only once it is applied, while a new selection counts at once.
            // Both lead to the same trigger.
            GostWheelCutterWParameter.ChangesApplied += OnChangesApplied;
            WheelCutterCalcTypeGostSelectControl.SelectedItemChanged += OnSelectedItemChanged;
        }

        private void OnSelectedItemChanged(object sender, SelectControlItemChangedEventArgs e)
        {
            _data.TriggerInputChanged(null);
        }

        private void OnChangesApplied(object sender, BaseEventArgs e)
        {
            _data.TriggerInputChanged(null);
        }

        public void Load(BevelGearPair bevelGear)
        {
            var input = bevelGear.Parameters;
            var controlInput = input.ToolInput;
            // When the GOST wheel cutter calculation type is not in use, the select is hidden and
            // the W field is disabled. Both still load their values on the next lines.
            var needExtraControlByCutterCalcType = controlInput.IsWheelCutterCalcTypeGostUsed(input);
            WheelCutterCalcTypeGostSelectControl.IsVisible = needExtraControlByCutterCalcType;
            GostWheelCutterWParameter.IsEnabled = needExtraControlByCutterCalcType;
            this.WheelCutterCalcTypeGostSelectControl.Load(controlInput.WheelCutterCalcTypeGost);
            GostWheelCutterWParameter.Load(controlInput.GostWheelCutterWParameter);
            // The whole grid is hidden unless IsCutterCalcTypeGostUsed holds, whatever the
            // visibility of its children.
            Parent.IsVisible = controlInput.IsCutterCalcTypeGostUsed(input);

            // W is editable only if three things hold: GeneralParamInputTypeGost is its zero
            // value, the calculation type is UserInput, and the table case is off. The table case
            // means IsEnableByTable together with ByTable. For example, any calculation type other
            // than UserInput makes W read-only.
            var canChooseCutter = input.MainGearingInput.GeneralParamInputTypeGost == 0 && controlInput.WheelCutterCalcTypeGost == BevelWheelCutterCalcTypeGost.UserInput;
            var isReadOnly = input.GeometryCalcInput.IsEnableByTable && input.MainGearingInput.GeneralParamInputTypeGost == BevelGeneralParamInputTypeGost.ByTable;
            GostWheelCutterWParameter.IsReadOnly = !canChooseCutter || isReadOnly;
        }

        /// <summary>
        /// Both values are saved even when the grid or the select is hidden.
        /// </summary>
        public void Save(BevelGearPair bevelGear)
        {
            var input = bevelGear.Parameters.ToolInput;
            input.WheelCutterCalcTypeGost = WheelCutterCalcTypeGostSelectControl.SelectedEnum;
            GostWheelCutterWParameter.Save(input.GostWheelCutterWParameter);
        }
    }



    internal class WheelCutterCalcTypeGostSelectControl : EnumSelectControl<BevelWheelCutterCalcTypeGost>
    {
        public WheelCutterCalcTypeGostSelectControl() : base(value => value.GetDescription())
        {
            HintText = Resources.IDS_BevelGearing_Tool_WheelCutterCalcTypeGost;
        }
    }

    internal class BevelDepthwiseTaperSelectControl : EnumSelectControl<BevelDepthwiseTaper>
    {
        public BevelDepthwiseTaperSelectControl() : base(value => value.GetDescription())
        {
            Label = Resources.IDS_BevelGearing_Standardized_DepthwiseTaper;
            // Standard is preselected when the control is built, until a load sets another value.
            SelectedEnum = BevelDepthwiseTaper.Standard;
        }
    }

    internal class BevelDepthwiseTaperGostSelectControl : EnumSelectControl<BevelDepthwiseTaperGost>
    {
        public BevelDepthwiseTaperGostSelectControl() : base(value => value.GetDescription())
        {
            Label = Resources.IDS_BevelGearing_Standardized_DepthwiseTaperGost;
        }
    }

    internal class DataTypeSelectControl : EnumSelectControl<BevelInitionalDataForToothProfileParametersType>
    {
        public DataTypeSelectControl(IControlsData data) : base(value => value.GetDescription())
        {
            Label = Resources.IDS_BevelGearing_Standardized_DataType;
            // A change of data type raises the input-changed trigger at once through this lambda,
            // so the owner need not subscribe.
            SelectedItemChanged += (sender, args) =>
            {
                data.TriggerInputChanged(null);
            };
            // The DataTypeII item is listed but disabled through the base class's enumPairs, so it
            // cannot be chosen from the list.
            enumPairs[BevelInitionalDataForToothProfileParametersType.DataTypeII].IsEnabled = false;
        }
    }

    /// <summary>
    /// Groups the GOST basic rack inputs on a parent group. Ha and the radial gap coefficient are
    /// editable, Hf and HW are display-only, and fillet radius and Hi values live in sub-groups.
    /// Load and Save move the editable values. LoadIntermediate fills the display fields from
    /// computed gear data.
    /// </summary>
    internal class StandardizedGostControls
    {
        private readonly IControlsData _controlsData;

        public NumericInputControl HaCoefficientControl { get; }

        public NumericInputControl RadialGapCoefficientControl { get; }

        public FilletRadiusCoefficientTypeSelectControl FilletRadiusCoefficientTypeSelectControl { get; }
        public FilletRadiusCoefficientGroup FilletRadiusCoefficientGroup { get; }
        public HiCoefficientGroup HiCoefficientGroup { get; }
        public NumericInputControl HfCoefficient { get; }
        public NumericInputControl HWCoefficient { get; }
        public StandardizedGostControls(GroupControl parent, IControlsData data)
        {
            _controlsData = data;
            HaCoefficientControl = parent.Add(new NumericInputControl
            {
                Label = Constants.BevelSourceContour.GostHaCoefficient.Symbol,
                HintText = Constants.BevelSourceContour.GostHaCoefficient.Name,
                AllowVariable = true
            });
            RadialGapCoefficientControl = parent.Add(new NumericInputControl
            {
                Label = Constants.BevelSourceContour.GostRadialGapCoefficient.Symbol,
                HintText = Constants.BevelSourceContour.GostRadialGapCoefficient.Name,
                AllowVariable = true
            });
            // Hf and HW are created disabled. They are filled only by LoadIntermediate and are
            // neither loaded from input nor saved.
            HfCoefficient = parent.Add(new NumericInputControl { Label = Constants.BevelSourceContour.GostHfCoefficient.Symbol, HintText = Constants.BevelSourceContour.GostHfCoefficient.Name, IsEnabled = false });
            HWCoefficient = parent.Add(new NumericInputControl { Label = Constants.BevelSourceContour.GostHWCoefficient.Symbol, HintText = Constants.BevelSourceContour.GostHWCoefficient.Name, IsEnabled = false });

            this.FilletRadiusCoefficientTypeSelectControl = parent.Add(new FilletRadiusCoefficientTypeSelectControl());
            // Both sub-groups receive the same IControlsData and build their own Parent container,
            // which is added here after the fillet type select.
            this.FilletRadiusCoefficientGroup = new FilletRadiusCoefficientGroup(data);
            parent.Add(this.FilletRadiusCoefficientGroup.Parent);

            this.HiCoefficientGroup = new HiCoefficientGroup(data);
            parent.Add(this.HiCoefficientGroup.Parent);
            // In this class, only the fillet type select and the Ha and radial gap fields are
            // subscribed, because Hf and HW cannot be edited.
            this.FilletRadiusCoefficientTypeSelectControl.SelectedItemChanged += OnSelectedItemChanged;

            //changes applied
            HaCoefficientControl.ChangesApplied += OnChangesApplied;
            RadialGapCoefficientControl.ChangesApplied += OnChangesApplied;
        }

        private void OnSelectedItemChanged(object sender, SelectControlItemChangedEventArgs e)
        {
            _controlsData.TriggerInputChanged(null);
        }

        private void OnChangesApplied(object sender, TFlex.Dialogs.BaseEventArgs e)
        {
            _controlsData.TriggerInputChanged(null);
        }

        public void Load(BevelGearPair bevelGearPair)
        {
            var input = bevelGearPair.Parameters.StandardizedInput.Gost;
            HaCoefficientControl.Load(input.HaCoefficient);
            RadialGapCoefficientControl.Load(input.RadialGapCoefficient);
            this.FilletRadiusCoefficientTypeSelectControl.Load(input.FilletRadiusCoefficientType);
            this.FilletRadiusCoefficientGroup.Load(input);
            // All controls here are hidden unless the calculation standard is GOST
            // 19624-74/19326-73. Values are loaded first either way.
            var isGost = bevelGearPair.Parameters.GeometryCalcInput.CalcStandard == CalcStandard.Gost19624_74_19326_73;

            HaCoefficientControl.IsVisible = isGost;
            RadialGapCoefficientControl.IsVisible = isGost;
            this.FilletRadiusCoefficientTypeSelectControl.IsVisible = isGost;
            this.FilletRadiusCoefficientGroup.Parent.IsVisible = isGost;
            HfCoefficient.IsVisible = isGost;
            this.HiCoefficientGroup.Parent.IsVisible = isGost;
            HWCoefficient.IsVisible = isGost;
        }

        /// <summary>
        /// Save receives the GOST input directly and writes Ha, the radial gap, the fillet type and
        /// the fillet group. The Hi group and Hf/HW are not written here.
        /// </summary>
        public void Save(StandardizedInputGost input)
        {
            HaCoefficientControl.Save(input.HaCoefficient);
            RadialGapCoefficientControl.Save(input.RadialGapCoefficient);
            input.FilletRadiusCoefficientType = this.FilletRadiusCoefficientTypeSelectControl.SelectedEnum;
            this.FilletRadiusCoefficientGroup.Save(input);
        }

        /// <summary>
        /// Shows Hf and HW from the computed GOST basic rack of gearData. Events are suppressed so
        /// that filling these fields does not trigger an input change. The Hi group then loads its
        /// own computed values.
        /// </summary>
        internal void LoadIntermediate(BevelGearData gearData)
        {
            using (HfCoefficient.SuppressEvents())
            using (HWCoefficient.SuppressEvents())
            {
                HfCoefficient.SetValue(gearData.BevelStandardGeometricalParameters.GostBasicRack.HfCoefficient);
                HWCoefficient.SetValue(gearData.BevelStandardGeometricalParameters.GostBasicRack.HWCoefficient);
            }

            this.HiCoefficientGroup.LoadIntermediate(gearData);
        }

        /// <summary>
        /// The stacked using statements suppress events on all eight numeric controls, including
        /// those inside both sub-groups. Each control then refreshes its up/down buttons without
        /// raising any event.
        /// </summary>
        internal void UpdateAvailability()
        {
            using (HaCoefficientControl.SuppressEvents())
            using (RadialGapCoefficientControl.SuppressEvents())
            using (this.FilletRadiusCoefficientGroup.PinionControl.SuppressEvents())
            using (this.FilletRadiusCoefficientGroup.WheelControl.SuppressEvents())
            using (this.HiCoefficientGroup.PinionControl.SuppressEvents())
            using (this.HiCoefficientGroup.WheelControl.SuppressEvents())
            using (HfCoefficient.SuppressEvents())
            using (HWCoefficient.SuppressEvents())
            {
                HaCoefficientControl.CheckUpDownButtons();
                RadialGapCoefficientControl.CheckUpDownButtons();
                this.FilletRadiusCoefficientGroup.PinionControl.CheckUpDownButtons();
                this.FilletRadiusCoefficientGroup.WheelControl.CheckUpDownButtons();
                this.HiCoefficientGroup.PinionControl.CheckUpDownButtons();
                this.HiCoefficientGroup.WheelControl.CheckUpDownButtons();
                HfCoefficient.CheckUpDownButtons();
                HWCoefficient.CheckUpDownButtons();
            }
        }
    }

    /// <summary>
    /// Adds four numeric fields for type 1 standardized input to the given parent. Each field
    /// raises the input-changed trigger when its edit is applied.
    /// </summary>
    internal class DataType1Controls
    {
        private readonly IControlsData _controlsData;

        public NumericInputControl ProfileShiftCoefficientControl { get; }

        public NumericInputControl BasicCrownGearAddendumFactorControl { get; }

        public NumericInputControl BasicCrownGearDedendumFactorControl { get; }

        public NumericInputControl ThicknessModificationCoefficientControl { get; }

        public DataType1Controls(GroupControl parent, IControlsData data)
        {
            _controlsData = data;
            ProfileShiftCoefficientControl = parent.Add(new NumericInputControl { Label = Resources.IDS_BevelStandardized_ProfileShiftCoefficient, AllowVariable = true });
            BasicCrownGearAddendumFactorControl = parent.Add(new NumericInputControl { Label = Resources.IDS_BevelStandardized_BasicCrownGearAddendumFactor, AllowVariable = true });
            BasicCrownGearDedendumFactorControl = parent.Add(new NumericInputControl { Label = Resources.IDS_BevelStandardized_BasicCrownGearDedendumFactor, AllowVariable = true });
            ThicknessModificationCoefficientControl = parent.Add(new NumericInputControl { Label = Resources.IDS_BevelStandardized_ThicknessModificationCoefficient, AllowVariable = true });

            ProfileShiftCoefficientControl.ChangesApplied += OnChangesApplied;
            BasicCrownGearAddendumFactorControl.ChangesApplied += OnChangesApplied;
            BasicCrownGearDedendumFactorControl.ChangesApplied += OnChangesApplied;
            ThicknessModificationCoefficientControl.ChangesApplied += OnChangesApplied;

        }

        private void OnChangesApplied(object sender, TFlex.Dialogs.BaseEventArgs e)
        {
            _controlsData.TriggerInputChanged(null);
        }

        /// <summary>
        /// Toggles visibility only. Hidden fields keep their values, and Save still writes them.
        /// </summary>
        public void SetVisible(bool visible)
        {
            ProfileShiftCoefficientControl.IsVisible = visible;
            BasicCrownGearAddendumFactorControl.IsVisible = visible;
            BasicCrownGearDedendumFactorControl.IsVisible = visible;
            ThicknessModificationCoefficientControl.IsVisible = visible;
        }

        /// <summary>
        /// The four values are loaded one to one from StandardizedInputType1, and Save writes them
        /// back in the same order.
        /// </summary>
        public void Load(StandardizedInputType1 input)
        {
            ProfileShiftCoefficientControl.Load(input.ProfileShiftCoefficient);
            BasicCrownGearAddendumFactorControl.Load(input.BasicCrownGearAddendumFactor);
            BasicCrownGearDedendumFactorControl.Load(input.BasicCrownGearDedendumFactor);
            ThicknessModificationCoefficientControl.Load(input.ThicknessModificationCoefficient);
        }

        public void Save(StandardizedInputType1 input)
        {
            ProfileShiftCoefficientControl.Save(input.ProfileShiftCoefficient);
            BasicCrownGearAddendumFactorControl.Save(input.BasicCrownGearAddendumFactor);
            BasicCrownGearDedendumFactorControl.Save(input.BasicCrownGearDedendumFactor);
            ThicknessModificationCoefficientControl.Save(input.ThicknessModificationCoefficient);
        }
    }
}
