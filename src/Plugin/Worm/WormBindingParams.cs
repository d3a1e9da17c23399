/*
 * Builds the binding part of the worm gearing dialog. It holds a tooth-centering toggle, then a
 * worm frame and a wheel frame, each with an object selector, an additional-rotation input with a
 * lock and a following parent-bindings frame. UpdateData either writes the controls into the
 * positioning input (handler saved) or loads them from it. While the document is changing, it ties
 * each side to its parent shaft step or wheel through SetBindingsByShaftOrWheel and picks
 * prototype modes. Visibility of the rotation inputs and of the frames is decided last, from the
 * current binding references and subcommand ownership.
 */
using System.Security.Cryptography.X509Certificates;
using TFlex.Dialogs;
using TFlex.Gears.Bevel;
using TFlex.Gears.GeneralUtils;
using TFlex.Gears.Plugin.Machinery;
using TFlex.Gears.Plugin.ProxyObjects;
using TFlex.Gears.Plugin.Shaft;
using TFlex.Gears.Plugin.SplineJoints;
using TFlex.Gears.Plugin.Wheel;
using TFlex.Gears.Worm;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Units;
using static TFlex.Gears.Plugin.Properties.Resources;

namespace TFlex.Gears.Plugin.Worm
{
    internal class WormBindingParams
    {
        #region Private Fields

        /// <summary>
        /// Kept as fields because UpdateData hands them to GearingBindingGroup.VisibleBindigsFrames
        /// to be shown or hidden together with the parent frames.
        /// </summary>
        private readonly FrameControl _wormBindingFrame;
        private readonly FrameControl _wheelBindingFrame;

        #endregion

        #region Properties

        public GroupControl Parent { get; } = new GroupControl();

        public ToggleControl CenteredTeeth { get; }

        public ObjectSelectControl WormBindingSelect { get; }
        public ObjectSelectControl WheelBindingSelect { get; }

        /// <summary>
        /// The lock state of these inputs encodes whether the extra rotation is applied: Hidden
        /// means applied, Visible means not applied. UpdateData maps it to and from the
        /// IsBindingAdditionalRotation flags.
        /// </summary>
        public NumericInputControl AdditionalRotationWorm { get; private set; }
        public NumericInputControl AdditionalRotationWheel { get; private set; }

        public GearingParentFrame WormParentBindingsFrame { get; }

        public GearingParentFrame WheelParentBindingsFrame { get; }

        #endregion

        /// <snippet_include file="Dialog/WormBindingParams.cs" text=" WormBindingParams "/>
        /// <snippet_include file="Dialog/WormBindingParams.cs" text=" UpdateData "/>
        #region Add And Update Data

        /// <snippet_code id="01" file="Dialog/WormBindingParams.cs" title=" WormBindingParams ">
        public WormBindingParams(DialogEvents dialogEvents)
        {
            // Resulting layout order in Parent is: toggle, worm frame, worm parent frame, wheel
            // frame, wheel parent frame.
            CenteredTeeth = Parent.Add(new ToggleControl() { Text = IDS_WormGearing_Binding_Binding_CenterTeeth });
            dialogEvents.SubscribeToChanges(CenteredTeeth);

            _wormBindingFrame = Parent.Add(new FrameControl() { HeaderText = IDS_Binding_Selectors_Worm });

            WormBindingSelect = _wormBindingFrame.Add(new ObjectSelectControl
            {
                Label = IDS_WormGearing_Binding_Binding_Worm,
                HintText = IDS_WormGearing_Binding_Binding_Hint
            });
            dialogEvents.SubscribeToChanges(WormBindingSelect);

            // Starts with LockState Visible, which UpdateData reads as "additional rotation off"
            // until loaded data says otherwise.
            AdditionalRotationWorm = new NumericInputControl
            {
                Label = IDS_Binding_AdditionalRotation,
                HintText = IDS_Binding_AdditionalRotation_Hint,
                LockBehavior = ControlLockBehavior.Extended,
                LockMode = ToolVisibility.Expanded,
                LockState = CheckState.Visible,
                Unit = StandardUnits.Angle.Degree,
                AllowVariable = true
            };
            _wormBindingFrame.Add(AdditionalRotationWorm);
            dialogEvents.SubscribeToChanges(AdditionalRotationWorm, false);

            WormParentBindingsFrame = new GearingParentFrame(IDS_Binding_Selectors_Worm);
            Parent.Add(WormParentBindingsFrame.Parent);

            _wheelBindingFrame = Parent.Add(new FrameControl() { HeaderText = IDS_Binding_Selectors_Gear });
            
            WheelBindingSelect = _wheelBindingFrame.Add(new ObjectSelectControl
            {
                Label = IDS_WormGearing_Binding_Binding_Wheel,
                HintText = IDS_WormGearing_Binding_Binding_Hint
            });
            dialogEvents.SubscribeToChanges(WheelBindingSelect);

            AdditionalRotationWheel = new NumericInputControl
            {
                Label = IDS_Binding_AdditionalRotation,
                HintText = IDS_Binding_AdditionalRotation_Hint,
                LockBehavior = ControlLockBehavior.Extended,
                LockMode = ToolVisibility.Expanded,
                LockState = CheckState.Visible,
                Unit = StandardUnits.Angle.Degree,
                AllowVariable = true
            };
            _wheelBindingFrame.Add(AdditionalRotationWheel);
            dialogEvents.SubscribeToChanges(AdditionalRotationWheel, false);

            WheelParentBindingsFrame = new GearingParentFrame(IDS_Binding_Selectors_Gear);
            Parent.Add(WheelParentBindingsFrame.Parent);
        }
        /// </snippet_code>

