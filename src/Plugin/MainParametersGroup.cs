/*
 * Builds and drives the main-parameters panel of a cylindrical gear pair dialog: gear ratio,
 * center distance, backlash, tooth numbers, rack lengths, face depths, profile shifts, tip radius
 * factors and chevron groove depths. The constructor creates the child controls and routes their
 * ChangesApplied and lock-change events to handlers, most of which end in
 * controlsData.TriggerInputChanged. LoadData copies a GearPair's DialogData into the controls and
 * SaveFromControls writes them back. UpdateAvailability sets labels, visibility, enabled state and
 * lock modes from the selected model, pairing type, shift model and calculation standard.
 * LoadFromIntermediate and ShowCalculateedShifts write calculated results back, and
 * LoadFromIntermediate touches only controls the user has not taken over. Throughout, a lock state
 * of Unchecked marks a value the user supplies, and Checked marks a value left to calculation or
 * to zero.
 */
using JetBrains.Annotations;
using TFlex.Dialogs;
using TFlex.Gears.Cylindrical;
using TFlex.Gears.Cylindrical.Calculation;
using TFlex.Gears.GeneralUtils;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;
using TFlex.Model.Units;
using TFlex.Gears.Plugin.Properties;

// ReSharper disable once CheckNamespace
namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// Holds no calculation of its own. It reads the selection controls passed to its constructor
    /// whenever it loads, saves or updates availability, so their current selections decide every
    /// result below.
    /// </summary>
    internal class MainParametersGroup : GroupControl
    {
        /// <summary>
        /// Used only as the context for the cylinder face depth lookup in
        /// OnDepthNumericLockedChanged.
        /// </summary>
        private readonly Document _document;

        /// <summary>
        /// Вычисление по раздельной или межосевой
        /// </summary>
        [NotNull]
        private readonly ModelSelectControl modelSelectControl;
        /// <summary>
        /// Supplies the shift model selector and the calculate-offsets button; UpdateAvailability
        /// toggles the EquallyDistributed item and the button's visibility.
        /// </summary>
        private readonly CalcOffsetsGroup calcOffsetsGroup;
        /// <summary>
        /// Selected calculation standard; Gost hides both backlash and the tip radius factor group
        /// in UpdateAvailability.
        /// </summary>
        private readonly GeometricCalcStandardSelectControl _geometricCalcStandardSelectControl;
        /// <summary>
        /// Pairing type selector; Rack relabels the gear controls as rack, shows the rack lengths
        /// and forces the tooth and offset models to Gear on save.
        /// </summary>
        private readonly PairingTypeSelectControl _pairingTypeSelectControl;
        /// <summary>
        /// Shared dialog hub. Every edit handler calls TriggerInputChanged on it, and the two shift
        /// lock handlers call its UpdateAvailability first.
        /// </summary>
        private readonly IControlsData controlsData;
        /// <summary>
        /// Bound 3D objects whose cylinder faces give the measured depth while a depth control is
        /// Checked.
        /// </summary>
        private readonly BindingSelectControl _bindingPinion;
        private readonly BindingSelectControl _bindingGear;
        #region Output parameters

        /// <summary>
        /// Gear ratio; UpdateAvailability disables it whenever it is an output, and
        /// LoadFromIntermediate fills it only in that disabled state.
        /// </summary>
        public NumericInputControl TransmissionRatioControl { get; private set; }

        public LeaningGroupControl LeaningGroupControl { get; private set; }

        /// <summary>
        /// Input in center distance mode, disabled when CenterDistanceAvailable reports more than
        /// one binding; in tooth number mode it is disabled and filled from calculation.
        /// </summary>
        public NumericInputControl CenterDistanceControl { get; private set; }

        /// <summary>
        /// Starts hidden and Checked, which SaveFromControls stores as zero backlash; Unchecked
        /// makes the shown value the stored nonzero backlash.
        /// </summary>
        public NumericInputControl BacklashControl { get; private set; }

        /// <summary>
        /// Pair of tooth number inputs; only its Parent is added to this group, and its Pinion and
        /// Gear members are reached through the two properties below.
        /// </summary>
        public TeethGroup TeethGroup
        {
            [NotNull]
            get;
        }

        public NumericInputControl PinionTeethNumberControl
        {
            [NotNull]
            get { return TeethGroup.Pinion; }
        }

        public NumericInputControl GearTeethNumberControl
        {
            [NotNull]
            get
            {
                return TeethGroup.Gear;
            }
        }

        /// <summary>
        /// Total rack length; enabled unless both side lengths are user-defined, in which case
        /// LoadFromIntermediate fills it from calculation.
        /// </summary>
        public NumericInputControl RackLengthControl { get; private set; }

        /// <summary>
        /// Right side rack length; while Checked LoadFromIntermediate replaces it with the
        /// calculated value.
        /// </summary>
        public NumericInputControl RackLengthRightControl { get; private set; }

        /// <summary>
        /// Left side rack length, handled like the right one.
        /// </summary>
        public NumericInputControl RackLengthLeftControl { get; private set; }

        /// <summary>
        /// Pair of face depth inputs; as with TeethGroup, only its Parent is added here.
        /// </summary>
        public DepthGroup DepthGroup
        {
            [NotNull]
            get;
        }

        public NumericInputControl PinionDepthControl
        {
            [NotNull]
            get { return DepthGroup.Pinion; }
        }

        public NumericInputControl GearDepthControl
        {
            [NotNull]
            get { return DepthGroup.Gear; }
        }

        /// <summary>
        /// Tip radius factors live inside TipRadiusFactorGroup, whose own lock state decides
        /// whether they count or are stored as 0.
        /// </summary>
        public NumericInputControl PinionTipRadiusFactor { get; private set; }

        public NumericInputControl GearTipRadiusFactor { get; private set; }

        /// <summary>
        /// Header group holding the two shift inputs side by side.
        /// </summary>
        public GroupControl GearShiftGroupControl { get; private set; }

        /// <summary>
        /// Lockable group: Checked means both tip radius factors are zero, Unchecked means the
        /// user's values are used.
        /// </summary>
        public GroupControl TipRadiusFactorGroup { get; private set; }

        public NumericInputControl PinionShiftControl { get; private set; }

        public NumericInputControl GearShiftControl { get; private set; }

        /// <summary>
        /// Optional binder. When null the center distance stays enabled and UpdateAvailability
        /// leaves the depth lock modes as they are.
        /// </summary>
        public IObjectBinder CenterDistanceAvailable { get; set; }

        /// <summary>
        /// Chevron groove depth inputs, shown only while the leaning group's chevron button is
        /// checked.
        /// </summary>
        public ChevronGrooveDepthControls ChevronGrooveDepthControls { get; set; }

        #endregion

        /// <summary>
        /// Keeps the dependencies, creates every child control, then subscribes the handlers. The
        /// depth lock handlers are attached as soon as DepthGroup exists; all other subscriptions
        /// follow once every control has been created.
        /// </summary>
        public MainParametersGroup(
            IControlsData controlsData,
            Document doc,
            ModelSelectControl modelSelectControl,
            CalcOffsetsGroup calcOffsetsGroup,
            GeometricCalcStandardSelectControl geometricCalcStandardSelectControl,
            PairingTypeSelectControl pairingTypeSelectControl,
            BindingSelectControl bindingPinion,
            BindingSelectControl bindingGear)
        {
            this.controlsData = controlsData;
            _document = doc;
            this.modelSelectControl = modelSelectControl;
            this.calcOffsetsGroup = calcOffsetsGroup;
            _geometricCalcStandardSelectControl = geometricCalcStandardSelectControl;
            _pairingTypeSelectControl = pairingTypeSelectControl;
            _bindingPinion = bindingPinion;
            _bindingGear = bindingGear;
            #region Init controls
            TransmissionRatioControl = this.Add(
                new NumericInputControl
                {
                    Label = Resources.IDS_GearRatioItem,
                    MinWidth = 100,
                    AllowVariable = true,
                });

            // The leaning group gets the same controlsData so its own edits reach the shared hub.
            LeaningGroupControl = this.Add(new LeaningGroupControl(controlsData)); 

            CenterDistanceControl = this.Add(
                new NumericInputControl
                {
                    Unit = StandardUnits.Length.Millimeter,
                    Label = Resources.IDS_CenterDistanceInputItem,
                    AllowVariable = true,
                });

            // Backlash is created hidden and Checked, so zero backlash is the starting state until
            // LoadData or the user changes the lock; UpdateAvailability decides visibility later.
            BacklashControl = this.Add(
                new NumericInputControl
                {
                    Label = Resources.IDS_Backlash,
                    LockBehavior = ControlLockBehavior.Variable,
                    Unit = StandardUnits.Length.Millimeter,
                    IsVisible = false,
                    LockMode = ToolVisibility.Auto,
                    LockState = CheckState.Checked,
                });

            // The group is built before its controls are used, since PinionTeethNumberControl and
            // GearTeethNumberControl read through TeethGroup.
            TeethGroup = new TeethGroup(controlsData);
            this.Add(TeethGroup.Parent);

            RackLengthControl = this.Add(
                new NumericInputControl
                {
                    Label = Resources.IDS_RackLengthLabel,
                });

            // The side lengths get a visible, variable lock, which the rack length logic in
            // UpdateAvailability and LoadFromIntermediate reads.
            RackLengthRightControl = this.Add(
                new NumericInputControl()
                {
                    Label = Resources.IDS_RackLengthRightLabel,
                    LockMode = ToolVisibility.Auto,
                    LockBehavior = ControlLockBehavior.Variable,
                });

            RackLengthLeftControl = this.Add(
                new NumericInputControl()
                {
                    Label = Resources.IDS_RackLengthLeftLabel,
                    LockMode = ToolVisibility.Auto,
                    LockBehavior = ControlLockBehavior.Variable,
                });

            DepthGroup = new DepthGroup(controlsData);
            this.Add(DepthGroup.Parent);

            // Both depth controls share one handler, and that handler refreshes both depths
            // whichever control fired.
            PinionDepthControl.LockedChanged += OnDepthNumericLockedChanged;
            GearDepthControl.LockedChanged += OnDepthNumericLockedChanged;

            GearShiftGroupControl = this.Add(new GroupControl
            {
                Label = Resources.IDS_Shift,
                LabelPosition = LabelPosition.Header,
                Orientation = GroupControlOrientation.Horizontal,
            });

            PinionShiftControl = GearShiftGroupControl.Add(new NumericInputControl
            {
                Label = Resources.IDS_PinionLabel,
                AllowVariable = true,
            });

            GearShiftControl = GearShiftGroupControl.Add(new NumericInputControl
            {
                Label = Resources.IDS_GearLabel,
                AllowVariable = true,
            });

            // Starts hidden and carries its own lock, so the factors inside it are switched on or
            // off together.
            TipRadiusFactorGroup = this.Add(new GroupControl
            {
                LockBehavior = ControlLockBehavior.Variable,
                LockMode = ToolVisibility.Auto,
                IsVisible = false,
                Label = Resources.IDS_TipRadiusFactor,
                LabelPosition = LabelPosition.Header,
                Orientation = GroupControlOrientation.Horizontal,
            });

            PinionTipRadiusFactor = TipRadiusFactorGroup.Add(new NumericInputControl
            {
                Label = Resources.IDS_PinionLabel,
            });

            GearTipRadiusFactor = TipRadiusFactorGroup.Add(new NumericInputControl
            {
                Label = Resources.IDS_GearLabel,
            });

            ChevronGrooveDepthControls = this.Add(new ChevronGrooveDepthControls(controlsData));
            #endregion Init controls

            // Every value edit funnels into TriggerInputChanged; lock changes of the shift pair,
            // the backlash and the tip group have dedicated handlers below.
            TransmissionRatioControl.ChangesApplied += OnNumericInputControlValueChanged;
            CenterDistanceControl.ChangesApplied += OnNumericInputControlValueChanged;
            BacklashControl.ChangesApplied += OnNumericInputControlValueChanged;
            RackLengthControl.ChangesApplied += OnNumericInputControlValueChanged;
            RackLengthRightControl.ChangesApplied += OnNumericInputControlValueChanged;
            RackLengthLeftControl.ChangesApplied += OnNumericInputControlValueChanged;
            PinionShiftControl.ChangesApplied += OnNumericInputControlValueChanged;
            // Each shift control's lock handler flips the other's lock, keeping the pair in
            // opposite states.
            PinionShiftControl.LockedChanged += OnPinionShiftControlLockedChanged;
            GearShiftControl.ChangesApplied += OnNumericInputControlValueChanged;
            GearShiftControl.LockedChanged += OnGearShiftControlLockedChanged;
            PinionTipRadiusFactor.ChangesApplied += OnNumericInputControlValueChanged;
            GearTipRadiusFactor.ChangesApplied += OnNumericInputControlValueChanged;
            BacklashControl.Unlocked += OnBacklashControlUnlocked;
            TipRadiusFactorGroup.LockedChanged += OnTipDepthControlLockChanged;
        }

        /// <summary>
        /// When the tip radius factor group becomes Checked both factors are set to 0, matching
        /// what SaveFromControls stores for a Checked group; switching to Unchecked keeps the
        /// current numbers. The input change is reported in both cases.
        /// </summary>
        private void OnTipDepthControlLockChanged(object sender, BaseEventArgs e)
        {
            if (TipRadiusFactorGroup.LockState == CheckState.Checked)
            {
                // The zeroing is done inside SuppressEvents scopes for both factor controls, so
                // these programmatic writes are separated from the ChangesApplied path used for
                // user edits.
                using (PinionTipRadiusFactor.SuppressEvents())
                using (GearTipRadiusFactor.SuppressEvents())
                {
                    PinionTipRadiusFactor.Value = 0;
                    GearTipRadiusFactor.Value = 0;
                }
            }

            controlsData.TriggerInputChanged();
        }

        /// <summary>
        /// On the Unlocked event the backlash value is reset to 0 before the change is reported, so
        /// the control never carries an old number into the new state.
        /// </summary>
        private void OnBacklashControlUnlocked(object sender, BaseEventArgs e)
        {
            using (BacklashControl.SuppressEvents())
            {
                BacklashControl.Value = 0;
            }

            controlsData.TriggerInputChanged();
        }

        /// <summary>
        /// Common handler for plain value edits; it only asks the hub to recalculate.
        /// </summary>
        private void OnNumericInputControlValueChanged(object sender, BaseEventArgs e)
        {
            controlsData.TriggerInputChanged();
        }

        /// <summary>
        /// Refreshes each depth control that is Checked and has a bound object, using the face
        /// depth measured in the document in that control's unit, or millimeters when it has none.
        /// If the bound object is not a TopolReference whose Topol is a ModelFace, the cast chain
        /// passes null; whenever TryGetCylinderFaceDepth returns false the shown value stays
        /// unchanged.
        /// </summary>
        private void OnDepthNumericLockedChanged(object sender, BaseEventArgs e)
        {
            const bool selected = true;

            Object3D pinionObject = _bindingPinion.SelectedObject;
            if (pinionObject != null && PinionDepthControl.LockState == CheckState.Checked)
            {
                Unit depthUnit = PinionDepthControl.Unit ?? StandardUnits.Length.Millimeter;
                if (TFlexUtils.TryGetCylinderFaceDepth((pinionObject as TopolReference)?.Topol as ModelFace, depthUnit, _document, selected, out double depth))
                    PinionDepthControl.Set(depth);
            }

            // Checked independently of the pinion, so a missing pinion binding does not stop the
            // gear depth from refreshing.
            Object3D gearObject = _bindingGear.SelectedObject;
            if (gearObject != null && GearDepthControl.LockState == CheckState.Checked)
            {
                Unit depthUnit = GearDepthControl.Unit ?? StandardUnits.Length.Millimeter;
                if (TFlexUtils.TryGetCylinderFaceDepth((gearObject as TopolReference)?.Topol as ModelFace, depthUnit, _document, selected, out double depth))
                    GearDepthControl.Set(depth);
            }
        }

        /// <summary>
        /// Keeps the two shifts opposite: unchecking the gear shift checks the pinion shift, and
        /// any other state unchecks it. Example: the user unchecks GearShiftControl,
        /// PinionShiftControl becomes Checked, and SaveFromControls then records
        /// CenterDistanceOffsetModel.Gear. Availability is refreshed before the input change is
        /// reported.
        /// </summary>
        private void OnGearShiftControlLockedChanged(object sender, LockedChangedEventArgs e)
        {
            using (PinionShiftControl.SuppressEvents())
            {
                if (e.Arg == CheckState.Unchecked)
                {
                    PinionShiftControl.LockState = CheckState.Checked;
                }
                else
                {
                    PinionShiftControl.LockState = CheckState.Unchecked;
                }
            }


            controlsData.UpdateAvailability();
            controlsData.TriggerInputChanged();
        }

        /// <summary>
        /// Mirror of the gear handler: unchecking the pinion shift checks the gear shift, so
        /// SaveFromControls records CenterDistanceOffsetModel.Pinion.
        /// </summary>
        private void OnPinionShiftControlLockedChanged(object sender, LockedChangedEventArgs e)
        {
            using (GearShiftControl.SuppressEvents())
            {
                if (e.Arg == CheckState.Unchecked)
                {
                    GearShiftControl.LockState = CheckState.Checked;
                }
                else
                {
                    GearShiftControl.LockState = CheckState.Unchecked;
                }
            }


            controlsData.UpdateAvailability();
            controlsData.TriggerInputChanged();
        }

        /// <summary>
        /// Inverse of SaveFromControls: copies DialogData into the controls, each group inside
        /// SuppressEvents scopes, and restores lock states from the stored model enums. It sets
        /// values and lock states only; enabled state and visibility are left to
        /// UpdateAvailability.
        /// </summary>
        internal void LoadData([NotNull] GearPair gearPair)
        {
            DialogData parameters = gearPair.Parameters;
            using (TransmissionRatioControl.SuppressEvents())
            using (CenterDistanceControl.SuppressEvents())
            {
                TransmissionRatioControl.Set(parameters.GearRatio);
                CenterDistanceControl.Set(parameters.CenterDistance);
            }

            LeaningGroupControl.LoadDialogData(parameters);

            using (BacklashControl.SuppressEvents())
            {
                // NonZero maps to Unchecked with the stored value; Zero shows 0 and Checked, the
                // same pair SaveFromControls turns back into TypeBackLash.Zero.
                if (parameters.TypeBackLash == TypeBackLash.NonZero)
                {
                    BacklashControl.Set(parameters.UnitBacklash);
                    BacklashControl.LockState = CheckState.Unchecked;
                }
                else
                {
                    BacklashControl.Value = 0;
                    BacklashControl.LockState = CheckState.Checked;
                }
            }

            using (PinionTeethNumberControl.SuppressEvents())
            using (GearTeethNumberControl.SuppressEvents())
            using (RackLengthControl.SuppressEvents())
            using (RackLengthRightControl.SuppressEvents())
            using (RackLengthLeftControl.SuppressEvents())
            using (PinionDepthControl.SuppressEvents())
            using (GearDepthControl.SuppressEvents())
            using (PinionShiftControl.SuppressEvents())
            using (GearShiftControl.SuppressEvents())
            {
                PinionTeethNumberControl.Set(parameters.PinionTeethNumber);
                // Tooth and shift lock states are restored only for the center distance model; in
                // tooth number mode they keep whatever state they had.
                if (parameters.Model == Model.CenterDistance)
                {
                    // Pinion means the pinion tooth number is user-defined (Unchecked) and the
                    // gear's is calculated; Gear is the reverse, and None leaves both Checked for
                    // calculation.
                    switch (parameters.CenterDistanceToothNumberModel)
                    {
                        case CenterDistanceToothSelectedModel.None:
                            PinionTeethNumberControl.LockState = CheckState.Checked;
                            GearTeethNumberControl.LockState = CheckState.Checked;
                            break;
                        case CenterDistanceToothSelectedModel.Pinion:
                            PinionTeethNumberControl.LockState = CheckState.Unchecked;
                            GearTeethNumberControl.LockState = CheckState.Checked;
                            break;
                        case CenterDistanceToothSelectedModel.Gear:
                            PinionTeethNumberControl.LockState = CheckState.Checked;
                            GearTeethNumberControl.LockState = CheckState.Unchecked;
                            break;
                    }

                    // Shift locks are restored only for the Defined shift model, matching
                    // SaveFromControls, which writes CenterDistanceOffsetModel only in that case.
                    if (parameters.ShiftModel == ShiftModel.Defined)
                    {
                        switch (parameters.CenterDistanceOffsetModel)
                        {
                            case CenterDistanceOffsetModel.Pinion:
                                PinionShiftControl.LockState = CheckState.Unchecked;
                                GearShiftControl.LockState = CheckState.Checked;
                                break;
                            case CenterDistanceOffsetModel.Gear:
                                PinionShiftControl.LockState = CheckState.Checked;
                                GearShiftControl.LockState = CheckState.Unchecked;
                                break;
                        }
                    }
                }

                GearTeethNumberControl.Set(parameters.GearTeethNumber);
                RackLengthControl.Set(parameters.RackLenght);
                // The left and right rack lengths show their stored value even while it is not
                // in use, next to the restored checkbox state.
                RackLengthRightControl.Set(parameters.RackLenghtRight, loadIfUnused: true);
                RackLengthLeftControl.Set(parameters.RackLenghtLeft, loadIfUnused: true);

                // UserPinionDepth true means Unchecked, a user-entered depth; false leaves it
                // Checked so OnDepthNumericLockedChanged and the bound face may supply it.
                PinionDepthControl.Set(parameters.PinionDepth);
                PinionDepthControl.LockState = parameters.UserPinionDepth
                    ? CheckState.Unchecked
                    : CheckState.Checked;
                GearDepthControl.Set(parameters.GearDepth);
                GearDepthControl.LockState = parameters.UserGearDepth
                    ? CheckState.Unchecked
                    : CheckState.Checked;

                PinionShiftControl.Set(parameters.OffsetFirstObj);
                GearShiftControl.Set(parameters.OffsetSecondObj);
            }

            // Tip radius factors are restored as plain numbers whatever their type; the group's
            // lock state set next decides whether they count.
            using (PinionTipRadiusFactor.SuppressEvents())
            using (GearTipRadiusFactor.SuppressEvents())
            {
                PinionTipRadiusFactor.Value = parameters.TipRadiusFactorPinion;
                GearTipRadiusFactor.Value = parameters.TipRadiusFactorGear;
            }

            using (TipRadiusFactorGroup.SuppressEvents())
            {
                // Zero type gives Checked, so the factors are treated as 0; NonZero gives
                // Unchecked.
                bool notVisible = parameters.TypeTipRadiusFactor == TypeTipRadiusFactor.Zero;
                TipRadiusFactorGroup.LockState = notVisible
                    ? CheckState.Checked
                    : CheckState.Unchecked;
            }

            // Chevron groove depths are loaded last from their own part of the parameters.
            ChevronGrooveDepthControls.LoadDialogData(parameters.ChevronInput);
        }

        /// <summary>
        /// Recomputes labels, visibility, enabled state and lock modes in a fixed order where later
        /// blocks override earlier ones: pairing type, calculation model, rack overrides, shift
        /// lock modes, shift enabling by shift model, and finally the rack in center distance mode.
        /// Moving the rack block before the model block would, for example, let center distance
        /// mode re-enable the ratio for a rack.
        /// </summary>
        public void UpdateAvailability()
        {
            using (TransmissionRatioControl.SuppressEvents())
            using (CenterDistanceControl.SuppressEvents())
            using (PinionTeethNumberControl.SuppressEvents())
            using (GearTeethNumberControl.SuppressEvents())
            using (PinionDepthControl.SuppressEvents())
            using (GearDepthControl.SuppressEvents())
            using (RackLengthControl.SuppressEvents())
            using (RackLengthRightControl.SuppressEvents())
            using (RackLengthLeftControl.SuppressEvents())
            using (PinionShiftControl.SuppressEvents())
            using (GearShiftControl.SuppressEvents())
            using (TeethGroup.Pinion.SuppressEvents())
            using (TeethGroup.Gear.SuppressEvents())
            {
                // Any pairing other than Rack labels the second member as gear, enables both tooth
                // inputs and hides all three rack lengths.
                if (_pairingTypeSelectControl.SelectedEnum != GeneralUtils.Type.Rack)
                {
                    GearTeethNumberControl.Label = Resources.IDS_GearLabel;
                    GearDepthControl.Label = Resources.IDS_GearLabel;
                    GearShiftControl.Label = Resources.IDS_GearLabel;
                    ChevronGrooveDepthControls.Gear.Label = Resources.IDS_GearLabel;
                    PinionTeethNumberControl.IsEnabled = true;
                    GearTeethNumberControl.IsEnabled = true;
                    RackLengthControl.IsVisible = false;
                    RackLengthRightControl.IsVisible = false;
                    RackLengthLeftControl.IsVisible = false;
                }
                else
                {
                    GearTeethNumberControl.Label = Resources.IDS_RackLabel;
                    GearDepthControl.Label = Resources.IDS_RackLabel;
                    GearShiftControl.Label = Resources.IDS_RackLabel;
                    ChevronGrooveDepthControls.Gear.Label = Resources.IDS_RackLabel;
                    RackLengthControl.IsVisible = true;
                    RackLengthRightControl.IsVisible = true;
                    RackLengthLeftControl.IsVisible = true;
                    // Example: left and right both Unchecked gives !(true && true) = false, so the
                    // total is disabled and calculated; if either side is Checked the total is
                    // enabled.
                    RackLengthControl.IsEnabled =
                        !(RackLengthLeftControl.LockState == CheckState.Unchecked &&
                        RackLengthRightControl.LockState == CheckState.Unchecked);
                }

                if (modelSelectControl.SelectedEnum == Model.CenterDistance)
                {
                    // With no binder the null-coalescing default keeps center distance enabled; a
                    // binder returning false disables it.
                    CenterDistanceControl.IsEnabled = CenterDistanceAvailable?.HasSingleOrNoBinding() ?? true;

                    // Lock mode Auto with Variable behavior is also the condition
                    // LoadFromIntermediate checks before writing calculated tooth numbers.
                    PinionTeethNumberControl.LockMode = ToolVisibility.Auto;
                    PinionTeethNumberControl.LockBehavior = ControlLockBehavior.Variable;

                    GearTeethNumberControl.LockMode = ToolVisibility.Auto;
                    GearTeethNumberControl.LockBehavior = ControlLockBehavior.Variable;

                    // EquallyDistributed is offered only in center distance mode, and the rack
                    // block below withdraws it again for racks.
                    calcOffsetsGroup.SelectControl.SetEnumItemEnabled(ShiftModel.EquallyDistributed, true);

                    // A user-defined tooth number on either side makes the ratio an output: it is
                    // disabled here and then filled by LoadFromIntermediate.
                    if (PinionTeethNumberControl.LockState == CheckState.Unchecked ||
                        GearTeethNumberControl.LockState == CheckState.Unchecked)
                    {
                        TransmissionRatioControl.IsEnabled = false;
                    }
                    else
                    {
                        TransmissionRatioControl.IsEnabled = true;
                    }
                }
                else if (modelSelectControl.SelectedEnum == Model.NumberGearTeeth)
                {
                    // In tooth number mode ratio and center distance are both outputs, written by
                    // LoadFromIntermediate.
                    TransmissionRatioControl.IsEnabled = false;
                    CenterDistanceControl.IsEnabled = false;

                    // Invisible lock with Fix behavior keeps the tooth numbers as plain inputs and
                    // makes LoadFromIntermediate skip them.
                    PinionTeethNumberControl.LockMode = ToolVisibility.Invisible;
                    PinionTeethNumberControl.LockBehavior = ControlLockBehavior.Fix;

                    GearTeethNumberControl.LockMode = ToolVisibility.Invisible;
                    GearTeethNumberControl.LockBehavior = ControlLockBehavior.Fix;

                    calcOffsetsGroup.SelectControl.SetEnumItemEnabled(ShiftModel.EquallyDistributed, false);
                    calcOffsetsGroup.CalcOffsetsButton.IsVisible = false;

                    // A shift control left disabled by an earlier pass is re-enabled and reset to
                    // 0; the shift model block below sets IsEnabled again afterwards.
                    if (!PinionShiftControl.IsEnabled)
                    {
                        PinionShiftControl.IsEnabled = true;
                        PinionShiftControl.Value = 0;
                    }

                    if (!GearShiftControl.IsEnabled)
                    {
                        GearShiftControl.IsEnabled = true;
                        GearShiftControl.Value = 0;
                    }
                }   

                // Rack overrides: the ratio is always an output, and the tooth lock modes are
                // fixed regardless of the model chosen above.
                if (_pairingTypeSelectControl.SelectedEnum == GeneralUtils.Type.Rack)
                {
                    TransmissionRatioControl.IsEnabled = false;

                    PinionTeethNumberControl.LockMode = ToolVisibility.Invisible;
                    PinionTeethNumberControl.LockBehavior = ControlLockBehavior.Fix;

                    // For a rack the pinion tooth number is editable only in tooth number mode; in
                    // center distance mode it comes from TypeModelData.
                    if (modelSelectControl.SelectedEnum == Model.NumberGearTeeth)
                    {
                        PinionTeethNumberControl.IsEnabled = true;
                    }
                    else
                    {
                        PinionTeethNumberControl.IsEnabled = false;
                    }

                    GearTeethNumberControl.LockMode = ToolVisibility.Invisible;
                    GearTeethNumberControl.LockBehavior = ControlLockBehavior.Fix;
                    // The rack tooth number is never editable; LoadFromIntermediate writes it from
                    // TypeModelData.RackTeethNumber.
                    GearTeethNumberControl.IsEnabled = false;

                    calcOffsetsGroup.SelectControl.SetEnumItemEnabled(ShiftModel.EquallyDistributed, false);
                }

                // Shift locks are visible only for center distance with Defined shifts; every
                // other combination fixes both shifts with hidden locks.
                if (modelSelectControl.SelectedEnum == Model.CenterDistance &&
                    calcOffsetsGroup.SelectControl.SelectedEnum == ShiftModel.Defined)
                {
                    PinionShiftControl.LockMode = ToolVisibility.Auto;
                    PinionShiftControl.LockBehavior = ControlLockBehavior.Variable;
                    GearShiftControl.LockMode = ToolVisibility.Auto;
                    GearShiftControl.LockBehavior = ControlLockBehavior.Variable;
                    // Makes sure one shift is user-defined: with both Checked the pinion shift is
                    // unchecked, so SaveFromControls records CenterDistanceOffsetModel.Pinion.
                    if (PinionShiftControl.LockState != CheckState.Unchecked &&
                        GearShiftControl.LockState != CheckState.Unchecked)
                    {
                        PinionShiftControl.LockState = CheckState.Unchecked;
                    }
                }
                else
                {
                    PinionShiftControl.LockMode = ToolVisibility.Invisible;
                    PinionShiftControl.LockBehavior = ControlLockBehavior.Fix;
                    GearShiftControl.LockMode = ToolVisibility.Invisible;
                    GearShiftControl.LockBehavior = ControlLockBehavior.Fix;
                }

                // Only user-defined shifts are editable. Any model other than EquallyDistributed or Defined
                // hides the shift inputs and shows the calculate-offsets button instead.
                if (calcOffsetsGroup.SelectControl.SelectedEnum == ShiftModel.EquallyDistributed)
                {
                    // The values of these disabled shifts come from LoadFromIntermediate, which
                    // writes both shifts whenever the model is not Defined.
                    PinionShiftControl.IsEnabled = false;
                    GearShiftControl.IsEnabled = false;
                    calcOffsetsGroup.CalcOffsetsButton.IsVisible = false;
                }
                else if (calcOffsetsGroup.SelectControl.SelectedEnum == ShiftModel.Defined)
                {
                    PinionShiftControl.IsEnabled = true;
                    GearShiftControl.IsEnabled = true;
                    calcOffsetsGroup.CalcOffsetsButton.IsVisible = false;
                }
                else
                {
                    // For the remaining models the shifts are shown read-only and the button is
                    // offered; ShowCalculateedShifts writes the values it produces.
                    PinionShiftControl.IsEnabled = false;
                    GearShiftControl.IsEnabled = false;
                    calcOffsetsGroup.CalcOffsetsButton.IsVisible = true;
                }

                // Final override for a rack in center distance mode: the pinion shift is Checked
                // and disabled, the rack shift is Unchecked and enabled. This matches
                // SaveFromControls forcing CenterDistanceOffsetModel.Gear for racks.
                if (_pairingTypeSelectControl.SelectedEnum == GeneralUtils.Type.Rack &&
                    modelSelectControl.SelectedEnum == Model.CenterDistance)
                {
                    PinionShiftControl.LockMode = ToolVisibility.Auto;
                    PinionShiftControl.LockState = CheckState.Checked;
                    GearShiftControl.LockMode = ToolVisibility.Auto;
                    GearShiftControl.LockState = CheckState.Unchecked;
                    PinionShiftControl.IsEnabled = false;
                    GearShiftControl.IsEnabled = true;
                }

                // Each control goes through TFlexUtils.CheckUpDownButtons only after its state for
                // this pass is final.
                TFlexUtils.CheckUpDownButtons(TransmissionRatioControl);
                TFlexUtils.CheckUpDownButtons(CenterDistanceControl);
                TFlexUtils.CheckUpDownButtons(PinionTeethNumberControl);
                TFlexUtils.CheckUpDownButtons(GearTeethNumberControl);
                TFlexUtils.CheckUpDownButtons(PinionDepthControl);
                TFlexUtils.CheckUpDownButtons(GearDepthControl);
                TFlexUtils.CheckUpDownButtons(RackLengthControl);
                TFlexUtils.CheckUpDownButtons(RackLengthRightControl);
                TFlexUtils.CheckUpDownButtons(RackLengthLeftControl);
                TFlexUtils.CheckUpDownButtons(PinionShiftControl);
                TFlexUtils.CheckUpDownButtons(GearShiftControl);
                TFlexUtils.CheckUpDownButtons(TeethGroup.Pinion);
                TFlexUtils.CheckUpDownButtons(TeethGroup.Gear);
            }
            // Backlash and the tip radius group are handled in a scope of their own after the main
            // block.
            using (BacklashControl.SuppressEvents())
            using (TipRadiusFactorGroup.SuppressEvents())
            {
                // The GOST standard uses neither backlash nor tip radius factor. Other standards
                // show backlash only in center distance mode.
                if (_geometricCalcStandardSelectControl.SelectedEnum == GeometricCalculationStandard.Gost)
                {
                    BacklashControl.IsVisible = false;
                    TipRadiusFactorGroup.IsVisible = false;
                }
                else
                {
                    BacklashControl.IsVisible = modelSelectControl.SelectedEnum == Model.CenterDistance;
                    TipRadiusFactorGroup.IsVisible = true;
                }

                TFlexUtils.CheckUpDownButtons(BacklashControl);
            }

            // The if governs the whole using statement below despite its indentation; with no
            // binder the depth lock modes keep their previous settings.
            if (CenterDistanceAvailable != null)
            using (PinionDepthControl.SuppressEvents())
                using (GearDepthControl.SuppressEvents())
                {
                    // A bound pinion shaft offers the depth lock, which lets
                    // OnDepthNumericLockedChanged measure the depth; without a bound shaft the
                    // depth becomes a fixed, enabled input.
                    if (CenterDistanceAvailable.IsPinionShaftBound())
                    {
                        PinionDepthControl.LockMode = ToolVisibility.Auto;
                        PinionDepthControl.LockBehavior = ControlLockBehavior.Variable;
                    }
                    else
                    {
                        PinionDepthControl.LockMode = ToolVisibility.Invisible;
                        PinionDepthControl.LockBehavior = ControlLockBehavior.Fix;
                        PinionDepthControl.IsEnabled = true;
                    }

                    // Same rule for the gear shaft and its depth control.
                    if (CenterDistanceAvailable.IsGearShaftBound())
                    {
                        GearDepthControl.LockMode = ToolVisibility.Auto;
                        GearDepthControl.LockBehavior = ControlLockBehavior.Variable;
                    }
                    else
                    {
                        GearDepthControl.LockMode = ToolVisibility.Invisible;
                        GearDepthControl.LockBehavior = ControlLockBehavior.Fix;
                        GearDepthControl.IsEnabled = true;
                    }

                    TFlexUtils.CheckUpDownButtons(PinionDepthControl);
                    TFlexUtils.CheckUpDownButtons(GearDepthControl);
                }

            using (LeaningGroupControl.SuppressEvents())
            using (ChevronGrooveDepthControls.SuppressEvents())
            {
                // A null IsChecked counts as false, so the chevron depths stay hidden until the
                // button is definitely checked.
                ChevronGrooveDepthControls.IsVisible = LeaningGroupControl.ChevronButton.IsChecked.GetValueOrDefault();

                // The leaning group then updates its own availability before its angle control's
                // buttons are checked.
                LeaningGroupControl.UpdateAvailability();
                TFlexUtils.CheckUpDownButtons(LeaningGroupControl.LeaningAngleControl);
            }
        }

       
        /// <summary>
        /// Writes the controls into the pair's DialogData and maps lock states back to the model
        /// enums that LoadData reads. A Checked backlash or tip radius group stores zeros rather
        /// than the numbers on screen.
        /// </summary>
        internal void SaveFromControls([NotNull] GearPair gearPair)
        {
            DialogData parameters = gearPair.Parameters;

            parameters.GearRatio.SetValue(TransmissionRatioControl);
            LeaningGroupControl.LoadDialogDataFromControls(parameters);
            parameters.CenterDistance.SetValue(CenterDistanceControl);

            // Unchecked backlash is stored as NonZero with the control's value; Checked stores 0
            // in the control's unit and type Zero.
            if (BacklashControl.LockState == CheckState.Unchecked)
            {
                parameters.TypeBackLash = TypeBackLash.NonZero;
                parameters.UnitBacklash.SetValue(BacklashControl);
            }
            else
            {
                parameters.TypeBackLash = TypeBackLash.Zero;
                parameters.UnitBacklash.Set(0, null, BacklashControl.Unit);
            }

            parameters.PinionTeethNumber.SetValue(PinionTeethNumberControl);
            parameters.GearTeethNumber.SetValue(GearTeethNumberControl);
            parameters.RackLenght.SetValue(RackLengthControl);
            parameters.RackLenghtRight.SetValue(RackLengthRightControl);
            parameters.RackLenghtLeft.SetValue(RackLengthLeftControl);
            parameters.PinionDepth.SetValue(PinionDepthControl);
            parameters.UserPinionDepth = PinionDepthControl.LockState == CheckState.Unchecked;
            parameters.GearDepth.SetValue(GearDepthControl);
            parameters.UserGearDepth = GearDepthControl.LockState == CheckState.Unchecked;
            parameters.OffsetFirstObj.SetValue(PinionShiftControl);
            parameters.OffsetSecondObj.SetValue(GearShiftControl);

            // The tooth and offset models are written only in center distance mode; in tooth
            // number mode the stored enums keep their earlier values.
            if (modelSelectControl.SelectedEnum == Model.CenterDistance)
            {
                // Unchecked tooth numbers are user-defined, and when both are the pinion takes
                // priority. Example: pinion Checked and gear Unchecked gives
                // CenterDistanceToothSelectedModel.Gear.
                bool pinionTeethLocked = PinionTeethNumberControl.LockState == CheckState.Unchecked;
                bool gearTeethLocked = GearTeethNumberControl.LockState == CheckState.Unchecked;

                if (pinionTeethLocked)
                    parameters.CenterDistanceToothNumberModel = CenterDistanceToothSelectedModel.Pinion;
                else if (gearTeethLocked)
                    parameters.CenterDistanceToothNumberModel = CenterDistanceToothSelectedModel.Gear;
                else
                    parameters.CenterDistanceToothNumberModel = CenterDistanceToothSelectedModel.None;

                // For a rack the tooth model is always Gear, whatever the lock states say.
                if (_pairingTypeSelectControl.SelectedEnum == GeneralUtils.Type.Rack)
                    parameters.CenterDistanceToothNumberModel = CenterDistanceToothSelectedModel.Gear;

                // The offset model is written only for Defined shifts; an Unchecked pinion shift
                // gives Pinion, anything else Gear.
                if (calcOffsetsGroup.SelectControl.SelectedEnum == ShiftModel.Defined)
                {
                    if (PinionShiftControl.LockState == CheckState.Unchecked)
                        parameters.CenterDistanceOffsetModel = CenterDistanceOffsetModel.Pinion;
                    else
                        parameters.CenterDistanceOffsetModel = CenterDistanceOffsetModel.Gear;
                }

                // For a rack the offset model is always Gear, in line with the fixed rack shift
                // state set in UpdateAvailability.
                if (_pairingTypeSelectControl.SelectedEnum == GeneralUtils.Type.Rack)
                    parameters.CenterDistanceOffsetModel = CenterDistanceOffsetModel.Gear;
            }

            // The group's lock alone decides the type: Unchecked is NonZero, Checked is Zero.
            parameters.TypeTipRadiusFactor = TipRadiusFactorGroup.LockState == CheckState.Unchecked
                ? TypeTipRadiusFactor.NonZero
                : TypeTipRadiusFactor.Zero;

            // With a Checked group both factors are stored as 0 even if the controls still show
            // other numbers.
            if (TipRadiusFactorGroup.LockState == CheckState.Unchecked)
                parameters.TipRadiusFactorPinion = PinionTipRadiusFactor.Value;
            else
                parameters.TipRadiusFactorPinion = 0;

            if (TipRadiusFactorGroup.LockState == CheckState.Unchecked)
                parameters.TipRadiusFactorGear = GearTipRadiusFactor.Value;
            else
                parameters.TipRadiusFactorGear = 0;

            // Chevron groove depths are saved last into their own part of the parameters.
            ChevronGrooveDepthControls.SaveFromControls(parameters.ChevronInput);
        }

        /// <summary>
        /// Writes calculation results into output controls, touching only values the user does not
        /// own and clearing their Variable so they hold the plain calculated numbers. When
        /// IntermediateParameters is null the ratio, center distance, tooth and shift part is
        /// skipped, while the chevron, leaning and rack length updates below still run.
        /// </summary>
        public void LoadFromIntermediate(GearData gearData)
        {
            IntermediateParameters data = gearData.IntermediateParameters;
            TypeModelData typeModelData = gearData.TypeModelData;
            if (data != null)
            {
                if (modelSelectControl.SelectedEnum == Model.CenterDistance)
                {
                    using (PinionTeethNumberControl.SuppressEvents())
                    using (GearTeethNumberControl.SuppressEvents())
                    using (PinionShiftControl.SuppressEvents())
                    using (GearShiftControl.SuppressEvents())
                    using (TransmissionRatioControl.SuppressEvents())
                    {
                        // Tooth numbers are overwritten only when their lock is visible (Auto) and
                        // Checked; in tooth number mode UpdateAvailability sets the lock mode to
                        // Invisible, so user numbers stay.
                        if (PinionTeethNumberControl.LockMode == ToolVisibility.Auto &&
                            PinionTeethNumberControl.LockState == CheckState.Checked)
                        {
                            PinionTeethNumberControl.Value = data.PinionTeethNumber;
                            // Clearing the Variable keeps the written number from being tied to a
                            // variable.
                            PinionTeethNumberControl.Variable = null;
                        }

                        if (GearTeethNumberControl.LockMode == ToolVisibility.Auto &&
                            GearTeethNumberControl.LockState == CheckState.Checked)
                        {
                            GearTeethNumberControl.Value = data.GearTeethNumber;
                            GearTeethNumberControl.Variable = null;
                        }

                        // Shifts are overwritten for every shift model except Defined, and under
                        // Defined only the Checked one, the shift the user did not define.
                        if (calcOffsetsGroup.SelectControl.SelectedEnum != ShiftModel.Defined ||
                            PinionShiftControl.LockState == CheckState.Checked)
                        {
                            PinionShiftControl.Value = data.PinionOffset;
                            PinionShiftControl.Variable = null;
                        }

                        if (calcOffsetsGroup.SelectControl.SelectedEnum != ShiftModel.Defined ||
                            GearShiftControl.LockState == CheckState.Checked)
                        {
                            GearShiftControl.Value = data.GearOffset;
                            GearShiftControl.Variable = null;
                        }

                        // The ratio is written only while disabled, which is how
                        // UpdateAvailability marks it as an output; racks use the rack ratio
                        // instead.
                        if (!TransmissionRatioControl.IsEnabled)
                        {
                            TransmissionRatioControl.Value = typeModelData.Ratio;
                            if (_pairingTypeSelectControl.SelectedEnum == GeneralUtils.Type.Rack)
                                TransmissionRatioControl.Value = typeModelData.RackRatio;
                            TransmissionRatioControl.Variable = null;
                        }

                        // For a rack both tooth numbers come from TypeModelData regardless of lock
                        // state.
                        if (_pairingTypeSelectControl.SelectedEnum == GeneralUtils.Type.Rack)
                        {
                            GearTeethNumberControl.Value = typeModelData.RackTeethNumber;
                            PinionTeethNumberControl.Value = typeModelData.PinionTeethNumber;
                        }
                    }

                }

                // In tooth number mode ratio and center distance are always outputs and are
                // written unconditionally.
                if (modelSelectControl.SelectedEnum == Model.NumberGearTeeth)
                {
                    using (CenterDistanceControl.SuppressEvents())
                    using (GearTeethNumberControl.SuppressEvents())
                    using (TransmissionRatioControl.SuppressEvents())
                    {
                        TransmissionRatioControl.Value = typeModelData.Ratio;
                        if (_pairingTypeSelectControl.SelectedEnum == GeneralUtils.Type.Rack)
                            TransmissionRatioControl.Value = typeModelData.RackRatio;
                        TransmissionRatioControl.Variable = null;
                        CenterDistanceControl.Value = data.CenterDistance;
                        CenterDistanceControl.Variable = null;
                        if (_pairingTypeSelectControl.SelectedEnum == GeneralUtils.Type.Rack)
                        {
                            GearTeethNumberControl.Value = typeModelData.RackTeethNumber;
                        }
                    }
                }
            }

            // Chevron depths receive the calculated data even when IntermediateParameters is null.
            ChevronGrooveDepthControls.LoadFromIntermediate(gearData);

            if (gearData != null)
            {
                // The leaning group gets the current model so it can show the calculated leaning
                // angle information.
                LeaningGroupControl.AddLeaningAngleInformationValue(modelSelectControl.SelectedEnum, gearData);

                if (_pairingTypeSelectControl.SelectedEnum == GeneralUtils.Type.Rack)
                {
                    using (RackLengthControl.SuppressEvents())
                    using (RackLengthRightControl.SuppressEvents())
                    using (RackLengthLeftControl.SuppressEvents())
                    {
                        // The total length is written only when both sides are user-defined,
                        // exactly the case where UpdateAvailability disables it; each side length
                        // is written only while Checked.
                        if (RackLengthLeftControl.LockState == CheckState.Unchecked &&
                            RackLengthRightControl.LockState == CheckState.Unchecked)
                            RackLengthControl.Value = gearData.TypeModelData.RackLenght;
                        if (RackLengthRightControl.LockState == CheckState.Checked)
                            RackLengthRightControl.Value = gearData.TypeModelData.RackLenghtRight;
                        if (RackLengthLeftControl.LockState == CheckState.Checked)
                            RackLengthLeftControl.Value = gearData.TypeModelData.RackLenghtLeft;
                    }
                }
            }
        }

        /// <summary>
        /// Shows the calculated shifts from TypeModelData in both shift controls regardless of lock
        /// state; a null TypeModelData leaves them unchanged.
        /// </summary>
        internal void ShowCalculateedShifts(GearData gearData)
        {
            TypeModelData data = gearData.TypeModelData;
            if (data != null)
            {
                using (PinionShiftControl.SuppressEvents())
                using (GearShiftControl.SuppressEvents())
                {
                    PinionShiftControl.Value = data.OffsetFirstObj;
                    GearShiftControl.Value = data.OffsetSecondObj;
                }
            }
        }

        /// <summary>
        /// Only the leaning group reacts to edit mode here, using the stored BuildVersion of the
        /// pair's parameters.
        /// </summary>
        internal void LockControlsForEditMode(GearPair gearPair)
        {
            LeaningGroupControl.LockControlsForEditMode(gearPair.Parameters.BuildVersion);
        }
    }
}
