/*
 * Builds the vertical panel of cutting-tool controls for the two gears of a pair, keeps their
 * visibility and enabled state in step with the selected tool types, and moves their values to and
 * from the pair's DialogData. The constructor adds the controls and subscribes handlers. Every
 * user change to a selector, the toggle or a numeric field ends in _data.TriggerInputChanged, and
 * the first two also re-run PopulateToolParameters. Visibility depends on the selected tool type,
 * the toggle, OnlyToothElems and the 3D build type read from the shared geometric group. LoadInput
 * fills the controls from gearPair.Parameters and SaveFromControls writes them back.
 */
#region

using System;
using TFlex.Dialogs;
using TFlex.Gears.Plugin.Properties;

#endregion

namespace TFlex.Gears.Plugin
{
    internal class ToolControlsGroup : GroupControl
    {
        /// <summary>
        /// Used only to signal that input changed; this class never reads data from it.
        /// </summary>
        private readonly IControlsData _data;
        /// <summary>
        /// Both controls are taken from the geometric parameters group, so their live selections
        /// are read here. The build type drives cutter visibility, and the pairing selector is
        /// handed to both tool selectors.
        /// </summary>
        private readonly BuildType3DSelectControl _buildType3DSelectControl;
        private readonly PairingTypeSelectControl _pairingTypeSelectControl;
        public ToolTypeSelectControl ToolTypeSelectControlGear { get; private set; }
        /// <summary>
        /// Inverted meaning: while Unchecked, the pinion tool type mirrors the gear tool type and
        /// its selector is disabled; Checked lets the pinion tool be chosen on its own.
        /// </summary>
        public ToggleControl ToolTypePinionAsGear { get; private set; }
        public ToolTypeSelectControl ToolTypeSelectControlPinion { get; private set; }
        public NumericInputControl PinionCutterTeethNumberControl { get; private set; }
        public NumericInputControl PinionCutterShiftControl { get; private set; }
        public NumericInputControl GearCutterTeethNumberControl { get; private set; }
        public NumericInputControl GearCutterShiftControl { get; private set; }
        public NumericInputControl RackRadiusCoefficient { get; private set; }
        public NumericInputControl RackRadiusCoefficientGear { get; private set; }
        /// <summary>
        /// Only read inside the visibility methods, so setting it has no visible effect until
        /// PopulateToolParameters or LoadInput runs again.
        /// </summary>
        public bool OnlyToothElems { get; set; }

        public ToolControlsGroup(IControlsData data, GeometricParametersGroup geometricParametersGroup)
        {
            _data = data;
            _buildType3DSelectControl = geometricParametersGroup.BuildType3DSelectControl;
            _pairingTypeSelectControl = geometricParametersGroup.PairingTypeRadioBtns;
            Orientation = GroupControlOrientation.Vertical;

            //шестерня
            ToolTypeSelectControlGear = Add(new ToolTypeSelectControl(_pairingTypeSelectControl)
            {
                Label = Resources.IDS_ToolSelectionLabel_Gear
            });
            // The gear and pinion selectors share this handler, so a change in either refreshes
            // both sides.
            ToolTypeSelectControlGear.SelectedItemChanged += OnToolSelectedItemChanged;

            GearCutterTeethNumberControl = Add(new NumericInputControl
            {
                Label = Resources.IDS_GearCutterTeethNumber,
                IsIntegral = true
            });

            GearCutterShiftControl = Add(new NumericInputControl
            {
                Label = Resources.IDS_GearCutterShiftCoefficientLabel,
                AllowVariable = true
            });

            RackRadiusCoefficientGear = Add(new NumericInputControl
            {
                Label = Resources.IDS_RackRadiusCoefficient_Gear,
                AllowVariable = true
            });

            // Starts Unchecked, so a new panel begins with the pinion following the gear's tool
            // type.
            ToolTypePinionAsGear = Add(new ToggleControl
            {
                Text = Resources.IDS_SameAsGear,
                CheckState = CheckState.Unchecked,
            });
            ToolTypePinionAsGear.CheckedChanged += OnCheckedChanged;

            //колесо
            ToolTypeSelectControlPinion = Add(new ToolTypeSelectControl(_pairingTypeSelectControl)
            {
                Label = Resources.IDS_ToolSelectionLabel
            });
            ToolTypeSelectControlPinion.SelectedItemChanged += OnToolSelectedItemChanged;


            PinionCutterTeethNumberControl = Add(new NumericInputControl
            {
                Label = Resources.IDS_PinionCutterTeethNumber,
                IsIntegral = true
            });

            PinionCutterShiftControl = Add(new NumericInputControl
            {
                Label = Resources.IDS_PinionCutterShiftCoefficientLabel,
                AllowVariable = true
            });

            RackRadiusCoefficient = Add(new NumericInputControl
            {
                Label = Resources.IDS_RackRadiusCoefficient,
                AllowVariable = true
            });

            // The numeric handlers are attached only after this first population, so nothing it
            // does reaches TriggerInputChanged through them.
            PopulateToolParameters();

            PinionCutterTeethNumberControl.ChangesApplied += OnNumericInputControlValueChanged;
            PinionCutterShiftControl.ChangesApplied += OnNumericInputControlValueChanged;
            GearCutterTeethNumberControl.ChangesApplied += OnNumericInputControlValueChanged;
            GearCutterShiftControl.ChangesApplied += OnNumericInputControlValueChanged;
            RackRadiusCoefficient.ChangesApplied += OnNumericInputControlValueChanged;
            RackRadiusCoefficientGear.ChangesApplied += OnNumericInputControlValueChanged;
        }