        /// <snippet_code id="02" file="Dialog/WormBindingParams.cs" title=" UpdateData ">
        public void UpdateData(WormDialogHandler dialogHandler, Document document)
        {
            var input = dialogHandler.Input.PositioningInput;
            var documentChangesHandler = dialogHandler.Gear.DocumentChangeHandler;
            // GearParent drives the wheel side and PinionParent drives the worm side throughout
            // this method. A ParentProxyId of 0 means that side has no parent.
            var gearParent = dialogHandler.Input.OnPluginBindingParam.GearParent;
            var pinionParent = dialogHandler.Input.OnPluginBindingParam.PinionParent;
            var worm = dialogHandler.Input.PositioningInput;
            var wormBindingValue = dialogHandler.Gear.WormBinding;
            var wheelBindingValue = dialogHandler.Gear.WheelBinding;
            bool isSaved = dialogHandler.IsSaved;

            if (isSaved)
            {
                input.CenterGearTeethByToothCavity = CenteredTeeth.IsChecked == true;
            }
            else
            {
                // Events are suppressed so that loading a value does not report a change back as
                // user input.
                using (CenteredTeeth.SuppressEvents())
                    CenteredTeeth.IsChecked = input.CenterGearTeethByToothCavity;
            }

            WormBindingSelect.UpdateData(wormBindingValue, isSaved);
            WheelBindingSelect.UpdateData(wheelBindingValue, isSaved);

            // In the two "reference value and shift" input types, a member can only be bound while
            // the other is unbound. Example: the wheel binding has a value, so the worm selector
            // is disabled and the wheel selector stays enabled. With neither bound, both stay
            // enabled.
            if (!isSaved)
            {
                var inputType = dialogHandler.Input.MainParamsInput.InputType;
                var isLocked = inputType == BasicRelativeParametersInputType.ByReferenceLeadAngleAndShift || 
                              inputType == BasicRelativeParametersInputType.ByReferenceDiameterAndShift;
                WormBindingSelect.IsEnabled = !isLocked || !wheelBindingValue.HasValue();
                WheelBindingSelect.IsEnabled = !isLocked || !wormBindingValue.HasValue();
            }

            AdditionalRotationWorm.UpdateData(worm.BindingAdditionalRotationWorm, isSaved);
            AdditionalRotationWheel.UpdateData(worm.BindingAdditionalRotationWheel, isSaved);

            // On save, an unlocked (Visible) rotation input means the rotation is off, and its
            // stored angle is reset to 0 so no leftover angle stays in the input.
            if (isSaved)
            {
                worm.IsBindingAdditionalRotationWorm = AdditionalRotationWorm.LockState == CheckState.Hidden;
                worm.IsBindingAdditionalRotationWheel = AdditionalRotationWheel.LockState == CheckState.Hidden;
                if (!worm.IsBindingAdditionalRotationWorm)
                {
                    worm.BindingAdditionalRotationWorm.SetDouble(0);
                }

                if (!worm.IsBindingAdditionalRotationWheel)
                {
                    worm.BindingAdditionalRotationWheel.SetDouble(0);
                }
            }
            else
            {
                // Reverse mapping on load: an active rotation shows the lock as Hidden.
                using (AdditionalRotationWorm.SuppressEvents())
                    AdditionalRotationWorm.LockState = worm.IsBindingAdditionalRotationWorm ? CheckState.Hidden : CheckState.Visible;
                using (AdditionalRotationWheel.SuppressEvents())
                    AdditionalRotationWheel.LockState = worm.IsBindingAdditionalRotationWheel ? CheckState.Hidden : CheckState.Visible;
            }

            // The parent frames get the same save or load direction as the rest of the method, one
            // for each tooth type.
            if (isSaved)
            {
                WormParentBindingsFrame.Update(dialogHandler.Gear, document, WormToothType.Worm, true);
                WheelParentBindingsFrame.Update(dialogHandler.Gear, document, WormToothType.Wheel, true);
            }
            else
            {
                WormParentBindingsFrame.Update(dialogHandler.Gear, document, WormToothType.Worm, false);
                WheelParentBindingsFrame.Update(dialogHandler.Gear, document, WormToothType.Wheel, false);
            }

            // The pattern match is false both when no change handler exists and when it is not
            // mid-change. In either case bindings and prototype modes are left untouched.
            if (documentChangesHandler is { IsChanging: true })
            {
                if (pinionParent.ParentProxyId != 0)
                {
                    // The binding counts as first only when the wheel side has neither a parent
                    // nor a binding reference. The same check, mirrored, is used for the wheel
                    // side below.
                    var isFirstBinding = gearParent.ParentProxyId == 0 && wheelBindingValue.Value == null;
                    SetBindingsByShaftOrWheel(dialogHandler.Gear, pinionParent, wormBindingValue, document, isFirstBinding);
                    // A member with a parent is built as tooth cavities. Without a parent it is
                    // set to Full, which is overridden with Body when the input asks for body
                    // prototype mode.
                    dialogHandler.Input.PrototypeMode.SetFirstObjectMode(GearPrototypeMode.ToothCavities);
                }
                else
                {
                    dialogHandler.Input.PrototypeMode.SetFirstObjectMode(GearPrototypeMode.Full);
                    if (dialogHandler.Input.IsBodyPrototypeMode)
                        dialogHandler.Input.PrototypeMode.SetFirstObjectMode(GearPrototypeMode.Body);
                }

                if (gearParent.ParentProxyId != 0)
                {
                    var isFirstBinding = pinionParent.ParentProxyId == 0 && wormBindingValue.Value == null;
                    SetBindingsByShaftOrWheel(dialogHandler.Gear, gearParent, wheelBindingValue, document, isFirstBinding);
                    dialogHandler.Input.PrototypeMode.SetSecondObjectMode(GearPrototypeMode.ToothCavities);
                }
                else
                {
                    dialogHandler.Input.PrototypeMode.SetSecondObjectMode(GearPrototypeMode.Full);
                    if (dialogHandler.Input.IsBodyPrototypeMode)
                        dialogHandler.Input.PrototypeMode.SetSecondObjectMode(GearPrototypeMode.Body);
                }
            }

            // Each rotation input shows only when the opposite member is bound and this one is
            // not. Example: wheel bound and worm unbound leaves the worm rotation visible and the
            // wheel rotation hidden. When both are bound, or neither, both inputs are hidden.
            var isBindHasValue = wormBindingValue.Value != null && wheelBindingValue.Value != null;
            AdditionalRotationWorm.IsVisible = wheelBindingValue.Value != null && !isBindHasValue;
            AdditionalRotationWheel.IsVisible = wormBindingValue.Value != null && !isBindHasValue;

            // The worm side is checked against the pinion parent and the wheel side against the
            // gear parent. The results decide whether the binding frame or the parent frame of
            // each side is shown.
            var isSubParentBindingDialog = Utils.CheckSubCommandOwner(dialogHandler.Input.IsInSubcommandMode, dialogHandler.Input.CurrentOwnerSubCommandNumber, dialogHandler.Input.OnPluginBindingParam.PinionParent);
            var isSubChildBindingDialog = Utils.CheckSubCommandOwner(dialogHandler.Input.IsInSubcommandMode, dialogHandler.Input.CurrentOwnerSubCommandNumber , dialogHandler.Input.OnPluginBindingParam.GearParent);

            GearingBindingGroup.VisibleBindigsFrames(
                _wormBindingFrame, 
                WormParentBindingsFrame, 
                pinionParent,
                isSubParentBindingDialog
            );

            GearingBindingGroup.VisibleBindigsFrames(
                _wheelBindingFrame,
                WheelParentBindingsFrame,
                gearParent,
                isSubChildBindingDialog
            );
        }
        #endregion

