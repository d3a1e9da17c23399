/*
 * Lays out the dialog section that binds the pinion and the gear to model objects. Each side gets
 * a frame with its selector, which is passed in from outside, and an extra-rotation angle input,
 * plus a second frame for bindings driven by a parent plugin object; a positioning frame and a
 * joint control follow. LoadData copies a GearPair into the controls, and
 * UpdataGearPairFromControls writes them back between BeginChanges and ApplyChanges. When a parent
 * proxy exists, that method also sets up shaft-step or wheel-rim LCS bindings. UpdateAvailability
 * and LoadFromIntermediate set checkbox states automatically with events suppressed, and two
 * user-touched flags stop them from overriding a user's own check. Every user edit calls
 * controlsData.TriggerInputChanged(null).
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TFlex.Dialogs;
using TFlex.Gears.Plugin.Machinery;
using TFlex.Gears.Plugin.ProxyObjects;
using TFlex.Gears.Plugin.Shaft;
using TFlex.Gears.Plugin.SplineJoints;
using TFlex.Gears.Plugin.Wheel;
using TFlex.Model;
using TFlex.Model.Model3D;
using static TFlex.Gears.Plugin.Properties.Resources;

namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// Also serves as an IObjectBinder, exposing the four object selectors through
    /// GetObjectSelectControls.
    /// </summary>
    class GearingBindingGroup : GroupControl, IObjectBinder
    {
        /// <summary>
        /// Read only by AllowDoubleBinding, through its model radio buttons.
        /// </summary>
        private readonly GeometricParametersGroup _geometricParameters;
        /// <summary>
        /// Supplies the chevron toggle and the pinion and gear depth values that drive the
        /// automatic checkbox rules.
        /// </summary>
        private readonly MainParametersGroup _mainParametersGroup;

        /// <summary>
        /// Holds the pinion selector and rotation input; VisibleBindigsFrames hides it when the
        /// pinion is bound through a dependent parent plugin.
        /// </summary>
        private FrameControl _pinionBindingFrame { get; }
        private FrameControl _gearBindingFrame { get; }

        /// <summary>
        /// Assigned from the shared bindingObjectSelectConrol instead of being created here, so its
        /// selection state belongs to that object too.
        /// </summary>
        public BindingSelectControl Pinion { get; private set; }
        public BindingSelectControl Gear { get; private set; }
        public NumericInputControl AdditionalRotationPinion { get; private set; }
        public NumericInputControl AdditionalRotationGear { get; private set; }

        /// <summary>
        /// Wraps the pinion's plugin-binding frame; its Parent control is the one added to this
        /// group and shown or hidden.
        /// </summary>
        public GearingParentFrame PinionParentBindingsFrame { get; }
        public GearingParentFrame GearParentBindingsFrame { get; }

        public CenterGearByDepthControl CenterGearByDepth { get; private set; }
        public AddJointControl AddMate { get; private set; }
        public ToggleControl CenteredTeeth { get; private set; }
        public CylindricalTwoShaftCenteringSelectControl CenteringType { get; private set; }

        /// <summary>
        /// Builds the controls top to bottom in a fixed order: pinion frame, pinion parent frame,
        /// gear frame, gear parent frame, positioning frame, then the joint control directly on the
        /// group.
        /// </summary>
        public GearingBindingGroup(GeometricParametersGroup geometricParameters, GearingBindingObjectSelectConrol bindingObjectSelectConrol, MainParametersGroup mainParametersGroup, IControlsData controlsData)
        {
            _geometricParameters = geometricParameters;
            _mainParametersGroup = mainParametersGroup;

            Orientation = GroupControlOrientation.Horizontal; // В режиме Vertical дочерние группы работают некорректно

            _pinionBindingFrame = Add(new FrameControl()
            {
                HeaderText = IDS_Binding_Selectors_Pinion
            });

            _pinionBindingFrame.Add(Pinion = bindingObjectSelectConrol.Pinion);
            Pinion.Label = IDS_Binding_Selectors_Element;

            // LockState Checked means the angle follows the computed default that
            // LoadFromIntermediate sets; Unchecked means the user owns the value, and this is
            // stored as IsBindingAdditionalRotationPinion = true.
            AdditionalRotationPinion = new NumericInputControl
            {
                Label = IDS_Binding_AdditionalRotation,
                HintText = IDS_Binding_AdditionalRotation_Hint,
                LockBehavior = ControlLockBehavior.Lock,
                LockMode = ToolVisibility.Normal,
                LockState = CheckState.Checked,
                Unit = TFlex.Model.Units.StandardUnits.Angle.Degree,
                AllowVariable = true
            };
            _pinionBindingFrame.Add(AdditionalRotationPinion);
            AdditionalRotationPinion.ChangesApplied += (s, e) => controlsData.TriggerInputChanged(null);

            PinionParentBindingsFrame = new GearingParentFrame(IDS_Binding_Selectors_Pinion);
            Add(PinionParentBindingsFrame.Parent);
            PinionParentBindingsFrame.ObjectSelected.StateUpdated += (s, e) => controlsData.TriggerInputChanged(null);
            // Starts the pinion's LCS selection empty when the section is built.
            Pinion.LcsSelectControl.Objects.Clear();

            _gearBindingFrame = Add(new FrameControl()
            {
                HeaderText = IDS_Binding_Selectors_Gear
            });

            _gearBindingFrame.Add(Gear = bindingObjectSelectConrol.Gear);

            Gear.Label = IDS_Binding_Selectors_Element;

            AdditionalRotationGear = new NumericInputControl
            {
                Label = IDS_Binding_AdditionalRotation,
                HintText = IDS_Binding_AdditionalRotation_Hint,
                LockBehavior = ControlLockBehavior.Lock,
                LockMode = ToolVisibility.Normal,
                LockState = CheckState.Checked,
                Unit = TFlex.Model.Units.StandardUnits.Angle.Degree,
                AllowVariable = true
            };
            _gearBindingFrame.Add(AdditionalRotationGear);
            AdditionalRotationGear.ChangesApplied += (s, e) => controlsData.TriggerInputChanged(null);

            GearParentBindingsFrame = new GearingParentFrame(IDS_Binding_Selectors_Gear);
            Add(GearParentBindingsFrame.Parent);
            GearParentBindingsFrame.ObjectSelected.StateUpdated += (s, e) => controlsData.TriggerInputChanged(null);
            // Same reset for the gear's LCS selection.
            Gear.LcsSelectControl.Objects.Clear();

            FrameControl BindingsPositioningFrame = Add(new FrameControl() { HeaderText = IDS_Binding_Positioning });

            CenterGearByDepth = BindingsPositioningFrame.Add(new CenterGearByDepthControl());

            CenteringType = BindingsPositioningFrame.Add(new CylindricalTwoShaftCenteringSelectControl(controlsData));

            CenteredTeeth = BindingsPositioningFrame.Add(new ToggleControl { Text = IDS_Binding_CenterTeeth });
            // Added to the group itself, outside the positioning frame.
            AddMate = Add(new AddJointControl());

            // Marks the toggle as user-touched, so LoadFromIntermediate stops checking it
            // automatically; it can still force the toggle off when the toggle becomes disabled.
            CenteredTeeth.CheckedChanged += (s, e) =>
            {
                centerTeethUserChecked = true;
                controlsData.TriggerInputChanged(null);
            };

            // Marks the checkbox as user-touched, which stops UpdateAvailability from checking it
            // when the two depths differ.
            CenterGearByDepth.CheckedChanged += (s, e) =>
            {
                centerGearUserChecked = true;
                controlsData.TriggerInputChanged(null);
            };

            AddMate.CheckedChanged += (s, e) => controlsData.TriggerInputChanged(null);
        }

        internal void LockAll()
        {
            Pinion.Lock();
            Gear.Lock();
        }

        /// <summary>
        /// True only when the geometric parameters' model selection is CenterDistance.
        /// </summary>
        internal bool AllowDoubleBinding()
        {
            return _geometricParameters.ModelRadioBtns.SelectedEnum == Model.CenterDistance;
        }

        /// <summary>
        /// Pushes the stored pair into the controls: selections, positioning options, rotation
        /// values and their lock states, then the parent frames and the visibility of the frames
        /// and rotation inputs.
        /// </summary>
        public void LoadData(GearPair gearPair, TFlex.Model.Document document)
        {
            Pinion.LoadData(gearPair.PinionObject.Value);
            Gear.LoadData(gearPair.GearObject.Value);
            CenterGearByDepth.LoadData(gearPair);
            CenteringType.SelectedEnum = gearPair.Parameters.CenteringType;
            AddMate.SelectedEnum = gearPair.Parameters.GearJointMode;
            CenteredTeeth.IsChecked = gearPair.Parameters.CenterGearTeethByToothCavity;

            AdditionalRotationPinion.Load(gearPair.Parameters.BindingAdditionalRotationPinion);
            AdditionalRotationGear.Load(gearPair.Parameters.BindingAdditionalRotationGear);

            // Inverts the stored flag: a user-set rotation (true) unlocks the input, otherwise it
            // stays locked on the default.
            AdditionalRotationPinion.LockState = gearPair.Parameters.IsBindingAdditionalRotationPinion ? CheckState.Unchecked : CheckState.Checked;
            AdditionalRotationGear.LockState = gearPair.Parameters.IsBindingAdditionalRotationGear ? CheckState.Unchecked : CheckState.Checked;

            // The last argument is false here and true in UpdataGearPairFromControls, the
            // write-back path.
            PinionParentBindingsFrame.Update(gearPair, document, ToothType.Pinion, false);
            GearParentBindingsFrame.Update(gearPair, document, ToothType.Gear, false);

            bool isPinAndGearJointAllowed = Pinion.IsGearJointAllowed && Gear.IsGearJointAllowed;
            // Shows the pinion rotation input only when the gear allows a joint and the pinion
            // does not. For example, pinion false and gear true makes both-allowed false, so the
            // input shows unless the pair is a mechanism or a rack. The gear input mirrors this
            // rule but is not hidden for racks.
            AdditionalRotationPinion.IsVisible = Gear.IsGearJointAllowed && !isPinAndGearJointAllowed && !gearPair.Parameters.IsMechanism && gearPair.Parameters.Type != GeneralUtils.Type.Rack;
            AdditionalRotationGear.IsVisible = Pinion.IsGearJointAllowed && !isPinAndGearJointAllowed && !gearPair.Parameters.IsMechanism;

            // Computed for each side and passed to VisibleBindigsFrames, which disables that
            // side's parent frame when the result is true.
            bool isInSubCommand = GeneralUtils.Utils.CheckSubCommandOwner(gearPair.Parameters.IsInSubcommandMode, gearPair.Parameters.CurrentOwnerSubCommandNumber, gearPair.Parameters.OnPluginBindingParam.PinionParent);
            bool isInSubCommand2 = GeneralUtils.Utils.CheckSubCommandOwner(gearPair.Parameters.IsInSubcommandMode, gearPair.Parameters.CurrentOwnerSubCommandNumber, gearPair.Parameters.OnPluginBindingParam.GearParent);

            VisibleBindigsFrames(_pinionBindingFrame, PinionParentBindingsFrame, gearPair.Parameters.OnPluginBindingParam.PinionParent, isInSubCommand);
            VisibleBindigsFrames(_gearBindingFrame, GearParentBindingsFrame, gearPair.Parameters.OnPluginBindingParam.GearParent, isInSubCommand2);
        }

        /// <summary>
        /// Проверки актуальности состояний бинд-контролов, валидности введённых данных
        /// </summary>
        public void UpdateAvailability()
        {
            // A null check state counts as unchecked.
            bool needTfpsCad = _mainParametersGroup.LeaningGroupControl.ChevronButton.IsChecked ?? false;

            CenterGearByDepth.IsVisible = !needTfpsCad;  //Скрываем галочку, половина 11 редуктора

            // In chevron mode the checkbox is hidden and forced off. Suppressing events keeps this
            // from raising TriggerInputChanged or setting the user-touched flag.
            if (needTfpsCad)
            {
                if (CenterGearByDepth.IsChecked ?? false)
                {
                    using (CenterGearByDepth.SuppressEvents())
                        CenterGearByDepth.IsChecked = false;
                }
            }

            if (CenterGearByDepth.IsVisible)
            {
                // Checks the box automatically only while the user has not touched it and the
                // depths differ. For example, pinion depth 20 and gear depth 25 check it, while
                // equal depths leave it unchanged. This branch only ever checks it and never
                // clears it.
                if (!(CenterGearByDepth.IsChecked ?? false) && !centerGearUserChecked &&
                    !GeneralUtils.Utils.DoublesAreEqual(_mainParametersGroup.PinionDepthControl.Value, _mainParametersGroup.GearDepthControl.Value))
                {
                    using (CenterGearByDepth.SuppressEvents())
                        CenterGearByDepth.IsChecked = true;
                }
            }

            // Галочка "Add mate" доступна, если оба вала из нативки
            bool bothNotBinded = Pinion.IsGearJointAllowed && Gear.IsGearJointAllowed;

            // Добавлены ограничения по параметрам
            bool anyIsBinded = PinionParentBindingsFrame.Parent.IsVisible || GearParentBindingsFrame.Parent.IsVisible;
            // Enabled only when both selectors allow a joint and neither parent-binding frame is
            // showing. For example, if the pinion parent frame is visible, the control is disabled
            // even when both selectors allow a joint.
            AddMate.IsEnabled = bothNotBinded && !anyIsBinded;

            // A disabled control must not keep a checked state, so it is cleared without raising
            // events.
            if (!AddMate.IsEnabled && (AddMate.IsChecked ?? false))
            {
                using (AddMate.SuppressEvents())
                    AddMate.IsChecked = false;
            }

            // Adjusts the up-down buttons of both angle inputs without firing change events back
            // into the dialog.
            using (AdditionalRotationPinion.SuppressEvents())
            using (AdditionalRotationGear.SuppressEvents())
            {
                AdditionalRotationPinion.CheckUpDownButtons();
                AdditionalRotationGear.CheckUpDownButtons();
            }
        }

        /// <summary>
        /// Refreshes from intermediate calculation results. The center-teeth toggle is enabled only
        /// for a backlash that is strictly positive and not approximately zero.
        /// </summary>
        internal void LoadFromIntermediate(DialogData data, GearData gearData)
        {
            double typeToothBacklash = gearData.IsoSizeDeviationsControl.IsoGeometricalBacklashForAllStandard.BacklashJbn;

            bool prevState = CenteredTeeth.IsEnabled;
            CenteredTeeth.IsEnabled = !GeneralUtils.Utils.DoublesAreEqual(typeToothBacklash, 0) && typeToothBacklash > 0;
            
            // Auto-checks only on a transition from disabled to enabled, and only if the user has
            // not touched the toggle. For example, if it was disabled and the backlash becomes
            // 0.1, it turns checked; a backlash of 0 disables and unchecks it whatever the user
            // chose.
            if (!centerTeethUserChecked && CenteredTeeth.IsEnabled && CenteredTeeth.IsEnabled != prevState)
            {
                using (CenteredTeeth.SuppressEvents())
                    CenteredTeeth.IsChecked = true;
            }
            else if (!CenteredTeeth.IsEnabled)
            {
                using (CenteredTeeth.SuppressEvents())
                    CenteredTeeth.IsChecked = false;
            }

            // Computed defaults overwrite the angle only while it is locked, so a value the user
            // unlocked and typed is kept.
            if (AdditionalRotationPinion.LockState == CheckState.Checked)
            {
                AdditionalRotationPinion.SetDefault(gearData.ProfileRotationAngle.BindingAdditionalRotationPinion, TFlex.Model.Units.StandardUnits.Angle.Degree);
            }

            if (AdditionalRotationGear.LockState == CheckState.Checked)
            {
                AdditionalRotationGear.SetDefault(gearData.ProfileRotationAngle.BindingAdditionalRotationGear, TFlex.Model.Units.StandardUnits.Angle.Degree);
            }
        }

        /// <summary>
        /// Yields four selectors in a fixed order: gear LCS, gear object, pinion LCS, pinion
        /// object.
        /// </summary>
        public IEnumerable<ObjectSelectControl> GetObjectSelectControls()
        {
            yield return Gear.LcsSelectControl;
            yield return Gear.ObjectSelectControl;
            yield return Pinion.LcsSelectControl;
            yield return Pinion.ObjectSelectControl;
        }


        /// <summary>
        /// Writes control state into the pair inside a BeginChanges/ApplyChanges bracket on the
        /// pair's change handler, if it has one. Both parent-binding records are read before the
        /// frames' Update calls, and the later steps use these captured references.
        /// </summary>
        public void UpdataGearPairFromControls(GearPair gearPair, TFlex.Model.Document document)
        {
            var openedProcess = gearPair.DocumentChangeHandler;

            openedProcess?.BeginChanges();
            var gearParentInformation = gearPair.Parameters.OnPluginBindingParam.GearParent;
            var pinParentInformation = gearPair.Parameters.OnPluginBindingParam.PinionParent;

            // Stores the selected objects first; the first-binding tests below read these values.
            gearPair.PinionObject.SetValue(Pinion.SelectedObject);
            gearPair.GearObject.SetValue(Gear.SelectedObject);

            CenterGearByDepth.UpdataGearPairFromControls(gearPair);

            gearPair.Parameters.CenteringType = CenteringType.SelectedEnum;
            gearPair.Parameters.GearJointMode = AddMate.SelectedEnum;
            gearPair.Parameters.CenterGearTeethByToothCavity = CenteredTeeth.IsChecked ?? false;

            gearPair.Parameters.BindingAdditionalRotationPinion.SetValue(AdditionalRotationPinion);
            gearPair.Parameters.BindingAdditionalRotationGear.SetValue(AdditionalRotationGear);
            gearPair.Parameters.IsBindingAdditionalRotationPinion = AdditionalRotationPinion.LockState == CheckState.Unchecked;
            gearPair.Parameters.IsBindingAdditionalRotationGear = AdditionalRotationGear.LockState == CheckState.Unchecked;

            PinionParentBindingsFrame.Update(gearPair, document, ToothType.Pinion, true);
            GearParentBindingsFrame.Update(gearPair, document, ToothType.Gear, true);
            
            // Shaft and wheel binding setup runs only when a handler exists and reports
            // IsChanging; with no handler the whole block is skipped.
            if (openedProcess?.IsChanging == true)
            {
                // A pinion with a parent proxy is bound through its shaft or wheel and uses
                // tooth-cavity prototype mode. Otherwise the mode is Full, which is replaced by
                // Body when body prototype mode is on.
                if (pinParentInformation.ParentProxyId != 0)
                {
                    bool first = gearParentInformation.ParentProxyId == 0 && gearPair?.GearObject.Value == null; //Привязался сам Gear к плагину?

                    // PinionObject and PinionLCS are passed by ref, so the method sets the
                    // references held by the pair itself.
                    SetBindingsByShaftOrWheel(gearPair, pinParentInformation, ref gearPair.PinionObject, ref gearPair.PinionLCS, document, first);
                    gearPair.Parameters.PrototypeMode.SetFirstObjectMode(GearPrototypeMode.ToothCavities);
                }
                else
                {
                    gearPair.Parameters.PrototypeMode.SetFirstObjectMode(GearPrototypeMode.Full);
                    if (gearPair.Parameters.IsBodyPrototypeMode)
                        gearPair.Parameters.PrototypeMode.SetFirstObjectMode(GearPrototypeMode.Body);
                }

                // Same rules for the gear, applied to the second object's prototype mode.
                if (gearParentInformation.ParentProxyId != 0)
                {
                    bool first = pinParentInformation.ParentProxyId == 0 && gearPair?.PinionObject.Value == null; //Привязался сам Pinion к плагину?

                    SetBindingsByShaftOrWheel(gearPair, gearParentInformation, ref gearPair.GearObject, ref gearPair.GearLCS, document, first);
                    gearPair.Parameters.PrototypeMode.SetSecondObjectMode(GearPrototypeMode.ToothCavities);
                }
                else
                {
                    gearPair.Parameters.PrototypeMode.SetSecondObjectMode(GearPrototypeMode.Full);
                    if (gearPair.Parameters.IsBodyPrototypeMode)
                        gearPair.Parameters.PrototypeMode.SetSecondObjectMode(GearPrototypeMode.Body);
                }
            }

            bool isInSubCommand = GeneralUtils.Utils.CheckSubCommandOwner(gearPair.Parameters.IsInSubcommandMode, gearPair.Parameters.CurrentOwnerSubCommandNumber, gearPair.Parameters.OnPluginBindingParam.PinionParent);
            bool isInSubCommand2 = GeneralUtils.Utils.CheckSubCommandOwner(gearPair.Parameters.IsInSubcommandMode, gearPair.Parameters.CurrentOwnerSubCommandNumber, gearPair.Parameters.OnPluginBindingParam.GearParent);
            
            // Frame visibility is recomputed from the parent records captured before the
            // write-back.
            VisibleBindigsFrames(_pinionBindingFrame, PinionParentBindingsFrame, pinParentInformation, isInSubCommand);
            VisibleBindigsFrames(_gearBindingFrame, GearParentBindingsFrame, gearParentInformation, isInSubCommand2);

            bool needTfpsCad = _mainParametersGroup.LeaningGroupControl.ChevronButton.IsChecked ?? false;

            bool hasShaftJoin = false;
            // A side counts as joined when it has a nonzero, dependent parent proxy or a selected
            // object, and hasShaftJoin requires both sides to be joined. For example, a dependent
            // pinion parent with no gear object and no gear parent leaves it false.
            if ((pinParentInformation.ParentProxyId != 0 && pinParentInformation.IsDependent) || gearPair.PinionObject.Value != null)
            {
                if((gearParentInformation.ParentProxyId != 0 && gearParentInformation.IsDependent) || gearPair.GearObject.Value != null)
                {
                    hasShaftJoin = true;
                }
            }
            if ((gearParentInformation.ParentProxyId != 0 && gearParentInformation.IsDependent) || gearPair.GearObject.Value != null)
            {
                if ((pinParentInformation.ParentProxyId != 0 && pinParentInformation.IsDependent) || gearPair.PinionObject.Value != null)
                {
                    hasShaftJoin = true;
                }
            }

            // The centering type is shown only when both sides are joined and either centering by
            // depth is set or chevron mode is on.
            if ((hasShaftJoin && gearPair.Parameters.СenterGearDepth) || (needTfpsCad && hasShaftJoin)) // Dependent плагинов есть && !=0 || gearPair.Pinion... != Null 
            {
                CenteringType.IsVisible = true;
            }
            else
            {
                CenteringType.IsVisible = false;
            }

            // For a rack pair the gear frame takes the rack caption, and any other type restores
            // the gear caption.
            if (gearPair.Parameters.Type == GeneralUtils.Type.Rack)
            {
                _gearBindingFrame.HeaderText = IDS_Binding_Selectors_Rack;
            }
            else
            {
                _gearBindingFrame.HeaderText = IDS_Binding_Selectors_Gear;
            }

            // Closes the bracket opened above; with no handler nothing is applied.
            openedProcess?.ApplyChanges();
        }

        /// <summary>
        /// Set only by user-driven checkbox events and by LockControlsForEditMode; nothing in this
        /// class clears them again.
        /// </summary>
        private bool centerGearUserChecked;
        private bool centerTeethUserChecked;

        public bool HasSingleOrNoBinding()
        {
            // True when at most one of the four selectors holds objects. For example, a selection
            // only in the pinion LCS selector gives a count of 1, so the method returns true.
            return GetObjectSelectControls().Where(control => control.Objects.Any()).Count() < 2;
        }

        public bool IsPinionShaftBound()
        {
            return Pinion.IsShaftBound;
        }

        public bool IsGearShaftBound()
        {
            return Gear.IsShaftBound;
        }

        /// <summary>
        /// Необходим для корректной логики получения привязанных валов после пересчёта в подкоманде
        /// </summary>
        internal void LockControlsForEditMode()
        {
            // Marking the depth checkbox as user-touched stops UpdateAvailability from checking it
            // automatically in edit mode.
            centerGearUserChecked = true;
        }

        /// <summary>
        /// Переключает режим
        /// </summary>
        /// <param name="original">Уже решённые плагином привязанные объекты</param>
        /// <param name="byPlugin">Привязаны плагином прямо сейчас</param>
        /// <param name="information">парамерты из предыдущих вычислений</param>
        public static void VisibleBindigsFrames(FrameControl original, GearingParentFrame byPlugin, ParentInformation information, bool isSubCommund = false)
        {
            // The plain selector frame is hidden only for a nonzero, dependent parent. The plugin
            // frame shows for any nonzero parent and is disabled in a subcommand. For example,
            // proxy 5 that is not dependent shows both frames, and proxy 0 shows only the plain
            // one.
            if (information.ParentProxyId != 0 && information.IsDependent) // is plugin binding
            {
                original.IsVisible = false;
            }
            else
            {
                original.IsVisible = true; //Пересматриваем этот режим
            }

            if (information.ParentProxyId != 0)
            {
                byPlugin.Parent.IsVisible = true;
            }
            else
            {
                byPlugin.Parent.IsVisible = false;
            }
            byPlugin.Parent.IsEnabled = !isSubCommund;
        }

        /// <summary>
        /// Задание привязки к валам или колесам
        /// </summary>
        internal void SetBindingsByShaftOrWheel(GearPair gearPair, ParentInformation information, ref ReferenceHolder<Object3D> bindingObject, ref ReferenceHolder<LCS> bindingLCS, TFlex.Model.Document document, bool isFirstBinding)
        {
            // A selected id of -1 means there is nothing to bind, so the method returns before any
            // document lookup.
            if (information.SelectedId == -1)
            {
                return;
            }

            ExternalOperation proxyOperation = document.GetObjectById((ObjectId)information.ParentProxyId) as ExternalOperation;

            // Потеря родителя
            if (proxyOperation == null)
            {
                // After the reset, both type checks below fail on a null operation, so the method
                // does nothing further.
                information.Reset();
            }

            // For a shaft, references are refreshed and the step list is chosen by location tag,
            // where a null tag reads as the default value. Any other tag returns without binding.
            if ((proxyOperation?.ConstObject as ShaftOperation) is ShaftOperation shaftOperation)
            {
                shaftOperation.UpdateReferences(document);
                StepList steps = null;

                if (information.LocationTag.GetValueOrDefault() == Machinery.MachineryLocationTagValues.OuterShaftStep)
                {
                    steps = shaftOperation.Input.Geometry.OuterShaftSteps;
                }
                else if (information.LocationTag.GetValueOrDefault() == Machinery.MachineryLocationTagValues.InternalShaftStep)
                {
                    steps = shaftOperation.Input.Geometry.InternalShaftSteps;
                }
                if (steps == null)
                    return;
                var step = steps.GetById(information.SelectedId);

                // The step's proxy type is switched to CylinderGear, with the entity number, while
                // the transform input is built, and the saved type is restored afterwards, so the
                // step keeps its own type.
                var m = step.Modification.SelectedProxyType;
                step.Modification.SelectedProxyType = ShaftStepModification.CylinderGear;
                step.Modification.EntityNumber = information.EntityNumber;

                if (information.IsDependent)
                {
                    GearingAndJointHelper.TransformInput transformInput = step.Modification.TransformInput();
                    transformInput.Entity = information.EntityNumber;
                    // An existing gearing LCS for this entity is reused; otherwise BindLCSToShaft
                    // creates one from the transform input. Both holders then point to that LCS.
                    var lcs = GearingAndJointHelper.GetGearingBindLCS(information.EntityNumber, gearPair);
                    if (lcs != null)
                        transformInput.LCSObjectId = lcs.GetObjectId();

                    LCS bindLCS = lcs ?? GearingAndJointHelper.BindLCSToShaft(transformInput, shaftOperation, document);
                    bindingObject.SetReference(bindLCS);
                    bindingLCS.SetReference(bindLCS);
                }

                step.Modification.SelectedProxyType = m;
            }

            if ((proxyOperation?.ConstObject as WheelOperation) is WheelOperation wheelOperation)
            {
                // The rim's binding LCS is always looked up at index 0 for the selected id.
                int index = 0;
                if (information.IsDependent)
                {
                    // For a dependent binding the rim LCS is prepared, stale file links are
                    // refreshed, and the dependence flag is set, in that order. Only the object
                    // holder gets the LCS; the LCS holder is left as it was.
                    PointsLCS gearingLCS = document.GetObjectById((ObjectId)wheelOperation.Input.Rim.GearOnRimBindingLCSIds.Get(information.SelectedId, index)) as PointsLCS;

                    WheelGenerator.PrepareGearBindingLCS(gearingLCS, wheelOperation, information, document, isFirstBinding);
                    document.FileLinks.RefreshNonActual();

                    WheelGenerator.SetDependence(true, wheelOperation, information);

                    bindingObject.SetReference(gearingLCS);
                }
                else
                {
                    // For a non-dependent binding only the dependence flag is cleared, and neither
                    // holder is changed.
                    WheelGenerator.SetDependence(false, wheelOperation, information);
                }
            }
        }

    }
}