        /// <summary>
        /// Shared by all six numeric fields; it only notifies and leaves visibility alone, because
        /// numeric values do not affect which controls are shown.
        /// </summary>
        private void OnNumericInputControlValueChanged(object sender, BaseEventArgs e)
        {
            _data.TriggerInputChanged();
        }

        /// <summary>
        /// Repopulates before notifying, so listeners see the controls already matching the new
        /// tool type.
        /// </summary>
        private void OnToolSelectedItemChanged(object sender, SelectControlItemChangedEventArgs e)
        {
            PopulateToolParameters();
            _data.TriggerInputChanged();
        }

        private void OnCheckedChanged(object sender, CheckedChangedEventArgs e)
        {
            PopulateToolParameters();
            _data.TriggerInputChanged();
        }

        /// <summary>
        /// Refreshes both selectors' item lists, recomputes visibility for both sides, then applies
        /// the toggle. For example, with the toggle Unchecked and the gear set to RoundedRack, the
        /// pinion selector is loaded with RoundedRack and disabled. The pinion visibility pass runs
        /// before this copy, so it sees the pinion's previous selection.
        /// </summary>
        internal void PopulateToolParameters()
        {
            ToolTypeSelectControlGear.PopulateItems(false, false);
            ToolTypeSelectControlPinion.PopulateItems(true, ToolTypePinionAsGear.LockState == CheckState.Unchecked);
            ToggleToolParametersVisibilityPinion();
            ToggleToolParametersVisibilityGear();
            if (ToolTypePinionAsGear.CheckState == CheckState.Unchecked)
            {
                // Copies the gear's current choice into the pinion selector so that the saved
                // GearManufacturingType matches the gear while the toggle is Unchecked.
                ToolTypeSelectControlPinion.Load(ToolTypeSelectControlGear.SelectedEnum);
                ToolTypeSelectControlPinion.IsEnabled = false;
            }
            else ToolTypeSelectControlPinion.IsEnabled = true;
        }