        #region Binding Methods

        /// <exclude/>
        internal void SetBindingsByShaftOrWheel(WormGearPair worm, ParentInformation information, ReferenceHolder<Object3D> binding, Document document, bool isFirstBinding)
        {
            // A SelectedId of -1 means no step or gear was chosen, so there is nothing to bind.
            if (information.SelectedId == -1)
                return;
            var parent = document.GetObjectById((ObjectId)information.ParentProxyId) as ExternalOperation;

            // A parent that no longer resolves to an external operation has its information reset.
            // Because parent is null, both type checks below then fail and the method ends.
            if(parent is null)
                information.Reset();

            if (parent?.ConstObject is ShaftOperation shaft)
            {             
                // References are refreshed before the step lists are read, so the lookups below
                // work on the shaft's current state.
                shaft.UpdateReferences(document);
                StepList outerOrInternal = null;
                if (information.LocationTag == MachineryLocationTagValues.OuterShaftStep)
                {
                    outerOrInternal = shaft.Input.Geometry.OuterShaftSteps;
                }
                else if (information.LocationTag == MachineryLocationTagValues.InternalShaftStep)
                {
                    outerOrInternal = shaft.Input.Geometry.InternalShaftSteps;
                }
                // A location tag that is neither outer nor internal shaft step leaves the list
                // null and ends the method without binding.
                if (outerOrInternal == null)
                    return;

                var stepInput = outerOrInternal.GetById(information.SelectedId);
                
                if (stepInput == null)
                    return;

                // The step's modification type is switched to WormGear only while the transform
                // input is read and filled. It is restored afterwards, so the step keeps the
                // modification it had.
                var oldModification = stepInput.Modification.SelectedProxyType;
                stepInput.Modification.SelectedProxyType = ShaftStepModification.WormGear;
                if (information.IsDependent)
                {
                    var input = stepInput.Modification.TransformInput();
                    input.Entity = information.EntityNumber;
                    // An LCS already bound for this entity is reused and its id written into the
                    // transform input. Only when none exists is a new one bound to the shaft. In
                    // both cases the result becomes the binding reference.
                    var lcs = GearingAndJointHelper.GetGearingBindLCS(information.EntityNumber, worm);
                    if (lcs != null)
                        input.LCSObjectId = lcs.GetObjectId();

                    var retLcss = lcs ?? GearingAndJointHelper.BindLCSToShaft(input, shaft, document);
                    binding.SetReference(retLcss);

                }

                stepInput.Modification.SelectedProxyType = oldModification;
            }

            if (parent?.ConstObject is WheelOperation gear)
            {
                // Only the first tool entry (index 0) of the rim's binding LCS ids is used for the
                // selected gear.
                var toolIndex = 0;
                if (information.IsDependent)
                {
                    var gearBindingLcs = document.GetObjectById((ObjectId)gear.Input.Rim.GearOnRimBindingLCSIds.Get(information.SelectedId, toolIndex)) as PointsLCS;

                    // The LCS is prepared and the gear marked dependent before it is stored as the
                    // binding. The early return skips the reset of the dependence below.
                    WheelGenerator.PrepareGearBindingLCS(gearBindingLcs, gear, information, document, isFirstBinding);
                    WheelGenerator.SetDependence(true, gear, information);
                    binding.SetReference(gearBindingLcs);
                    return;
                }

                // A non-dependent wheel parent has its dependence cleared and the binding
                // reference is left unchanged.
                WheelGenerator.SetDependence(false, gear, information);
            }
        }

        #endregion
    }
}
