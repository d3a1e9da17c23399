/*
 * Binds a gear to the selected rim of a wheel through a set of controls: the gear type, the gear
 * fragment picked in the model, a per-type gear entity, the binding and positioning types, start
 * and end X offsets, and a crown-reversal toggle. The constructor adds the controls to Parent and
 * subscribes them to change events. UpdateData validates the selected rim index and records that
 * rim's ID on the wheel. It then copies values between the controls and the rim input in the
 * direction given by handler.IsSaved, and finally works out which controls are visible or enabled.
 * Most of those rules depend on whether a gear fragment is picked, which HasGear and
 * GetGearOperation also read.
 */
namespace TFlex.Gears.Plugin.Wheel;

using System;
using System.Collections.Generic;
#pragma warning disable IDE1006 // Naming Styles
#pragma warning disable IDE0011 // Add braces
using System.Linq;
using Connector.Wheel;
using TFlex.Dialogs;
using GeneralUtils;
using Properties;
using TFlex.Model.Model3D;
using SplineJoints;

#pragma warning disable SA1313

internal class RimConnectionsDialog : WheelEntityAbstractDialog
{
    internal TypeOfGearOnRimSelect     TypeOfGearOnRimSelect { get; }
    internal ConnectedGearMasterFrame       ConnectedGearMasterGroup { get; }
    internal TypeOfBindingWithGearSelect   TypeOfBindingWithGearSelect { get; }
    internal GearPositioningTypeSelect     GearPositioningTypeSelect { get; }
    internal ToggleControl                       IsGearCrownReversed { get; }
    internal CylindricalGearEntitySelect   CylindricalGearEntitySelect { get; }
    internal BevelGearEntitySelect         BevelGearEntitySelect { get; }
    internal WormGearEntitySelect          WormGearEntitySelect { get; }
    internal BeltGearEntitySelect          BeltGearEntitySelect { get; }
    internal ChainGearEntitySelect         ChainGearEntitySelect { get; }
    internal BevelGearBindingLCSSelect     BevelGearBindingLCSSelect { get; }
    internal int                           GearProxyId { get; set; }
    /// <summary>
    /// Starts at -1 and keeps that value until a caller assigns it.
    /// </summary>
    internal int                           ConnectedGearEntityIndex { get; set; } = -1;

    internal NumericInputControl StartOffsetXNumeric { get; }

    internal NumericInputControl EndOffsetXNumeric { get; }

    /// <summary>
    /// Each control is added to Parent and subscribed to dialogEvents, so user edits raise change
    /// events. The master frame instead receives Parent and dialogEvents in its constructor. The
    /// order of the calls sets the order of the controls in the group.
    /// </summary>
    public RimConnectionsDialog(DialogEvents dialogEvents)
    {
        this.TypeOfGearOnRimSelect = GroupControlExtentions.Add(Parent, new TypeOfGearOnRimSelect());
        dialogEvents.SubscribeToChanges(TypeOfGearOnRimSelect);

        ConnectedGearMasterGroup = new ConnectedGearMasterFrame(Parent, dialogEvents)
        {
            Parent = { HeaderText = Resources.IDS_Wheel_Connected_Gear_Block },
        };

        this.CylindricalGearEntitySelect = GroupControlExtentions.Add(Parent, new CylindricalGearEntitySelect());
        dialogEvents.SubscribeToChanges(CylindricalGearEntitySelect);

        this.BevelGearEntitySelect = GroupControlExtentions.Add(Parent, new BevelGearEntitySelect());
        dialogEvents.SubscribeToChanges(BevelGearEntitySelect);

        this.WormGearEntitySelect = GroupControlExtentions.Add(Parent, new WormGearEntitySelect());
        dialogEvents.SubscribeToChanges(WormGearEntitySelect);

        this.BeltGearEntitySelect = GroupControlExtentions.Add(Parent, new BeltGearEntitySelect());
        dialogEvents.SubscribeToChanges(BeltGearEntitySelect);

        this.ChainGearEntitySelect = GroupControlExtentions.Add(Parent, new ChainGearEntitySelect());
        dialogEvents.SubscribeToChanges(ChainGearEntitySelect);

        this.BevelGearBindingLCSSelect = GroupControlExtentions.Add(Parent, new BevelGearBindingLCSSelect());
        dialogEvents.SubscribeToChanges(BevelGearBindingLCSSelect);

        this.TypeOfBindingWithGearSelect = GroupControlExtentions.Add(Parent, new TypeOfBindingWithGearSelect());
        dialogEvents.SubscribeToChanges(TypeOfBindingWithGearSelect);

        this.GearPositioningTypeSelect = GroupControlExtentions.Add(Parent, new GearPositioningTypeSelect());
        dialogEvents.SubscribeToChanges(GearPositioningTypeSelect);

        this.StartOffsetXNumeric = AddNumeric(dialogEvents, Resources.IDS_Wheel_Rim_StartOffsetX);
        this.EndOffsetXNumeric = AddNumeric(dialogEvents, Resources.IDS_Wheel_Rim_EndOffsetX);

        this.IsGearCrownReversed = GroupControlExtentions.Add(Parent, new ToggleControl
        {
            Text = Resources.IDS_Wheel_Rim_IsGearCrownReversed,
        });
        dialogEvents.SubscribeToChanges(IsGearCrownReversed);
    }