        /// <summary>
        /// Состояние видимости элементов управления инструмента у колеса
        /// </summary>
        private void ToggleToolParametersVisibilityPinion()
        {
            // When the pinion follows the gear outside tooth-only mode, its whole tool section is
            // hidden and its own selection is ignored.
            if (ToolTypePinionAsGear.CheckState == CheckState.Unchecked && !OnlyToothElems)
            {
                ToolTypeSelectControlPinion.IsVisible = false;
                PinionCutterTeethNumberControl.IsVisible = false;
                PinionCutterShiftControl.IsVisible = false;
                RackRadiusCoefficient.IsVisible = false;
            }
            else
            {
                // The selector is made visible only when Checked outside tooth-only mode.
                // Otherwise its visibility is left as it was.
                if (ToolTypePinionAsGear.CheckState == CheckState.Checked && !OnlyToothElems)
                {
                    ToolTypeSelectControlPinion.IsVisible = true;
                }

                switch (ToolTypeSelectControlPinion.SelectedEnum)
                {
                    // Reference changes nothing, so the three pinion fields keep whatever
                    // visibility they had before.
                    case GearManufacturingType.Reference:
                        break;

                    case GearManufacturingType.MillingCutter:
                        PinionCutterTeethNumberControl.IsVisible = false;
                        PinionCutterShiftControl.IsVisible = false;
                        RackRadiusCoefficient.IsVisible = false;
                        break;

                    case GearManufacturingType.RoundedRack:
                        PinionCutterTeethNumberControl.IsVisible = false;
                        PinionCutterShiftControl.IsVisible = false;
                        RackRadiusCoefficient.IsVisible = true;
                        break;

                    case GearManufacturingType.GearCutter:
                        // In tooth-only mode the cutter fields show only when the build includes
                        // the pinion. For example, build type Gear hides them and PinionAndGear
                        // shows them. Outside that mode they are always shown for GearCutter.
                        var buildType3D = _buildType3DSelectControl.SelectedEnum;
                        bool visibility = true;
                        if (OnlyToothElems)
                        {
                            visibility = buildType3D == BuildType3D.Pinion || buildType3D == BuildType3D.PinionAndGear;
                        }
                        PinionCutterTeethNumberControl.IsVisible = visibility;
                        PinionCutterShiftControl.IsVisible = visibility;
                        RackRadiusCoefficient.IsVisible = false;
                        break;

                    case GearManufacturingType.AtStandard:
                        PinionCutterTeethNumberControl.IsVisible = false;
                        PinionCutterShiftControl.IsVisible = false;
                        RackRadiusCoefficient.IsVisible = false;

                        break;
                }
            }

            // The three scopes are nested and disposed in reverse order when the block ends, so
            // adjusting the up/down buttons runs with these controls' events suppressed.
            using (PinionCutterTeethNumberControl.SuppressEvents())
            using (PinionCutterShiftControl.SuppressEvents())
            using (RackRadiusCoefficient.SuppressEvents())
            {
                PinionCutterTeethNumberControl.CheckUpDownButtons();
                PinionCutterShiftControl.CheckUpDownButtons();
                RackRadiusCoefficient.CheckUpDownButtons();
            }
        }

        /// <summary>
        /// Состояние видимости элементов управления инструмента у шестерни
        /// </summary>
        private void ToggleToolParametersVisibilityGear()
        {
            // Same rules as the pinion side minus the toggle: the gear's selector is never hidden
            // here, and in tooth-only mode its cutter fields need build type Gear or
            // PinionAndGear.
            switch (ToolTypeSelectControlGear.SelectedEnum)
            {
                case GearManufacturingType.Reference:
                    break;

                case GearManufacturingType.MillingCutter:
                    GearCutterTeethNumberControl.IsVisible = false;
                    GearCutterShiftControl.IsVisible = false;
                    RackRadiusCoefficientGear.IsVisible = false;
                    break;

                case GearManufacturingType.RoundedRack:
                    GearCutterTeethNumberControl.IsVisible = false;
                    GearCutterShiftControl.IsVisible = false;
                    RackRadiusCoefficientGear.IsVisible = true;
                    break;

                case GearManufacturingType.GearCutter:
                    var buildType3D = _buildType3DSelectControl.SelectedEnum;
                    bool visibility = true;
                    if (OnlyToothElems)
                    {
                        visibility = buildType3D == BuildType3D.Gear || buildType3D == BuildType3D.PinionAndGear;
                    }
                    GearCutterTeethNumberControl.IsVisible = visibility;
                    GearCutterShiftControl.IsVisible = visibility;
                    RackRadiusCoefficientGear.IsVisible = false;
                    break;

                case GearManufacturingType.AtStandard:
                    GearCutterTeethNumberControl.IsVisible = false;
                    GearCutterShiftControl.IsVisible = false;
                    RackRadiusCoefficientGear.IsVisible = false;
                    break;
            }

            using (GearCutterTeethNumberControl.SuppressEvents())
            using (GearCutterShiftControl.SuppressEvents())
            using (RackRadiusCoefficientGear.SuppressEvents())
            {
                GearCutterTeethNumberControl.CheckUpDownButtons();
                GearCutterShiftControl.CheckUpDownButtons();
                RackRadiusCoefficientGear.CheckUpDownButtons();
            }
        }

