/*
 * Builds the gear plugin's dialog controls. Small extension helpers append controls to a group.
 * Several drop-down enum selectors report each change to a shared IControlsData, calling
 * UpdateAvailability and then TriggerInputChanged. ContourInputGroupControl holds five numeric
 * inputs whose lock toggles, limits, defaults and value lists are rebuilt from the standard picked
 * in a ContourStandardSelectControl passed to it. BindingSelectControl wraps the object and LCS
 * pickers. EvolventTypeSelectControl is an icon selector for the involute calculation type.
 */
using System;
using System.Globalization;
using System.Linq;
using TFlex.Dialogs;
using TFlex.Model;
using TFlex.Model.Units;

namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// Helpers that add a control to a group and hand the same control back, so it can be created,
    /// attached and kept in one expression.
    /// </summary>
    public static class GroupControlExtentions
	{
        /// <summary>
        /// Works on any BaseControl's Children and returns the argument typed as T, so the caller
        /// keeps the concrete control type.
        /// </summary>
        public static T Add<T>(this BaseControl group, T control)
            where T : BaseControl
        {
            group.Children.Add(control);
            return control;
		}

        /// <summary>
        /// Creates a numeric input whose lock toggle is shown and starts in the unlocked state,
        /// then attaches it to the group.
        /// </summary>
        public static NumericInputControl AddLockNumericControl(this GroupControl group, string label, string hint = "")
        {
            NumericInputControl control = new NumericInputControl()
            {
                Label = label,
                HintText = hint,
                LockBehavior = ControlLockBehavior.Unlock,
                LockMode = ToolVisibility.Visible
            };
            // Each time the control is unlocked its value is cleared. The clear runs inside a
            // SuppressEvents scope, so it happens while the control's events are held back.
            control.Unlocked += delegate 
            {
                using (control.SuppressEvents())
                    control.ClearValue();
            };
            group.Children.Add(control);
            return control;
        }
    }

    /// <summary>
    /// Drop-down of geometric calculation standards, with each item's text taken from
    /// GetDescription.
    /// </summary>
    class GeometricCalcStandardSelectControl : EnumSelectControl<GeometricCalculationStandard>
    {
        public GeometricCalcStandardSelectControl(IControlsData controlsData) : base(val => val.GetDescription(), GetEnumItems())
        {
            Label = Properties.Resources.IDS_CalcStandard;
            LabelPosition = LabelPosition.Left;
            Mode = SelectControlMode.DropDownList;
            AllowRadioButtonMode = false;
            AllowToolBarMode = false;
            // On every selection change, availability is recomputed first and the input change is
            // signalled second. The other selectors in this file follow the same order.
            SelectedItemChanged += (s, e) =>
            {
                controlsData.UpdateAvailability();
                controlsData.TriggerInputChanged();
            };
        }

        /// <summary>
        /// Only the item order depends on IsRussianVersion: Gost first when it is true, DinIso
        /// first otherwise. No SelectedEnum is set here, so the starting choice comes from the base
        /// class.
        /// </summary>
        private static GeometricCalculationStandard[] GetEnumItems()
        {
            if (LorroRex.CurrentInstance.IsRussianVersion)
                return new[]
                {
                    GeometricCalculationStandard.Gost,
                    GeometricCalculationStandard.DinIso
                };
            else
                return new[]
                {
                    GeometricCalculationStandard.DinIso,
                    GeometricCalculationStandard.Gost
                };
        }
    }

    /// <summary>
    /// Selector for the reference contour standard, with items supplied by
    /// EnumItemUtils.GetContourStandard. ContourInputGroupControl reads its SelectedEnum to decide
    /// how each contour parameter behaves.
    /// </summary>
    class ContourStandardSelectControl : EnumSelectControl<ContourStandard>
    {
        public ContourStandardSelectControl(IControlsData controlsData) : base(it => it.GetDescription(), EnumItemUtils.GetContourStandard())
        {
            Label = Properties.Resources.IDS_SourceContourComboBoxLbl;
            LabelPosition = LabelPosition.Left;
            Mode = SelectControlMode.DropDownList;
            AllowRadioButtonMode = false;
            AllowToolBarMode = false;
            // Gost13755 is preselected, so the contour group starts in the mode where the radial
            // backlash lock toggle is shown.
            SelectedEnum = ContourStandard.Gost13755;
            SelectedItemChanged += (s, e) =>
            {
                controlsData.UpdateAvailability();
                controlsData.TriggerInputChanged();
            };
        }
    }

    class LoadObjectSelectControl : EnumSelectControl<LoadObjectType>
    {
        /// <summary>
        /// Only the description function is passed to the base here, with no item array, and
        /// ByPinion is preselected.
        /// </summary>
        public LoadObjectSelectControl(IControlsData controlsData) : base(it => it.GetDescription())
        {
            Label = Properties.Resources.IDS_Cylindrical_Operational;
            LabelPosition = LabelPosition.Left;
            Mode = SelectControlMode.DropDownList;
            AllowRadioButtonMode = false;
            AllowToolBarMode = false;            
            SelectedEnum = LoadObjectType.ByPinion;
            SelectedItemChanged += (s, e) =>
            {
                controlsData.UpdateAvailability();
                controlsData.TriggerInputChanged();
            };
        }
    }

    /// <summary>
    /// Build-target selector whose items are added one by one from the BuildMode. Unlike the other
    /// selectors, it leaves Mode at the base default.
    /// </summary>
    class BuildType3DSelectControl : EnumSelectControl<BuildType3D>
    {
        internal enum BuildMode
        {
            Single,
            Both
        }
        /// <summary>
        /// Both adds PinionAndGear, Pinion and Gear and preselects PinionAndGear. Single adds only
        /// Pinion and Gear and preselects Pinion.
        /// </summary>
        public BuildType3DSelectControl(BuildMode mode)
        {
            Label = Properties.Resources.IDS_Build3dModel;
            LabelPosition = LabelPosition.Left;
            AllowRadioButtonMode = false;
            AllowToolBarMode = false;
            if (mode == BuildMode.Both)
            {
                AddItem(BuildType3D.PinionAndGear, Properties.Resources.IDS_BuildPinionAndGear);
                AddItem(BuildType3D.Pinion, Properties.Resources.IDS_PinionLabel);
                AddItem(BuildType3D.Gear, Properties.Resources.IDS_GearLabel);
                SelectedEnum = BuildType3D.PinionAndGear;
            }
            else if (mode == BuildMode.Single)
            {
                AddItem(BuildType3D.Pinion, Properties.Resources.IDS_PinionLabel);
                AddItem(BuildType3D.Gear, Properties.Resources.IDS_GearLabel);
                SelectedEnum = BuildType3D.Pinion;
            }
        }

        /// <summary>
        /// Greys out the Pinion item without removing it. This works in either mode, because both
        /// constructor branches add Pinion to enumPairs.
        /// </summary>
        internal void LockPinionItem()
        {
            enumPairs[BuildType3D.Pinion].IsEnabled = false;
        }

        internal void UnlockPinionItem()
        {
            enumPairs[BuildType3D.Pinion].IsEnabled = true;
        }

        /// <summary>
        /// Renames the Gear item to the rack label and, in Both mode, also renames the combined
        /// item. Pass the same mode used at construction, because the PinionAndGear entry exists in
        /// enumPairs only for Both.
        /// </summary>
        public void SetByRack(BuildMode mode)
        {
            var item = enumPairs[BuildType3D.Gear];
            item.Text = Properties.Resources.IDS_RackLabel;
            if (mode == BuildMode.Both)
            {
                item = enumPairs[BuildType3D.PinionAndGear];
                item.Text = Properties.Resources.IDS_BuildPinionAndRack;
            }
        }

        /// <summary>
        /// Undoes SetByRack by restoring the gear labels, with the same rule about matching the
        /// construction mode.
        /// </summary>
        public void SetByOriginal(BuildMode mode)
        {
            var item = enumPairs[BuildType3D.Gear];
            item.Text = Properties.Resources.IDS_GearLabel;
            if (mode == BuildMode.Both)
            {
                item = enumPairs[BuildType3D.PinionAndGear];
                item.Text = Properties.Resources.IDS_BuildPinionAndGear;
            }
        }
    }

    /// <summary>
    /// Module standard selector that also serves the current choice to ModuleGroup through
    /// ISelectedParameterProvider.
    /// </summary>
    class ModuleStandardSelectControl : EnumSelectControl<ModuleStandard>, ModuleGroup.ISelectedParameterProvider
    {
        public event EventHandler SelectedChanged;

        public ModuleStandardSelectControl(IControlsData controlsData) : base(it => it.GetDescription(), GetEnumItems())
        {
            Label = Properties.Resources.IDS_ModuleStandardSelectControlLbl;
            LabelPosition = LabelPosition.Left;
            Mode = SelectControlMode.DropDownList;
            AllowRadioButtonMode = false;
            AllowToolBarMode = false;
            // SelectedChanged is raised before availability and the input change are updated, so
            // its subscribers react to the new standard first.
            this.SelectedItemChanged += (s, e) =>
            {
                this.SelectedChanged?.Invoke(this, EventArgs.Empty);
                controlsData.UpdateAvailability();
                controlsData.TriggerInputChanged();
            };
        }

        /// <summary>
        /// With IsRussianVersion the list is Gost9563_60, DIN780, ISO54_96. Otherwise it is
        /// ISO54_96, DIN780, Gost9563_60, with DIN780 in the middle both times.
        /// </summary>
        private static ModuleStandard[] GetEnumItems()
        {
            if (LorroRex.CurrentInstance.IsRussianVersion)
            {
                return new[]
                {
                    ModuleStandard.Gost9563_60,
                    ModuleStandard.DIN780,
                    ModuleStandard.ISO54_96
                };
            }

            return new[]
            {
                ModuleStandard.ISO54_96,
                ModuleStandard.DIN780,
                ModuleStandard.Gost9563_60
            };
        }

        /// <summary>
        /// Interface accessor that returns SelectedEnum directly.
        /// </summary>
        public ModuleStandard GetCurrent()
        {
            return SelectedEnum;
        }
    }

    class CylindricalTwoShaftCenteringSelectControl : EnumSelectControl<CylindricalTwoShaftCenteringType>
    {
        /// <summary>
        /// Drop-down of shaft centering types, built only from the description function, with
        /// ByPinion preselected.
        /// </summary>
        public CylindricalTwoShaftCenteringSelectControl(IControlsData controlsData) : base(it => it.GetDescription())
        {
            Label = Properties.Resources.IDS_CylindricalTwoShaftCentering_Label;
            LabelPosition = LabelPosition.Left;
            Mode = SelectControlMode.DropDownList;
            AllowRadioButtonMode = false;
            AllowToolBarMode = false;
            SelectedEnum = CylindricalTwoShaftCenteringType.ByPinion;
            SelectedItemChanged += (s, e) =>
            {
                controlsData.UpdateAvailability();
                controlsData.TriggerInputChanged();
            };
        }
    }

    /// <summary>
    /// Vertical group of reference contour inputs. Their lock visibility, limits and defaults
    /// follow the standard chosen in the shared contour selector.
    /// </summary>
    class ContourInputGroupControl : GroupControl
    {
        private StandardValuesLoader _standardValuesLoader;
        private IControlsData _controlsData;
        /// <summary>
        /// The selector comes from outside, so this group reacts to a selector that other code can
        /// also hold and change.
        /// </summary>
        private readonly ContourStandardSelectControl _sourceContourComboBox;

        public NumericInputControl PressureAngleControl { get; private set; }
        public NumericInputControl RadialBacklashControl { get; private set; }
        public NumericInputControl TipDepthControl { get; private set; }
        public NumericInputControl FilletRadiusControl { get; private set; }
        public NumericInputControl BottomDepthControl { get; private set; }

        public ContourInputGroupControl(StandardValuesLoader standardValuesLoader, IControlsData controlsData, ContourStandardSelectControl contourStandardSelect)
        {
            _standardValuesLoader = standardValuesLoader;
            _controlsData = controlsData;
            _sourceContourComboBox = contourStandardSelect;
            Orientation = GroupControlOrientation.Vertical;

            // Pressure angle is entered in degrees, and its default is passed in degrees as well,
            // so the unit of value and display agree.
            PressureAngleControl = new NumericInputControl
            {
                Unit = StandardUnits.Angle.Degree,
                Label = Properties.Resources.IDS_PressureAngle,
                MinWidth = 50,
                LockBehavior = ControlLockBehavior.Unlock,
                LockMode = ToolVisibility.Visible,
                AllowVariable = true
            };
            PressureAngleControl.SetDefaultValue(_standardValuesLoader.ContourInput.PressureAngle, StandardUnits.Angle.Degree);
            this.Children.Add(PressureAngleControl);

            // The range allows only zero or more. No default is set here, because
            // UpdateAvailability assigns one for each standard.
            RadialBacklashControl = new NumericInputControl
            {
                Label = Properties.Resources.IDS_RadialBacklashCoeff,
                MinWidth = 50,
                LockBehavior = ControlLockBehavior.Unlock,
                LockMode = ToolVisibility.Visible,
                AllowVariable = true,
                Range = new Range(0, Range.AnyRealValue.Max)
            };
            this.Children.Add(RadialBacklashControl);

            TipDepthControl = new NumericInputControl
            {
                Label = Properties.Resources.IDS_TipDepthCoeff,
                MinWidth = 50,
                LockBehavior = ControlLockBehavior.Unlock,
                LockMode = ToolVisibility.Visible,
                AllowVariable = true,
            };
            TipDepthControl.SetDefaultValue(_standardValuesLoader.ContourInput.TipDepthCoefficient);
            this.Children.Add(TipDepthControl);

            FilletRadiusControl = new NumericInputControl
            {
                Label = Properties.Resources.IDS_CurveFactor,
                HintText = Properties.Resources.IDS_FilletCoeff,
                MinWidth = 50,
                LockBehavior = ControlLockBehavior.Unlock,
                LockMode = ToolVisibility.Visible,
                AllowVariable = true,
                Range = new Range(0, Range.AnyRealValue.Max)
            };
            FilletRadiusControl.SetDefaultValue(_standardValuesLoader.ContourInput.FilletRadius);
            this.Children.Add(FilletRadiusControl);

            // Created hidden and without lock settings. UpdateAvailability shows it only for the
            // User standard.
            BottomDepthControl = new NumericInputControl
            {
                Label = Properties.Resources.IDS_BottomDepthCoeff,
                MinWidth = 50,
                IsVisible = false,
                AllowVariable = true
            };
            BottomDepthControl.SetDefaultValue(_standardValuesLoader.Hf);
            this.Children.Add(BottomDepthControl);

            // All five inputs share one lock handler, so locking any of them detaches variables
            // and refreshes the dialog in the same way.
            PressureAngleControl.LockedChanged += OnControlLockedChanged;
            RadialBacklashControl.LockedChanged += OnControlLockedChanged;
            TipDepthControl.LockedChanged += OnControlLockedChanged;
            FilletRadiusControl.LockedChanged += OnControlLockedChanged;
            BottomDepthControl.LockedChanged += OnControlLockedChanged;

            // An applied value change only signals an input change and does not recompute
            // availability.
            PressureAngleControl.ChangesApplied += OnNumericInputControlValueChanged;
            RadialBacklashControl.ChangesApplied += OnNumericInputControlValueChanged;
            TipDepthControl.ChangesApplied += OnNumericInputControlValueChanged;
            FilletRadiusControl.ChangesApplied += OnNumericInputControlValueChanged;
            BottomDepthControl.ChangesApplied += OnNumericInputControlValueChanged;

            // A lock change on the group itself refreshes availability but does not signal an
            // input change.
            this.LockedChanged += (s, e) =>
            {
                _controlsData.UpdateAvailability();
            };
        }

        protected void OnNumericInputControlValueChanged(object sender, BaseEventArgs e)
        {
            _controlsData.TriggerInputChanged();
        }

        /// <summary>
        /// When a control with a visible lock toggle is unchecked while bound to a variable, the
        /// variable is dropped with events held back. The dialog is then refreshed, with
        /// availability first and the input change second.
        /// </summary>
        protected void OnControlLockedChanged(object sender, LockedChangedEventArgs e)
        {
            var control = sender as NumericInputControl;
            if (control != null &&
                control.LockState == CheckState.Unchecked &&
                control.LockMode == ToolVisibility.Visible &&
                control.Variable != null)
            {
                using (control.SuppressEvents())
                    control.Variable = null;
            }
            _controlsData.UpdateAvailability();
            _controlsData.TriggerInputChanged();
        }

        /// <summary>
        /// Clears the value only when the control is unchecked and either the group's own LockMode
        /// is not Hidden or the control is disabled. The condition reads this.LockMode, the group's
        /// value, not the control's.
        /// </summary>
        private void ClearIfUnchecked(NumericInputControl control)
        {
            if (control.LockState == CheckState.Unchecked &&
                (this.LockMode != ToolVisibility.Hidden || !control.IsEnabled))
            {
                using (control.SuppressEvents())
                    control.ClearValue();
            }
        }

        /// <summary>
        /// Rebuilds every contour input from the selected standard. Because LoadData calls it after
        /// loading values, it has to be safe to run repeatedly.
        /// </summary>
        internal void UpdateAvailability()
        {
            // For User, the lock toggles of pressure angle, tip depth and bottom depth are hidden,
            // and these values are not cleared.
            bool isContourStandardUser = _sourceContourComboBox.SelectedEnum == ContourStandard.User;
            ToolVisibility userVisibility = isContourStandardUser ? ToolVisibility.Hidden : ToolVisibility.Visible;

            // The clear happens while the lock toggle is still in its previous visibility, before
            // LockMode is reassigned below.
            if (!isContourStandardUser)
                ClearIfUnchecked(PressureAngleControl);
                
            PressureAngleControl.LockMode = userVisibility;            

            // The radial backlash lock toggle is shown only for ISO and Gost13755. DIN, Gost9587
            // and User hide it.
            RadialBacklashControl.LockMode = _sourceContourComboBox.SelectedEnum == ContourStandard.ISO ||
                                             _sourceContourComboBox.SelectedEnum == ContourStandard.Gost13755
                                             ? ToolVisibility.Visible
                                             : ToolVisibility.Hidden;

            // Every call first resets the control: a strict lower limit of zero, no default, an
            // empty fixed list. It then applies the chosen standard, so nothing from a previous
            // standard remains. User matches no case and keeps only this reset state.
            using (RadialBacklashControl.SuppressEvents())
            {
                RadialBacklashControl.UpdateLimits(new StandardizedParameter { LowerLimit = 0, LimitCondition = LimitCondition.Greater });
                RadialBacklashControl.ClearDefaultValue();
                RadialBacklashControl.ValueList.Clear();
                RadialBacklashControl.ValueListMode = ValueListMode.FixedList;
                switch (_sourceContourComboBox.SelectedEnum)
                {
                    case ContourStandard.Gost13755:
                        {
                            RadialBacklashControl.SetDefaultValue(_standardValuesLoader.DinDefaultRadialBacklashValue);
                            break;
                        }
                    case ContourStandard.ISO:
                        {
                            RadialBacklashControl.SetDefaultValue(_standardValuesLoader.ContourInput.RadialBacklashCoefficient);
                            break;
                        }
                    // DIN allows 0.1 to 0.4 with both ends included. It fills the list with one
                    // entry per DinContourParameters row and lets the user also type values, with
                    // recent ones remembered.
                    case ContourStandard.DIN:
                        {
                            RadialBacklashControl.UpdateLimits(new StandardizedParameter
                            {
                                LowerLimit = 0.1,
                                UpperLimit = 0.4,
                                LimitCondition = LimitCondition.GreaterOrEqual
                            });

                            RadialBacklashControl.SetDefaultValue(_standardValuesLoader.DinDefaultRadialBacklashValue);

                            foreach (DinParametersRow item in _standardValuesLoader.DinContourParameters)
                            {
                                RadialBacklashControl.ValueList.Add(new ValueListItem(item.RadialBacklash));
                            }

                            RadialBacklashControl.ValueListMode = ValueListMode.FixedOrEditableListMru;
                            break;
                        }
                    // Gost9587 allows 0.25 to 0.4 with both ends included, but has no preset value
                    // list.
                    case ContourStandard.Gost9587:
                        {
                            RadialBacklashControl.UpdateLimits(new StandardizedParameter
                            {
                                LowerLimit = 0.25,
                                UpperLimit = 0.4,
                                LimitCondition = LimitCondition.GreaterOrEqual
                            });

                            RadialBacklashControl.SetDefaultValue(_standardValuesLoader.DinDefaultRadialBacklashValue);
                            break;
                        }
                }
            }
            // This applies only while unlocked with a visible toggle, which by the rule above
            // means ISO or Gost13755. In those cases the value list stays empty, and All on an
            // empty list is true. For example, with ISO, unlocked and a value of 0.3, the value is
            // replaced by DefaultValue and any variable is dropped. This block runs outside any
            // SuppressEvents scope.
            if (_sourceContourComboBox.SelectedEnum != ContourStandard.User &&
                RadialBacklashControl.LockState == CheckState.Unchecked && RadialBacklashControl.LockMode == ToolVisibility.Visible)
            {
                string currentValue = RadialBacklashControl.Value.ToString(CultureInfo.InvariantCulture);
                if (RadialBacklashControl.ValueList.All(item => item.Text != currentValue))
                {
                    RadialBacklashControl.Value = RadialBacklashControl.DefaultValue;
                    RadialBacklashControl.Variable = null;
                }
            }

            // Tip depth follows the same rule as pressure angle: the toggle is hidden for User and
            // the value is cleared for the other standards.
            TipDepthControl.LockMode = userVisibility;
            if (!isContourStandardUser)
                ClearIfUnchecked(TipDepthControl);
            
            // Gost13755, ISO and DIN show the fillet lock toggle and User hides it. Gost9587
            // matches no case, so it keeps whatever LockMode it had before.
            using (FilletRadiusControl.SuppressEvents())
            {
                switch (_sourceContourComboBox.SelectedEnum)
                {
                    case ContourStandard.Gost13755:
                    case ContourStandard.ISO:
                        FilletRadiusControl.LockMode = ToolVisibility.Visible;
                        break;
                    case ContourStandard.DIN:
                        FilletRadiusControl.LockMode = ToolVisibility.Visible;
                        break;
                    case ContourStandard.User:
                        FilletRadiusControl.LockMode = ToolVisibility.Hidden;
                        break;
                }
            }
            if (!isContourStandardUser)
                ClearIfUnchecked(FilletRadiusControl);

            // Bottom depth is shown only for User, and for User its lock toggle is hidden, so it
            // is then entered directly.
            BottomDepthControl.LockMode = userVisibility;
            BottomDepthControl.IsVisible = isContourStandardUser;
            if (!isContourStandardUser)
                ClearIfUnchecked(BottomDepthControl);

            // The spin buttons of all five inputs are refreshed with every control's events held
            // back, so the refresh does not reach the change handlers above.
            using (FilletRadiusControl.SuppressEvents())
            using (PressureAngleControl.SuppressEvents())
            using (RadialBacklashControl.SuppressEvents())
            using (TipDepthControl.SuppressEvents())
            using (BottomDepthControl.SuppressEvents())
            {
                FilletRadiusControl.CheckUpDownButtons();
                PressureAngleControl.CheckUpDownButtons();
                RadialBacklashControl.CheckUpDownButtons();
                TipDepthControl.CheckUpDownButtons();
                BottomDepthControl.CheckUpDownButtons();
            }
        }

        /// <summary>
        /// Pressure angle goes through Set with true and the other four through Load.
        /// UpdateAvailability then runs with whatever standard the selector currently holds, so
        /// that selector should already be set.
        /// </summary>
        public void LoadData(ContourInput input)
        {
            PressureAngleControl.Set(input.PressureAngle, true);
            RadialBacklashControl.Load(input.RadialBacklashCoefficient);
            TipDepthControl.Load(input.BoundaryToothDepthCoefficient);
            FilletRadiusControl.Load(input.FilletRadius);
            BottomDepthControl.Load(input.HfCoefficient);
            UpdateAvailability();
        }

        /// <summary>
        /// Copies the other way, writing each control's state into the matching ContourInput
        /// parameter. Availability is not recomputed.
        /// </summary>
        public void LoadDataFromControls(ContourInput input)
        {
            input.PressureAngle.SetValue(PressureAngleControl);
            input.RadialBacklashCoefficient.SetValue(RadialBacklashControl);
            input.BoundaryToothDepthCoefficient.SetValue(TipDepthControl);
            input.FilletRadius.SetValue(FilletRadiusControl);
            input.HfCoefficient.SetValue(BottomDepthControl);
        }
    }

    /// <summary>
    /// Grid holding the object picker. The LCS picker is created but never placed in a cell.
    /// </summary>
    class BindingSelectControl : GridControl
    {
        public ObjectSelectControl ObjectSelectControl { get; private set; }
		public ObjectSelectControl LcsSelectControl { get; private set; }
		/// <summary>
		/// Returns the first picked object if it is an Object3D. It returns null when nothing is
		/// picked or when the pick is another kind of object.
		/// </summary>
		internal TFlex.Model.Model3D.Object3D SelectedObject
		{
			get { return HasObject() ? ObjectSelectControl.Objects.First().ModelObject as TFlex.Model.Model3D.Object3D : null; }
		}

		/// <summary>
		/// Same pattern for the LCS picker, which yields null unless its first entry is an LCS.
		/// </summary>
		internal TFlex.Model.Model3D.LCS SelectedLcs
		{
			get { return HasLcs() ? LcsSelectControl.Objects.First().ModelObject as TFlex.Model.Model3D.LCS : null; }
		}

        /// <summary>
        /// True only when the pick is a TopolReference whose topology is a ModelFace lying on a
        /// CylinderSurface. The null-conditional makes any other pick, or no pick, give false.
        /// </summary>
        internal bool IsShaftBound
        {
			get { return (SelectedObject as TFlex.Model.Model3D.TopolReference)?.Topol is TFlex.Model.Model3D.Geometry.ModelFace face && face.Surface is TFlex.Model.Model3D.Geometry.CylinderSurface; }
        }

        /// <summary>
        /// With no picks this is false; otherwise it depends on SingleObject having a non-null
        /// ModelObject.
        /// </summary>
        internal bool IsGearJointAllowed
        {
            get { return ObjectSelectControl.Objects.Any() ? ObjectSelectControl.SingleObject.ModelObject != null : false; }
        }

		/// <summary>
		/// One row and two columns, with the object picker spanning both columns, so it fills the
		/// whole row.
		/// </summary>
		public BindingSelectControl()
        {
            RowCount = 1;
            ColumnCount = 2;

            ObjectSelectControl = new ObjectSelectControl();
            SetControl(0, 0, ObjectSelectControl);
            SetColumnSpan(0, 0, 2);

            LcsSelectControl = new ObjectSelectControl();

            LabelPosition = LabelPosition.Left;
        }

        /// <summary>
        /// Disables both pickers with their events held back, so the change is not reported through
        /// them.
        /// </summary>
        internal void Lock()
        {
            using (ObjectSelectControl.SuppressEvents())
            using (LcsSelectControl.SuppressEvents())
            {
                ObjectSelectControl.IsEnabled = false;
                LcsSelectControl.IsEnabled = false;
                
            }
        }

        /// <summary>
        /// Replaces the picker's content with the given object, or empties it when the object is
        /// null. In both cases the picker ends up enabled.
        /// </summary>
        internal void LoadData(TFlex.Model.Model3D.Object3D selectedObject)
        {
            using (ObjectSelectControl.SuppressEvents())
            {
                if (selectedObject != null)                
                    FillSelectControl(ObjectSelectControl, selectedObject);
                else
                    ClearEnable();                
            }
        }

        /// <summary>
        /// Empties the object picker and re-enables it. LoadData uses it for a null object.
        /// </summary>
        internal void ClearEnable()
        {
            ObjectSelectControl.Objects.Clear();
            ObjectSelectControl.IsEnabled = true;
        }

        /// <summary>
        /// Leaves exactly one object in the picker by clearing it before adding, so an earlier pick
        /// never remains.
        /// </summary>
        private void FillSelectControl(ObjectSelectControl control, ModelObject newValue)
        {
            control.IsEnabled = true;
            var items = control.Objects;
            items.Clear();
            items.Add(newValue);
        }

        internal bool HasLcs()
        {
            return LcsSelectControl.Objects.Count > 0;
        }

        internal bool HasObject()
        {
            return ObjectSelectControl.Objects.Count > 0;
        }
    }


    class EvolventTypeSelectControl : EnumSelectControl<TFlex.Gears.Cylindrical.Calculation.TypeCalculationEvol>
    {
        /// <summary>
        /// Icon list with two involute calculation types at icon size 16, with AtThickness
        /// preselected.
        /// </summary>
        public EvolventTypeSelectControl()
        {
            Label = Properties.Resources.IDS_InterpolationBySplineChBoxLbl;
            LabelPosition = LabelPosition.Left;
            Mode = Dialogs.SelectControlMode.IconList;

            AddIconItem(TFlex.Gears.Cylindrical.Calculation.TypeCalculationEvol.Analytical, "SplineAnalytical", Properties.Resources.IDS_EvolventCalculationTypeAnalytical, false, 16);
            AddIconItem(TFlex.Gears.Cylindrical.Calculation.TypeCalculationEvol.AtThickness, "SplineStandard", Properties.Resources.IDS_EvolventCalculationTypeStandard, false, 16);

            SelectedEnum = TFlex.Gears.Cylindrical.Calculation.TypeCalculationEvol.AtThickness;
        }
    }
}