    /// <summary>
    /// A single call either saves or loads, depending on handler.IsSaved, and then recomputes the
    /// control states. Everything reads or writes the selected rim at step 0, except the offsets,
    /// which are addressed by rim index alone.
    /// </summary>
    public void UpdateData(WheelDialogHandler handler)
    {
        var isSaved                      = handler.IsSaved;
        var index                        = handler.SelectionData.Rim.SelectedElementIndex;
        var input                        = handler.Input.Rim;
        var stepIndex                    = 0;

        // If the selected index is outside the rim range (for example, with no rims at all), the
        // method returns without touching any control.
        var isValidIndex = index.InRange(0, input.Count);

        if (!isValidIndex)
            return;

        _                                = handler.Input.Rim.IDs[index];

        // The selected rim's ID is cast to ulong and stored on the wheel before the master frame
        // is updated.
        handler.Wheel.Input.Rim.SelectedRimId = (ulong)(
            handler.Wheel.Input.Rim.IDs[index]);

        ConnectedGearMasterGroup.UpdateData(handler);

        // The master frame can be edited only while the wheel command has an external operation.
        ConnectedGearMasterGroup.Parent.IsEnabled =
            handler.WheelCommand.ExternalOperation != null;

        // These visibility checks use the gear type currently in the control. In the load branch
        // that is still the value from before Load runs, so a rim switch shows the previous
        // selection's layout until the next update. The frame and the binding type are shown for
        // every gear type except None and Handwheel.
        ConnectedGearMasterGroup.Parent.IsVisible =
            isValidIndex &&
            this.TypeOfGearOnRimSelect.SelectedEnum != TypeOfGearOnRim.None &&
            this.TypeOfGearOnRimSelect.SelectedEnum != TypeOfGearOnRim.Handwheel;

        this.TypeOfBindingWithGearSelect.IsVisible =
            isValidIndex &&
            this.TypeOfGearOnRimSelect.SelectedEnum != TypeOfGearOnRim.None &&
            this.TypeOfGearOnRimSelect.SelectedEnum != TypeOfGearOnRim.Handwheel;

        // IsBindingWithGearEnabled is called with its default argument, so the binding type can be
        // changed only while no gear fragment is picked.
        this.TypeOfBindingWithGearSelect.IsEnabled =
            isValidIndex && IsBindingWithGearEnabled();

        this.CylindricalGearEntitySelect.IsVisible =
            isValidIndex && 
            this.TypeOfGearOnRimSelect.SelectedEnum == TypeOfGearOnRim.Cylindrical;

        this.BevelGearEntitySelect.IsVisible =
            isValidIndex && 
            this.TypeOfGearOnRimSelect.SelectedEnum == TypeOfGearOnRim.Bevel;

        this.WormGearEntitySelect.IsVisible =
            isValidIndex && 
            this.TypeOfGearOnRimSelect.SelectedEnum == TypeOfGearOnRim.Worm;

        // The belt, chain and LCS selects are always hidden, whatever gear type is chosen.
        this.BeltGearEntitySelect.IsVisible = false;

        this.ChainGearEntitySelect.IsVisible = false;

        this.BevelGearBindingLCSSelect.IsVisible = false;

        // New connected entities can be created only with the MoveGearToWheel binding.
        ConnectedGearMasterGroup.CreateConnectedEntityButton.IsEnabled =
            this.TypeOfBindingWithGearSelect.SelectedEnum == TypeOfBindingWithGear.MoveGearToWheel;

        // Only Cylindrical, Bevel, Worm and Handwheel are enabled. Handwheel is then hidden from
        // the list, along with Chain, Belt, Reel and Pulley, so only three types are offered.
        this.TypeOfGearOnRimSelect.SetEnumItemEnabled(TypeOfGearOnRim.Cylindrical, true);
        this.TypeOfGearOnRimSelect.SetEnumItemEnabled(TypeOfGearOnRim.Bevel,       true);
        this.TypeOfGearOnRimSelect.SetEnumItemEnabled(TypeOfGearOnRim.Worm,        true);
        this.TypeOfGearOnRimSelect.SetEnumItemEnabled(TypeOfGearOnRim.Chain,       false);
        this.TypeOfGearOnRimSelect.SetEnumItemEnabled(TypeOfGearOnRim.Belt,        false);
        this.TypeOfGearOnRimSelect.SetEnumItemEnabled(TypeOfGearOnRim.Reel,        false);
        this.TypeOfGearOnRimSelect.SetEnumItemEnabled(TypeOfGearOnRim.Pulley,      false);
        this.TypeOfGearOnRimSelect.SetEnumItemEnabled(TypeOfGearOnRim.Handwheel,   true);

        this.TypeOfGearOnRimSelect.SetEnumItemVisible(TypeOfGearOnRim.Chain,     false);
        this.TypeOfGearOnRimSelect.SetEnumItemVisible(TypeOfGearOnRim.Belt,      false);
        this.TypeOfGearOnRimSelect.SetEnumItemVisible(TypeOfGearOnRim.Reel,      false);
        this.TypeOfGearOnRimSelect.SetEnumItemVisible(TypeOfGearOnRim.Pulley,    false);
        this.TypeOfGearOnRimSelect.SetEnumItemVisible(TypeOfGearOnRim.Handwheel, false);

        // Save: control values are written into the rim input. All five entity selects are stored,
        // even those that are hidden.
        if (isSaved)
        {
            input.IsGearCrownReversed       .Set(index, stepIndex, this.IsGearCrownReversed.IsChecked.GetValueOrDefault());
            input.TypeOfGearOnRims          .Set(index, stepIndex, this.TypeOfGearOnRimSelect.SelectedEnum);

            // The first picked fragment is stored as the rim's gear operation. This is null when
            // nothing is picked or when the model object is not an ExternalOperation.
            handler.Wheel.SetGearExternalOperation(ConnectedGearMasterGroup.GearFragmentSelect.Objects.FirstOrDefault()?.ModelObject as ExternalOperation, index, stepIndex);

            input.CylindricalGearEntities   .Set(index, stepIndex, this.CylindricalGearEntitySelect.SelectedEnum);
            input.BevelGearEntities         .Set(index, stepIndex, this.BevelGearEntitySelect.SelectedEnum);
            input.WormGearEntities          .Set(index, stepIndex, this.WormGearEntitySelect.SelectedEnum);
            input.BeltGearEntities          .Set(index, stepIndex, this.BeltGearEntitySelect.SelectedEnum);
            input.ChainGearEntities         .Set(index, stepIndex, this.ChainGearEntitySelect.SelectedEnum);

            input.GearPositioningTypes      .Set(index, stepIndex, this.GearPositioningTypeSelect.SelectedEnum);
            input.TypeOfBindingWithGears    .Set(index, stepIndex, this.TypeOfBindingWithGearSelect.SelectedEnum);            
        }
        else
        {
            // Load: events are suppressed around direct property writes, so that setting a value
            // does not look like a user edit.
            using (this.IsGearCrownReversed.SuppressEvents())
                this.IsGearCrownReversed.IsChecked = input.IsGearCrownReversed.Get(index, stepIndex);

            // The picked fragments are cleared and then refilled from the stored operation. If no
            // operation is stored, the list stays empty, which hides the positioning select and
            // unlocks the gear type below.
            using (ConnectedGearMasterGroup.GearFragmentSelect.SuppressEvents())
                ConnectedGearMasterGroup.GearFragmentSelect.Objects.Clear();

            if (handler.Wheel.GetGearExternalOperation(handler.Document, index, stepIndex) is {} op)
                ConnectedGearMasterGroup.GearFragmentSelect.Objects.Add(op);

            this.TypeOfGearOnRimSelect      .Load(input.TypeOfGearOnRims    .Get(index, stepIndex));
            this.CylindricalGearEntitySelect.Load(input.CylindricalGearEntities.Get(index, stepIndex));
            this.BevelGearEntitySelect      .Load(input.BevelGearEntities   .Get(index, stepIndex));
            this.WormGearEntitySelect       .Load(input.WormGearEntities    .Get(index, stepIndex));
            this.BeltGearEntitySelect       .Load(input.BeltGearEntities    .Get(index, stepIndex));
            this.ChainGearEntitySelect      .Load(input.ChainGearEntities   .Get(index, stepIndex));
            this.GearPositioningTypeSelect  .Load(input.GearPositioningTypes.Get(index, stepIndex));
            this.TypeOfBindingWithGearSelect.Load(input.TypeOfBindingWithGears.Get(index, stepIndex));            
        }

        // The offsets synchronise both ways through their parameters and are addressed by rim
        // index only, with no step.
        this.StartOffsetXNumeric.UpdateData(input.StartOffsetX.GetParameter(index), isSaved);
        this.EndOffsetXNumeric  .UpdateData(input.EndOffsetX  .GetParameter(index), isSaved);

        // Positioning is offered only once a fragment is picked, and its RotatePart option is
        // never shown.
        this.GearPositioningTypeSelect.IsVisible = 
            isValidIndex &&
            ConnectedGearMasterGroup.GearFragmentSelect.Objects.Count() != 0;

        this.GearPositioningTypeSelect.SetEnumItemVisible(GearPositioningType.RotatePart, false);
        UpdateGearCrownReversedVisibility();

        // With a gear picked, the update button is placed at cell (0, 1) of the connected-entity
        // group. The rim's start creation info is also set to OnPluginDetail, in both the save and
        // the load case.
        if (HasGear())
        {
            ConnectedGearMasterGroup.ConnectedEntityGroup.SetControl(
                0, 1, ConnectedGearMasterGroup.UpdateConnectedEntityButton);

            input.RimStartCreationInfos.Get(index, stepIndex).Gear = 
                GearingCreationMode.OnPluginDetail;

            // The offsets are shown for an external cylindrical gear or a pinion (also what the
            // select gives with no entity chosen), and for a non-globoid worm. Every other case
            // hides them.
            if (this.TypeOfGearOnRimSelect.SelectedEnum == TypeOfGearOnRim.Cylindrical &&
                (input.IsCylindricalGearExternal.Get(index, stepIndex) ||
                this.CylindricalGearEntitySelect.SelectedEnum == CylindricalGearEntity.Pinion) ||
                this.TypeOfGearOnRimSelect.SelectedEnum == TypeOfGearOnRim.Worm &&
                this.WormGearEntitySelect.SelectedEnum == WormGearEntity.Worm &&
                !input.IsWormGearGloboid.Get(index, stepIndex))
            {
                this.StartOffsetXNumeric.IsVisible = true;
                this.EndOffsetXNumeric.  IsVisible = true;
            }
            else
            {
                this.StartOffsetXNumeric.IsVisible = false;
                this.EndOffsetXNumeric.  IsVisible = false;
            }
        }
        else
        {
            this.StartOffsetXNumeric.IsVisible = false;
            this.EndOffsetXNumeric.  IsVisible = false;
        }

        // The gear type is locked once a fragment is picked. For example, loading a rim with a
        // stored operation adds one object, so Count is 1 and the select is disabled.
        this.TypeOfGearOnRimSelect.IsEnabled = ConnectedGearMasterGroup.GearFragmentSelect.Objects.Count() == 0;

        // The crown-reversal toggle is shown only for a Bevel gear whose stored binding is not
        // MoveWheelToGear. In the save branch, that stored binding was written earlier in the same
        // call.
        void UpdateGearCrownReversedVisibility()
        {
            using (IsGearCrownReversed.SuppressEvents())
            {
                if (!HasGear())
                {
                    if (input.TypeOfBindingWithGears.Get(index, stepIndex) == TypeOfBindingWithGear.MoveWheelToGear)
                        this.IsGearCrownReversed.IsVisible = false;
                    else
                    {
                        this.IsGearCrownReversed.IsVisible = isValidIndex && this.TypeOfGearOnRimSelect.SelectedEnum == TypeOfGearOnRim.Bevel;
                    }
                }
                else
                {
                    if (input.TypeOfBindingWithGears.Get(index, stepIndex) == TypeOfBindingWithGear.MoveWheelToGear)
                        this.IsGearCrownReversed.IsVisible = false;
                    else
                    {
                        this.IsGearCrownReversed.IsVisible = isValidIndex && this.TypeOfGearOnRimSelect.SelectedEnum == TypeOfGearOnRim.Bevel;
                    }
                }
            }
        }

        // With the default true, the result depends only on whether no fragment is picked. With
        // false, the result is true when there is no leading binding, or when the stored binding
        // is not MoveGearToWheel. Otherwise it requires the leading binding to be at the start of
        // WheelEntity.Rib at this index, with no trailing bindings.
        bool IsBindingWithGearEnabled(bool enablePreselectOnly = true)
        {
            if (enablePreselectOnly)
                return ConnectedGearMasterGroup.GearFragmentSelect.Objects.Count == 0;

            if (!handler.Input.Model.BindingMaster.HasLeadingBinding())
                return true;

            return input.TypeOfBindingWithGears.Get(index, stepIndex) != TypeOfBindingWithGear.MoveGearToWheel
                   ? true
                   : handler.Input.Model.BindingMaster
                         .IsLeadingBinding(WheelEntity.Rib, index, BindingPosition.Start)
                     && handler.Input.Model.BindingMaster.TrailingBindings.Count == 0;
        }
    }

    /// <summary>
    /// True as soon as at least one gear fragment is picked.
    /// </summary>
    public bool HasGear() => ConnectedGearMasterGroup.GearFragmentSelect.Objects.Count() != 0;

    /// <summary>
    /// Returns the first picked fragment as an ExternalOperation, or null if none is picked or the
    /// object has another type.
    /// </summary>
    public ExternalOperation GetGearOperation()
    {
        return ConnectedGearMasterGroup
              .GearFragmentSelect.Objects.FirstOrDefault()?.ModelObject as ExternalOperation;
    }
}
