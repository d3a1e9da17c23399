/*
 * Builds the chamfer part of a gear-pair dialog. Each tooth gets a group of left and right side
 * panels on tabs, with an optional chevron groove diameter, and the gear has a "same as pinion"
 * switch; there are also small toggles for the joint mode and depth centering, and a holder for
 * binding selectors. Values come in through LoadData/LoadInput, which set controls inside
 * SuppressEvents scopes so that loading does not fire the change handlers. Values go out through
 * LoadDataFromControls/SaveInput into the parameter objects. User edits call TriggerInputChanged
 * on the shared IControlsData, and changes of type or selection also call UpdateAvailability,
 * which shows, hides, enables or disables controls from the current state.
 */
using System;
using System.Collections.Generic;
using TFlex.Dialogs;
using TFlex.Gears.GeneralUtils;
using TFlex.Gears.Plugin.Mechanism;
using TFlex.Gears.Plugin.Properties;

namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// Группа параметров фасок колеса с переключателем «как у шестерни».
    /// </summary>
    class ChamferGearGroup : ChamferPinionGroup
    {
        /// <summary>
        /// Starts checked. When it is checked, the static SimpleChamferGroup.SaveInput fills the
        /// gear sides from the pinion panels instead of the gear panels.
        /// </summary>
        public ToggleControl SameAsPinionControl { get; }

        public ChamferGearGroup(IControlsData controlsData, LeaningGroupControl leaningGroup)
            : base(controlsData, leaningGroup)
        {
            SameAsPinionControl = new ToggleControl { Text = Resources.IDS_SameAsPinion, CheckState = CheckState.Checked };
            // Toggling only reports changed input; it does not reload or hide any panel by itself.
            SameAsPinionControl.CheckedChanged += OnCheckedChanged;

            Children.Add(SameAsPinionControl);
        }

        void OnCheckedChanged(object sender, CheckedChangedEventArgs e)
        {
            _controlsData.TriggerInputChanged();
        }

        internal virtual void LoadData(ChamferParameters parameters, ChevronInput chevronInput)
        {
            // Events are suppressed so that loading the stored flag does not call
            // TriggerInputChanged through OnCheckedChanged.
            using (SameAsPinionControl.SuppressEvents())
            {
                SameAsPinionControl.CheckState = parameters.SameAsPinionGearParameters ? CheckState.Checked : CheckState.Unchecked;
                // Calls the inherited ChamferPinionGroup overload, loading the gear's left and
                // right parameters and the gear part of the chevron input.
                LoadData(parameters.Gear, parameters.GearRight, chevronInput.Gear);
            }
        }
    }

    /// <summary>
    /// Здесь собраны параметры фасок одного зуба колеса: один тип control и две группы параметров (левый и правая стороны). 
    /// </summary>
    class SingleChamferToothGroup : GroupControl
    {
        /// <summary>
        /// Edge-type selector; LoadDataFromControls treats only Edge as enabled, so any other
        /// selection saves false.
        /// </summary>
        public ChamferEnabledSelectControl ChamferEnabledSelect { get; private set; }
        public ChamferPinionGroup Chamfer { get; private set; }

        public SingleChamferToothGroup(IControlsData controlsData, LeaningGroupControl leaningControls)
        {
            ChamferEnabledSelect = new ChamferEnabledSelectControl();
            Children.Add(ChamferEnabledSelect);

            Chamfer = new ChamferPinionGroup(controlsData, leaningControls);
            Children.Add(Chamfer);

            LockMode = ToolVisibility.Auto;

            // A selection change both reports new input and asks the dialog to refresh
            // availability.
            ChamferEnabledSelect.SelectedItemChanged += (object sender, SelectControlItemChangedEventArgs args) => 
            { 
                controlsData.TriggerInputChanged();
                controlsData.UpdateAvailability();
            };
        }

        public void LoadData(ChamferToothParameters leftParameters, ChamferToothSideParameters rightParameters, ChevronGearInput chevron, bool enabled)
        {
            // The group's LockState mirrors the enabled flag. UpdateAvailability later reads it to
            // enable or disable the side panels, and suppression keeps this assignment from
            // raising group events.
            using (SuppressEvents())
            {
                LockState = enabled ? CheckState.Checked : CheckState.Unchecked;
            }

            using (ChamferEnabledSelect.SuppressEvents())
            {
                // Maps the flag to the selector: true gives Edge, false gives None.
                if (enabled)
                    ChamferEnabledSelect.SelectedEnum = GearingChamferEdgeType.Edge;
                else
                    ChamferEnabledSelect.SelectedEnum = GearingChamferEdgeType.None;
            }

            Chamfer.LoadData(leftParameters, rightParameters, chevron);
        }

        /// <summary>
        /// Writes the side parameters through the nested group's SaveInput path, then sets the
        /// caller's flag from the selector.
        /// </summary>
        internal void LoadDataFromControls(ChamferToothParameters leftParameters, ChamferToothSideParameters rightParameters, ref bool enabled)
        {
            Chamfer.LoadDataFromControls(leftParameters, rightParameters);
            enabled = ChamferEnabledSelect.SelectedEnum == GearingChamferEdgeType.Edge;
        }

        /// <summary>
        /// The right fields are enabled only when the lock is checked and Symmetrical is explicitly
        /// false, so an unset (null) toggle also disables them. Example: lock checked, Symmetrical
        /// checked → left fields editable, Symmetrical editable, right fields disabled, because
        /// saving then copies the left panel into the right side.
        /// </summary>
        internal virtual void UpdateAvailability()
        {
            Chamfer.UpdateAvailability();
            var lockState = LockState == CheckState.Checked;
            Chamfer.Left.SetEnabled(lockState);
            Chamfer.Right.Symmetrical.IsEnabled = lockState;
            Chamfer.Right.SetEnabled(lockState && Chamfer.Right.Symmetrical.IsChecked == false);
        }
    }

    /// <summary>
    /// Здесь собраны параметры фасок левой стороны зуба колеса: тип, отступ, угол, inverseAngle. 
    /// </summary>
    class ChamferLeftSideGroup : GroupControl
    {
        /// <summary>
        /// Shared dialog data; every edit handler here reports to it.
        /// </summary>
        readonly IControlsData _controlsData;
        public ChamferTypeSelectControl TypeControl { get; private set; }
        public NumericInputControl FirstOffset { get; private set; }
        public NumericInputControl SecondOffset { get; private set; }
        public NumericInputControl Angle { get; private set; }
        public ToggleControl AngleReverse { get; private set; }

        public ChamferLeftSideGroup(IControlsData controlsData)
        {
            _controlsData = controlsData;
            Label = Resources.IDS_Chamfer_Left;
            TypeControl = this.Add(new ChamferTypeSelectControl());
            FirstOffset = this.Add(new NumericInputControl
            {
                Label = Resources.IDS_ChamferLength,
                AllowVariable = true
            });
            // Hidden at first; UpdateAvailability shows it for every type other than LengthAngle.
            SecondOffset = this.Add(new NumericInputControl
            {
                IsVisible = false,
                Label = Resources.IDS_ChamferOffsetSecond,
                AllowVariable = true
            });
            // The angle is limited to the range 10 to 80.
            Angle = this.Add(new NumericInputControl
            {
                Label = Resources.IDS_Angle,
                Range = new Range(10, 80),
                AllowVariable = true
            });
            AngleReverse = this.Add(new ToggleControl
            {
                Text = Resources.IDS_ChamferAngleReverse
            });

            // Value edits only report changed input. The type handler below also refreshes
            // availability, because the type decides which fields are visible and how FirstOffset
            // is labelled.
            FirstOffset.ChangesApplied += OnChangedApplied;
            SecondOffset.ChangesApplied += OnChangedApplied;
            Angle.ChangesApplied += OnChangedApplied;
            AngleReverse.CheckedChanged += OnChangedApplied;
            TypeControl.SelectedItemChanged += (s, e) => 
            { 
                _controlsData.UpdateAvailability();
                _controlsData.TriggerInputChanged();
            };
        }

        void OnChangedApplied(object sender, BaseEventArgs e)
        {
            _controlsData.TriggerInputChanged();
        }

        /// <summary>
        /// Each of the five controls is suppressed so that setting values calls neither
        /// OnChangedApplied nor the type handler. Visibility is not refreshed here; that takes a
        /// later UpdateAvailability call.
        /// </summary>
        public void LoadData(ChamferToothParameters parameters)
        {
            using (TypeControl.SuppressEvents())
            {
                using (FirstOffset.SuppressEvents())
                {
                    using (SecondOffset.SuppressEvents())
                    {
                        using (Angle.SuppressEvents())
                        {
                            using (AngleReverse.SuppressEvents())
                            {
                                TypeControl.SelectedEnum = parameters.ChamferType;
                                FirstOffset.Set(parameters.FirstOffset);
                                SecondOffset.Set(parameters.SecondOffset);
                                Angle.Set(parameters.Angle);
                                AngleReverse.CheckState = parameters.IsAngleReverse ? CheckState.Checked : CheckState.Unchecked;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reverse is saved as true only for Checked, so Unchecked and any other check state both
        /// save false.
        /// </summary>
        internal void LoadDataFromControls(ChamferToothParameters parameters)
        {
            parameters.ChamferType = TypeControl.SelectedEnum;
            parameters.FirstOffset.SetValue(FirstOffset);
            parameters.SecondOffset.SetValue(SecondOffset);
            parameters.Angle.SetValue(Angle);
            parameters.IsAngleReverse = AngleReverse.CheckState == CheckState.Checked;
        }

        internal virtual void UpdateAvailability()
        {
            // The length-and-angle type is set by a length plus an angle with an optional reverse. Every
            // other type uses two offsets instead, and FirstOffset is relabelled to match.
            if (TypeControl.SelectedEnum == TypeGearsChamers.LengthAngle)
            {
                Angle.IsVisible = true;
                AngleReverse.IsVisible = true;
                SecondOffset.IsVisible = false;
                FirstOffset.Label = Resources.IDS_ChamferLength;
            }
            else
            {
                Angle.IsVisible = false;
                AngleReverse.IsVisible = false;
                SecondOffset.IsVisible = true;
                FirstOffset.Label = Resources.IDS_ChamferOffsetFirst;
            }

            // Any events raised while the spin buttons are refreshed are suppressed, so they do
            // not reach OnChangedApplied.
            using (FirstOffset.SuppressEvents())
            using (SecondOffset.SuppressEvents())
            using (Angle.SuppressEvents())
            {
                FirstOffset.CheckUpDownButtons();
                SecondOffset.CheckUpDownButtons();
                Angle.CheckUpDownButtons();
            }
        }

        /// <summary>
        /// Устанавливает активность контролов правой/левой стороны, влияет на тип и отступы.
        /// </summary>
        internal void SetEnabled(bool isEnabled)
        {
            TypeControl.IsEnabled = isEnabled;
            FirstOffset.IsEnabled = isEnabled;
            SecondOffset.IsEnabled = isEnabled;
            Angle.IsEnabled = isEnabled;
            AngleReverse.IsEnabled = isEnabled;
        }
    }

    /// <summary>
    /// Этот класс отвечает за параметры фаски правой стороны и дополнительно содержит тогл Symmetrical.
    /// </summary>
    class ChamferRightSideGroup : ChamferLeftSideGroup
    {
        /// <summary>
        /// When checked, saving copies the left panel's values into the right-side parameters, and
        /// the right panel's own fields are ignored.
        /// </summary>
        public ToggleControl Symmetrical { get; }

        public ChamferRightSideGroup(IControlsData controlsData)
            : base(controlsData)
        {
            Label = Resources.IDS_Chamfer_Right;
            Symmetrical = this.Add(new ToggleControl { Text = Resources.IDS_Chamfer_Symmetrical });
            // Only reports changed input. Disabling the right fields for the symmetric case
            // happens in SingleChamferToothGroup.UpdateAvailability.
            Symmetrical.CheckedChanged += (object sender, CheckedChangedEventArgs args) => { controlsData.TriggerInputChanged(); };
        }

        /// <summary>
        /// Loads the inner side parameters through the base method, then the symmetry flag under
        /// suppression.
        /// </summary>
        public void LoadData(ChamferToothSideParameters parameters)
        {
            base.LoadData(parameters.Parameters);

            using (Symmetrical.SuppressEvents())
            {
                Symmetrical.IsChecked = parameters.IsSymmetrical;
            }
        }
    }

    /// <summary>
    /// Эта группа объединяет параметры фасок левой и правой сторон зуба на вкладках.
    /// </summary>
    class SimpleChamferGroup : GroupControl
    {
        /// <summary>
        /// Protected so that derived groups can report changes through the same dialog data.
        /// </summary>
        protected readonly IControlsData _controlsData;
        /// <summary>
        /// Левые параметры.
        /// </summary>
        public ChamferLeftSideGroup Left { get; }
        /// <summary>
        /// Правые параметры.
        /// </summary>
        public ChamferRightSideGroup Right { get; }
        public TabControl LeftRightTabControl { get; }

        public SimpleChamferGroup(IControlsData controlsData)
        {
            _controlsData = controlsData;
            // Left and Right are not added as direct children; they are placed as two tab pages,
            // Left first.
            Left = new ChamferLeftSideGroup(controlsData);
            Right = new ChamferRightSideGroup(controlsData);
            LeftRightTabControl = this.Add(new TabControl());
            LeftRightTabControl.Tabs.Add(new Tab { Control = Left });
            LeftRightTabControl.Tabs.Add(new Tab { Control = Right });
        }

        internal void LoadInput(ChamferToothParameters left, ChamferToothSideParameters right)
        {
            Left.LoadData(left);
            Right.LoadData(right);
        }

        /// <summary>
        /// Null symmetry counts as false. Example: Symmetrical checked → left.Parameters and
        /// right.Parameters are both read from the Left panel, so the two sides end up equal.
        /// </summary>
        internal void SaveInput(ChamferToothParameters left, ChamferToothSideParameters right)
        {
            Left.LoadDataFromControls(left);

            right.IsSymmetrical = Right.Symmetrical.IsChecked.GetValueOrDefault();

            if (right.IsSymmetrical)
                Left.LoadDataFromControls(right.Parameters);
            else
                Right.LoadDataFromControls(right.Parameters);
        }

        /// <summary>
        /// Virtual so that ChamferPinionGroup can add chevron diameter visibility after both sides
        /// are refreshed.
        /// </summary>
        internal virtual void UpdateAvailability()
        {
            Left.UpdateAvailability();
            Right.UpdateAvailability();
        }

        /// <summary>
        /// Static because it combines two groups: the pinion panels always feed the pinion. The
        /// gear is fed from the pinion panels when the same-as-pinion toggle is checked, and from
        /// the gear panels otherwise.
        /// </summary>
        internal static void SaveInput(SimpleChamferGroup pinion, SimpleChamferGroup gear, ToggleControl sameAsPinionToggle, ChamferParameters input)
        {
            input.SameAsPinionGearParameters = sameAsPinionToggle.IsChecked.GetValueOrDefault();

            // This early copy uses PinionRight's flag before it is read from the controls at the
            // next step; GearRight.IsSymmetrical gets its final value further down.
            if (input.SameAsPinionGearParameters)
                input.GearRight.IsSymmetrical = input.PinionRight.IsSymmetrical;

            pinion.Left.LoadDataFromControls(input.Pinion);

            var pinionRight = input.PinionRight;
            // Null counts as false; when the flag is set, the pinion's right side is filled from
            // its Left panel.
            pinionRight.IsSymmetrical = pinion.Right.Symmetrical.IsChecked.GetValueOrDefault();

            if (pinionRight.IsSymmetrical)
                pinion.Left.LoadDataFromControls(pinionRight.Parameters);
            else
                pinion.Right.LoadDataFromControls(pinionRight.Parameters);

            // Gear's left side comes from pinion.Left when shared, and from gear.Left otherwise.
            ChamferToothParameters toothParameters = input.Gear;
            if (input.SameAsPinionGearParameters)
                pinion.Left.LoadDataFromControls(toothParameters);
            else
                gear.Left.LoadDataFromControls(toothParameters);

            ChamferToothSideParameters parameters = input.GearRight;
            // A shared gear takes the pinion's symmetry, which was just read; otherwise the gear's
            // own toggle is used, with null as false.
            parameters.IsSymmetrical = input.SameAsPinionGearParameters ? input.PinionRight.IsSymmetrical : gear.Right.Symmetrical.IsChecked.GetValueOrDefault();

            var sideParameters = input.GearRight.Parameters;
            // Four cases choose the source of the gear's right side. Shared and symmetric →
            // pinion.Left, so with both toggles checked all four sides come from the pinion's left
            // panel. Shared only → pinion.Right. Symmetric only → gear.Left. Neither → gear.Right.
            if (input.SameAsPinionGearParameters && input.GearRight.IsSymmetrical)
                pinion.Left.LoadDataFromControls(sideParameters);
            else if (input.SameAsPinionGearParameters && !input.GearRight.IsSymmetrical)
                pinion.Right.LoadDataFromControls(sideParameters);
            else if (!input.SameAsPinionGearParameters && input.GearRight.IsSymmetrical)
                gear.Left.LoadDataFromControls(sideParameters);
            else
                gear.Right.LoadDataFromControls(sideParameters);
        }
    }

    /// <summary>
    /// Этот класс добавляет диаметр для групп левая-правая
    /// </summary>
    class ChamferPinionGroup : SimpleChamferGroup
    {
        /// <summary>
        /// Groove diameter field in millimetres with a lock, accepting variables; shown only in
        /// chevron mode.
        /// </summary>
        public NumericInputControl ChevronDiameter { get; private set; }
        readonly LeaningGroupControl _leaningGroup;

        public ChamferPinionGroup(IControlsData controlsData, LeaningGroupControl leaningGroup)
            : base(controlsData)
        {
            _leaningGroup = leaningGroup;
            ChevronDiameter = this.AddLockNumericControl(Resources.IDS_CorrectionParams_ChevronDiameter, "");
            ChevronDiameter.AllowVariable = true;
            ChevronDiameter.Unit = TFlex.Model.Units.StandardUnits.Length.Millimeter;
        }

        internal void LoadData(ChamferToothParameters left, ChamferToothSideParameters right, ChevronGearInput chevron)
        {
            LoadInput(left, right);
            
            // The diameter loads only when chevron input exists; otherwise the field keeps its
            // current value.
            if (chevron != null)
                ChevronDiameter.Load(chevron.GrooveDiameter);
        }

        internal void LoadDataFromControls(ChamferToothParameters left, ChamferToothSideParameters right)
        {
            SaveInput(left, right);
        }

        internal override void UpdateAvailability()
        {
            base.UpdateAvailability();
            // Visible only while the chevron button of the leaning group is checked; an unset
            // state hides it.
            ChevronDiameter.IsVisible = _leaningGroup.ChevronButton.IsChecked.GetValueOrDefault();
        }
    }

    /// <summary>
    /// Этот класс является тоглом Mate. Он содержит GearJointMode, меняет его по очереди.
    /// </summary>
    class AddJointControl : EnumToggleControl<GearJointMode>
    {
        /// <summary>
        /// Toggles between GearJointMode.None and GearJointMode.HasJoint.
        /// </summary>
        public AddJointControl()
            : base(GearJointMode.None, GearJointMode.HasJoint)
        {
            Text = Resources.IDS_Mate;
        }
    }

    /// <summary>
    /// Этот класс отвечает за центрирование пары зубчатых колес по глубине.
    /// </summary>
    class CenterGearByDepthControl : ToggleControl
    {
        public CenterGearByDepthControl() 
        {
            Text = Resources.IDS_CenterGear;
            HintText = Resources.IDS_CenterGearHint;
        }

        internal void LoadData(GearPair gearPair)
        {
            LoadData(gearPair.Parameters.СenterGearDepth);
        }

        /// <summary>
        /// Setting the check state under suppression keeps loading from raising the toggle's change
        /// events.
        /// </summary>
        internal void LoadData(bool centerGearDepth)
        {
            using (SuppressEvents())
            {
                IsChecked = centerGearDepth;
            }
        }

        internal void UpdataGearPairFromControls(GearPair gearPair)
        {
            // An unset toggle is stored as false.
            gearPair.Parameters.СenterGearDepth = IsChecked.GetValueOrDefault();
        }
    }

    /// <summary>
    /// Этот класс содержит выбор объектов привязки для шестерни и колеса.
    /// </summary>
    class GearingBindingObjectSelectConrol : GroupControl
    {
        public BindingSelectControl Pinion { get; private set; }

        public BindingSelectControl Gear { get; private set; }

        /// <summary>
        /// Holds one binding selector for the pinion and one for the gear.
        /// </summary>
        public GearingBindingObjectSelectConrol()
        {
            Pinion = new BindingSelectControl();
            Gear = new BindingSelectControl();
        }
    }
}