        /// <summary>
        /// Загрузка входных параметров в элементы управления пользовательского интейфейса
        /// </summary>
        /// <param name="gearPair">Построитель зубчатых пар</param>
        internal void LoadInput(GearPair gearPair)
        {
            // Order matters here. Items are populated before Load so the selectors can accept the
            // stored values, and visibility is recomputed after the selections are loaded so it
            // reflects them.
            DialogData data = gearPair.Parameters;

            PopulateToolParameters();

            ToolTypeSelectControlGear.Load(data.GearManufacturingTypeGear);
            // Stores the inverse, matching the Unchecked-means-follow convention. A stored true,
            // meaning the pinion follows the gear, leaves the toggle unchecked.
            ToolTypePinionAsGear.IsChecked = !data.GearManufacturingTypePinionAsGear;
            ToolTypeSelectControlPinion.Load(data.GearManufacturingType);

            ToggleToolParametersVisibilityPinion();
            ToggleToolParametersVisibilityGear();
            // Values are assigned with events suppressed on all six fields, so loading input is
            // kept from reporting itself as a user edit.
            using (PinionCutterTeethNumberControl.SuppressEvents())
            using (PinionCutterShiftControl.SuppressEvents())
            using (GearCutterTeethNumberControl.SuppressEvents())
            using (GearCutterShiftControl.SuppressEvents())
            using (RackRadiusCoefficient.SuppressEvents())
            using (RackRadiusCoefficientGear.SuppressEvents())
            {
                // Teeth counts are assigned as plain numbers, while shifts and rack radii go
                // through Set, which takes the stored parameter object rather than a number.
                PinionCutterTeethNumberControl.Value = data.GearCutterInput.PinionCutterTeethNumber;
                PinionCutterShiftControl.Set(data.GearCutterInput.PinionCutterShift);
                GearCutterTeethNumberControl.Value = data.GearCutterInput.GearCutterTeethNumber;
                GearCutterShiftControl.Set(data.GearCutterInput.GearCutterShift);

                RackRadiusCoefficient.Set(data.RackInput.RackRadius);
                RackRadiusCoefficientGear.Set(data.RackInput.RackRadiusGear);
            }
        }

        /// <summary>
        /// Сохранение выходных параметров
        /// </summary>
        /// <param name="gearPair">Построитель зубчатых пар</param>
        internal void SaveFromControls(GearPair gearPair)
        {
            // Mirrors LoadInput field for field and writes into the same Parameters object the
            // pair holds.
            DialogData data = gearPair.Parameters;

            data.GearManufacturingType = ToolTypeSelectControlPinion.SelectedEnum;
            // Reverses the inversion from LoadInput, so a save followed by a load restores the
            // same toggle state.
            data.GearManufacturingTypePinionAsGear = ToolTypePinionAsGear.CheckState == CheckState.Unchecked;
            data.GearManufacturingTypeGear = ToolTypeSelectControlGear.SelectedEnum;
            // Math.Round on a double rounds halves to even before the cast, so 12.5 becomes 12,
            // 13.5 becomes 14 and 12.4 becomes 12.
            data.GearCutterInput.PinionCutterTeethNumber = (int)Math.Round(PinionCutterTeethNumberControl.Value);
            data.GearCutterInput.PinionCutterShift.SetValue(PinionCutterShiftControl);
            data.GearCutterInput.GearCutterTeethNumber = (int)Math.Round(GearCutterTeethNumberControl.Value);
            data.GearCutterInput.GearCutterShift.SetValue(GearCutterShiftControl);
            data.RackInput.RackRadius.SetValue(RackRadiusCoefficient);
            data.RackInput.RackRadiusGear.SetValue(RackRadiusCoefficientGear);
        }
    }
}
