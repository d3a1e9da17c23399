/*
 * Holds the editable input of a wheel: ordered lists of hub, rim, disk, spoke, slot and hub
 * sub-assembly parts, four step managers, a model whose BindingMaster records bindings, and a
 * selected rim id. Lookups turn an entity kind and a zero-based list index into a part or step
 * through GetWheelPart and GetStep, and return null rather than throwing when the index is out of
 * range. Hub steps are read on the inner side and rim steps on the outer side, almost always at
 * step index 0. The offset, reverse and binding-deletion methods change step offsets and reverse
 * flags, then optionally update or delete entries in Model.BindingMaster so both stay consistent.
 * Connected objects are found by id on those first steps and detached one address at a time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TFlex.Model.Model3D;
using TFlex.Gears.Plugin.Connector.Wheel;
using System.Xml.Serialization;
using TFlex.Gears.Plugin.KeyJoints;

namespace TFlex.Gears.Plugin.Wheel
{
    /// <summary>
    /// A part's position in its list is its index, which is separate from its ID; bindings are
    /// looked up by ID, while most accessors take an index, and GetPartIndexById and the Get...Id
    /// methods convert between the two.
    /// </summary>
    public class WheelInputPostRelease : BaseWheelInput, IVariableHolder, IWheelInput
    {
        /// <summary>
        /// Every binding check below goes through Model.BindingMaster; Assign copies into this
        /// instance rather than replacing it.
        /// </summary>
        public ModelInputPostRelease Model { get; set; } = new ModelInputPostRelease();

        /// <summary>
        /// Hub parts; this class reads their steps from the inner side.
        /// </summary>
        public List<HubPartInput> HubPartInputs { get; set; } = new List<HubPartInput>();

        /// <summary>
        /// Rim parts; this class reads their steps from the outer side.
        /// </summary>
        public List<RimPartInput> RimPartInputs { get; set; } = new List<RimPartInput>();

        /// <summary>
        /// Disk and spoke parts carry their own OffsetsX and reverse flag instead of steps, so the
        /// universal offset and reverse operations change them directly.
        /// </summary>
        public List<DiskPartInput> DiskPartInputs { get; set; } = new List<DiskPartInput>();

        public List<SpokePartInput> SpokePartInputs { get; set; } = new List<SpokePartInput>();

        /// <summary>
        /// Slot parts only have their reverse flag toggled by AddUniversalReverse; no offset is
        /// applied to them here.
        /// </summary>
        public List<SlotPartInput> SlotPartInputs { get; set; } = new List<SlotPartInput>();

        /// <summary>
        /// Hub sub-assemblies are counted and copied by Assign, but the index, step and binding
        /// helpers below have no case for them.
        /// </summary>
        public List<HubSubAssemblyPartInput> HubSubAssemblyPartInputs { get; set; } = new List<HubSubAssemblyPartInput>();

        /// <summary>
        /// One manager for each entity and side pair; Assign updates these instances in place, so
        /// references to them taken earlier stay attached to this object.
        /// </summary>
        public  WheelEntityStepsManager HubOuterSideManager { get; set; } = new WheelEntityStepsManager(WheelEntity.Hub, EntitySide.Outer);

        public  WheelEntityStepsManager HubInnerSideManager { get; set; } = new WheelEntityStepsManager(WheelEntity.Hub, EntitySide.Inner);

        public  WheelEntityStepsManager RimOuterSideManager { get; set; } = new WheelEntityStepsManager(WheelEntity.Rim, EntitySide.Outer);

        public  WheelEntityStepsManager RimInnerSideManager { get; set; } = new WheelEntityStepsManager(WheelEntity.Rim, EntitySide.Inner);

        /// <summary>
        /// Copied by Assign; nothing else in this class reads it.
        /// </summary>
        public ulong SelectedRimId { get; set; }

        /// <summary>
        /// The count methods set the loop limits and upper bounds used by the existence checks and
        /// lookups below.
        /// </summary>
        public int GetNumberOfHubs()
        {
            return HubPartInputs.Count;
        }

        public int GetNumberOfRims()
        {
            return RimPartInputs.Count;
        }

        public int GetNumberOfDisks()
        {
            return DiskPartInputs.Count;
        }

        public int GetNumberOfSpokes()
        {
            return SpokePartInputs.Count;
        }

        public int GetNumberOfSlots()
        {
            return SlotPartInputs.Count;
        }

        public int GetNumberOfHubSubAssemblies()
        {
            return HubSubAssemblyPartInputs.Count;
        }

        /// <summary>
        /// True only for 0 &lt;= index &lt; count, so with an empty list every index fails,
        /// including 0; the other Does...Exist methods follow the same rule.
        /// </summary>
        public bool DoesHubExist(int index)
        {
            return index < GetNumberOfHubs() && index >= 0;
        }

        public bool DoesRimExist(int index)
        {
            return index < GetNumberOfRims() && index >= 0;
        }

        public bool DoesDiskExist(int index)
        {
            return index < GetNumberOfDisks() && index >= 0;
        }

        public bool DoesSpokeExist(int index)
        {
            return index < GetNumberOfSpokes() && index >= 0;
        }

        public bool DoesSlotExist(int index)
        {
            return index < GetNumberOfSlots() && index >= 0;
        }

        public bool DoesHubSubAssemblyExist(int index)
        {
            return index < GetNumberOfHubSubAssemblies() && index >= 0;
        }

        /// <summary>
        /// Returns null for a negative index, an index at or past the end (for example index 2 when
        /// there are two rims), or any kind without a case, such as hub sub-assemblies.
        /// </summary>
        public WheelPartInput GetWheelPart(WheelEntity wheelEntity, int wheelEntityIndex)
        {
            if (wheelEntityIndex < 0) return null;

            switch (wheelEntity)
            {
                case WheelEntity.Hub:
                    if (wheelEntityIndex >= GetNumberOfHubs()) return null;
                    return HubPartInputs.ElementAt(wheelEntityIndex);
                case WheelEntity.Rim:
                    if (wheelEntityIndex >= GetNumberOfRims()) return null;
                    return RimPartInputs.ElementAt(wheelEntityIndex);
                case WheelEntity.Disk:
                    if (wheelEntityIndex >= GetNumberOfDisks()) return null;
                    return DiskPartInputs.ElementAt(wheelEntityIndex);
                case WheelEntity.Spoke:
                    if (wheelEntityIndex >= GetNumberOfSpokes()) return null;
                    return SpokePartInputs.ElementAt(wheelEntityIndex);
                case WheelEntity.Slot:
                    if (wheelEntityIndex >= GetNumberOfSlots()) return null;
                    return SlotPartInputs.ElementAt(wheelEntityIndex);
                default:
                    return null;
            }
        }

        /// <summary>
        /// Linear search that returns the index of the first part whose ID matches; the result
        /// stays -1 when no part matches or the kind has no case, and -1 passed on to GetStep
        /// yields null.
        /// </summary>
        public int GetPartIndexById(WheelEntity wheelEntity, int id)
        {
            int result = -1;

            switch (wheelEntity)
            {
                case WheelEntity.Hub:
                    for (int i = 0; i < GetNumberOfHubs(); i++)
                    {
                        if (HubPartInputs.ElementAt(i).ID == id)
                        {
                            return i;
                        }
                    }
                    break;
                case WheelEntity.Rim:
                    for (int i = 0; i < GetNumberOfRims(); i++)
                    {
                        if (RimPartInputs.ElementAt(i).ID == id)
                        {
                            return i;
                        }
                    }
                    break;
                case WheelEntity.Disk:
                    for (int i = 0; i < GetNumberOfDisks(); i++)
                    {
                        if (DiskPartInputs.ElementAt(i).ID == id)
                        {
                            return i;
                        }
                    }
                    break;
                case WheelEntity.Spoke:
                    for (int i = 0; i < GetNumberOfSpokes(); i++)
                    {
                        if (SpokePartInputs.ElementAt(i).ID == id)
                        {
                            return i;
                        }
                    }
                    break;
                case WheelEntity.Slot:
                    for (int i = 0; i < GetNumberOfSlots(); i++)
                    {
                        if (SlotPartInputs.ElementAt(i).ID == id)
                        {
                            return i;
                        }
                    }
                    break;
            }

            return result;
        }

        /// <summary>
        /// Only hubs and rims have steps; the part's own GetStep decides whether stepSide and
        /// stepIndex are valid, and a bad part index or any other kind gives null.
        /// </summary>
        public GeneralEntityStepInput GetStep(WheelEntity wheelEntity, StepSide stepSide, int wheelEntityIndex, int stepIndex)
        {
            if (wheelEntity != WheelEntity.Hub && wheelEntity != WheelEntity.Rim) return null;
            if (wheelEntityIndex < 0) return null;

            if (wheelEntity == WheelEntity.Hub)
            {
                if (wheelEntityIndex >= GetNumberOfHubs()) return null;
                return HubPartInputs.ElementAt(wheelEntityIndex).GetStep(stepSide, stepIndex);
            }

            else if (wheelEntity == WheelEntity.Rim)
            {
                if (wheelEntityIndex >= GetNumberOfRims()) return null;
                return RimPartInputs.ElementAt(wheelEntityIndex).GetStep(stepSide, stepIndex);
            }

            return null;
        }

        public void InitializeHolders(ProxyOperation owner)
        {
        }

        public void UpgradeFromOldToLatestVersion(GearProxyVersion oldVersion, ProxyUpgradeArgs deserializerEvents)
        {

        }

        /// <summary>
        /// The part lists are copied as new lists, but the parts themselves are shared with the
        /// other object. The step managers and the model with its bindings are assigned in place.
        /// </summary>
        public void Assign(WheelInputPostRelease other)
        {
            // The base class state is copied first, then this class's own members.
            base.Assign(other);

            // New lists are made so that adding or removing parts later on one object does not
            // change the other object's list.
            HubPartInputs = new List<HubPartInput>(other.HubPartInputs);
            RimPartInputs = new List<RimPartInput>(other.RimPartInputs);
            DiskPartInputs = new List<DiskPartInput>(other.DiskPartInputs);
            SpokePartInputs = new List<SpokePartInput>(other.SpokePartInputs);
            SlotPartInputs = new List<SlotPartInput>(other.SlotPartInputs);
            HubSubAssemblyPartInputs = new List<HubSubAssemblyPartInput>(other.HubSubAssemblyPartInputs);

            SelectedRimId = other.SelectedRimId;

            // The managers and the model are updated through their own Assign methods, so this
            // object keeps its existing instances.
            HubOuterSideManager.Assign(other.HubOuterSideManager);
            HubInnerSideManager.Assign(other.HubInnerSideManager);
            RimOuterSideManager.Assign(other.RimOuterSideManager);
            RimInnerSideManager.Assign(other.RimInnerSideManager);

            Model.Assign(other.Model);
        }

        public WheelInputPostRelease() { }

        public WheelInputPostRelease(ProxyOperation owner)
        {
            InitializeHolders(owner);
        }

        /// <summary>
        /// Checks step 0 of each hub's inner side for the start parent id, then the end parent id,
        /// then step 0 of each rim's outer side for the connected gear id; the first match wins, so
        /// hubs are checked before rims and a hub's start before its end. Rim matches always report
        /// BindingPosition.Start, and the initializer never sets EntityStep.
        /// </summary>
        public ConnectedToWheelObjectAddress GetConnectedObjectAddress(ulong objectId)
        {
            // Rim deletion writes 0 into CurrentConnectedGearId, so matching id 0 would find
            // cleared rims; returning early for 0 also lets the loop in DeleteConnectedObjectById
            // stop.
            if (objectId == 0)
            {
                return new ConnectedToWheelObjectAddress { DoesExist = false };
            }

            // Only the first step of each hub and rim is checked.
            int stepIndex = 0;

            for (int hubIndex = 0; hubIndex < GetNumberOfHubs(); hubIndex++)
            {
                HubStepInput hubStep = GetStep(WheelEntity.Hub, StepSide.Inner, hubIndex, stepIndex) as HubStepInput;

                if (hubStep.HubStartCreationInfo.PositioningMasterParent.ParentProxyId == objectId)
                {
                    return new ConnectedToWheelObjectAddress { DoesExist = true, WheelEntity = WheelEntity.Hub, EntityIndex = hubIndex, BindingPosition = BindingPosition.Start };
                }
                if (hubStep.HubEndCreationInfo.PositioningMasterParent.ParentProxyId == objectId)
                {
                    return new ConnectedToWheelObjectAddress { DoesExist = true, WheelEntity = WheelEntity.Hub, EntityIndex = hubIndex, BindingPosition = BindingPosition.End };
                }
            }

            for(int rimIndex = 0; rimIndex < GetNumberOfRims(); rimIndex++)
            {
                RimStepInput rimStep = GetStep(WheelEntity.Rim, StepSide.Outer, rimIndex, stepIndex) as RimStepInput;

                if (rimStep.CurrentConnectedGearId == objectId)
                {
                    return new ConnectedToWheelObjectAddress { DoesExist = true, WheelEntity = WheelEntity.Rim, EntityIndex = rimIndex, BindingPosition = BindingPosition.Start };
                }
            }

            return new ConnectedToWheelObjectAddress { DoesExist = false };
        }

        /// <summary>
        /// For a hub, clears the parent and the connected masters at the addressed end; for a rim,
        /// sets the gear id to 0 so that GetConnectedObjectAddress no longer matches it. Returns
        /// true for any existing address and false only when DoesExist is false;
        /// Model.BindingMaster is left unchanged.
        /// </summary>
        public bool DeleteConnectedObjectByAddress(ConnectedToWheelObjectAddress address)
        {
            if (!address.DoesExist) return false;

            if (address.WheelEntity == WheelEntity.Hub)
            {
                HubStepInput hubStep = GetStep(WheelEntity.Hub, StepSide.Inner, address.EntityIndex, address.EntityStep)
                    as HubStepInput;

                if (address.BindingPosition == BindingPosition.Start)
                {
                    hubStep.HubStartCreationInfo.PositioningMasterParent.Reset();
                    hubStep.ConnectedToStartPositioningMasters.Reset();
                }
                else 
                {
                    hubStep.HubEndCreationInfo.PositioningMasterParent.Reset();
                    hubStep.ConnectedToEndPositioningMasters.Reset();
                }
            }

            if (address.WheelEntity == WheelEntity.Rim)
            {
                RimStepInput rimStep = GetStep(WheelEntity.Rim, StepSide.Outer, address.EntityIndex, address.EntityStep)
                    as RimStepInput;

                rimStep.CurrentConnectedGearId = 0;
            }

            return true;
        }

        /// <summary>
        /// Repeats find-then-clear until no address is found, so an object attached in several
        /// places is detached from all of them. For example, gear id 7 on rim 0 and rim 2: the
        /// first pass clears rim 0, the second clears rim 2, and the third finds nothing and
        /// returns true. The loop ends only if each delete stops that address from matching again.
        /// </summary>
        public bool DeleteConnectedObjectById(ulong objectId)
        {

            bool result = false;

            ConnectedToWheelObjectAddress address;
            do
            {
                address = GetConnectedObjectAddress(objectId);

                if (DeleteConnectedObjectByAddress(address))
                {
                    result = true;
                }
            }
            while (address.DoesExist);

            return result;
        }

        /// <summary>
        /// Takes entries out of the pending deletion lists when their proxy is still connected to a
        /// rim or hub. Each list is first copied, and the loops run over the copy, so entries can
        /// be removed from the original without changing the collection being iterated.
        /// </summary>
        internal void ReviseProxiesToDelete()
        {
            // Only step 0 of each rim and hub is compared.
            int stepIndex = 0;

            List<WheelPartModificationInput> listProxiesOnRimsToDelete = new List<WheelPartModificationInput>();
            foreach (var item in ProxiesOnRimsToDelete)
            {
                listProxiesOnRimsToDelete.Add(item);
            }

            for (int i = 0; i < listProxiesOnRimsToDelete.Count; i++)
            {
                for (int rimIndex = 0; rimIndex < GetNumberOfRims(); rimIndex++)
                {
                    RimStepInput rimStep = GetStep(WheelEntity.Rim, StepSide.Outer, rimIndex, stepIndex)
                        as RimStepInput;

                    // A rim entry stays pending unless both the gear id and the step's entity
                    // index match.
                    if (rimStep.CurrentConnectedGearId == listProxiesOnRimsToDelete[i].ConnectedProxyObjectId && rimStep.EntityIndex == listProxiesOnRimsToDelete[i].EntityNumber)
                    {
                        // Because the loop runs over the copy, removing an entry here does not
                        // shift the indices the loop still visits.
                        ProxiesOnRimsToDelete.Remove(listProxiesOnRimsToDelete[i]);
                    }
                }
            }

            List<WheelPartModificationInput> listProxiesOnHubsToDelete = new List<WheelPartModificationInput>();
            foreach (var item in ProxiesOnHubsToDelete)
            {
                listProxiesOnHubsToDelete.Add(item);
            }

            for (int i = 0; i < listProxiesOnHubsToDelete.Count; i++)
            {
                for (int hubIndex = 0; hubIndex < GetNumberOfHubs(); hubIndex++)
                {
                    HubStepInput hubStep = GetStep(WheelEntity.Hub, StepSide.Inner, hubIndex, stepIndex)
                        as HubStepInput;

                    // Hub entries are matched on the connected command id alone, with no index
                    // check.
                    if (hubStep.CurrentConnectedCommandId == listProxiesOnHubsToDelete[i].ConnectedProxyObjectId)
                    {
                        ProxiesOnHubsToDelete.Remove(listProxiesOnHubsToDelete[i]);
                    }
                }
            }
        }

        /// <summary>
        /// Hubs and rims with neither a start nor an end binding have offset subtracted from step
        /// 0's OffsetX; bound ones are set to 0, since their position comes from the binding. Disks
        /// and spokes are always shifted. For example, with offset 5, an unbound hub at 12 becomes
        /// 7, a bound rim becomes 0, and a spoke at -3 becomes -8.
        /// </summary>
        public void AddUniversalOffsetX( double offset, bool updateBindingOffsets = true )
        {
            WheelBinding bindingStart, bindingEnd;
            int entityId = -1;
            int entityStep = 0;

            for (int i = 0; i < GetNumberOfHubs(); i++)
            {
                HubStepInput hubStep = GetStep(WheelEntity.Hub, StepSide.Inner, i, entityStep) as HubStepInput;
                // Bindings are looked up by part ID, so the index is converted to an ID first.
                entityId = (GetWheelPart(WheelEntity.Hub, i) as HubPartInput).ID;

                bindingStart = Model.BindingMaster.GetBindingByItemData(WheelEntity.Hub, entityId, BindingPosition.Start);
                bindingEnd = Model.BindingMaster.GetBindingByItemData(WheelEntity.Hub, entityId, BindingPosition.End);

                // A binding at either end is enough to count the part as bound.
                if (bindingStart == null && bindingEnd == null)
                {
                    hubStep.OffsetX.Value -= offset;
                }
                else
                {
                    hubStep.OffsetX.Value = 0;
                }
            }

            for (int i = 0; i < GetNumberOfRims(); i++)
            {
                RimStepInput rimStep = GetStep(WheelEntity.Rim, StepSide.Outer, i, entityStep) as RimStepInput;
                entityId = (GetWheelPart(WheelEntity.Rim, i) as RimPartInput).ID;

                bindingStart = Model.BindingMaster.GetBindingByItemData(WheelEntity.Rim, entityId, BindingPosition.Start);
                bindingEnd = Model.BindingMaster.GetBindingByItemData(WheelEntity.Rim, entityId, BindingPosition.End);

                if (bindingStart == null && bindingEnd == null)
                {
                    rimStep.OffsetX.Value -= offset;
                }
                else
                {
                    rimStep.OffsetX.Value = 0;
                }
            }

            for (int i = 0; i < GetNumberOfDisks(); i++)
            {
                DiskPartInput currentDisk = GetWheelPart(WheelEntity.Disk, i) as DiskPartInput;
                currentDisk.OffsetsX.Value -= offset;
            }
            for (int i = 0; i < GetNumberOfSpokes(); i++)
            {
                SpokePartInput currentSpoke = GetWheelPart(WheelEntity.Spoke, i) as SpokePartInput;
                currentSpoke.OffsetsX.Value -= offset;
            }

            // Passing false leaves the bindings' offsets as they are and changes only the part
            // offsets.
            if( updateBindingOffsets )
            {
                Model.BindingMaster.AddOffsetXForAllBindings( offset );
            }
        }

        /// <summary>
        /// Mirrors the wheel: each unbound hub and rim has its reverse flag toggled and step 0's
        /// OffsetX negated, while bound hubs and rims are left untouched. Disks and spokes are
        /// always toggled and negated, and slots are only toggled. Calling this twice restores
        /// unbound parts, for example OffsetX 4 becomes -4 and then 4 again.
        /// </summary>
        public void AddUniversalReverse(bool updateBindingReverses = true)
        {
            WheelBinding bindingStart, bindingEnd;
            int entityId = -1;
            int entityStep = 0;

            for (int i = 0; i < HubPartInputs.Count; i++)
            {
                entityId = HubPartInputs.ElementAt(i).ID;

                bindingStart = Model.BindingMaster.GetBindingByItemData(WheelEntity.Hub, entityId, BindingPosition.Start);
                bindingEnd = Model.BindingMaster.GetBindingByItemData(WheelEntity.Hub, entityId, BindingPosition.End);

                if (bindingStart == null && bindingEnd == null)
                {
                    // Reads InnerSteps directly, so each unbound hub needs at least one inner
                    // step, or ElementAt throws ArgumentOutOfRangeException.
                    HubStepInput hubStepInputCurrent = HubPartInputs.ElementAt(i).InnerSteps.ElementAt(entityStep);

                    //Insert reverse
                    hubStepInputCurrent.IsHubReversed = !hubStepInputCurrent.IsHubReversed;

                    // Insert OffsetX
                    HubPartInputs.ElementAt(i).InnerSteps.ElementAt(entityStep).OffsetX.Value *= -1;
                }
            }

            for (int i = 0; i < RimPartInputs.Count; i++)
            {
                entityId = RimPartInputs.ElementAt(i).ID;

                bindingStart = Model.BindingMaster.GetBindingByItemData(WheelEntity.Rim, entityId, BindingPosition.Start);
                bindingEnd = Model.BindingMaster.GetBindingByItemData(WheelEntity.Rim, entityId, BindingPosition.End);

                // A rim's reverse flag is stored on its ConnectedGearParameters, not on the step.
                if (bindingStart == null && bindingEnd == null)
                {
                    // Insert reverse
                    ConnectedGearUniversalParameters connectedGearParameters = RimPartInputs.ElementAt(i).OuterSteps.ElementAt(entityStep).ConnectedGearParameters;

                    connectedGearParameters.IsGearCrownReversed = !connectedGearParameters.IsGearCrownReversed;

                    // Insert OffsetX
                    RimPartInputs.ElementAt(i).OuterSteps.ElementAt(entityStep).OffsetX.Value *= -1;
                }
            }

            // Disks and spokes are flipped whether or not any binding exists.
            for( int i = 0; i < DiskPartInputs.Count; i++ )
            {
                DiskPartInput diskPartInput = DiskPartInputs.ElementAt( i );

                // Insert reverse
                diskPartInput.IsDiskReversed = !diskPartInput.IsDiskReversed;

                // Insert OffsetX
                DiskPartInputs.ElementAt( i ).OffsetsX.Value *= -1;
            }

            for( int i = 0; i < SpokePartInputs.Count; i++ )
            {
                SpokePartInput spokePartInput = SpokePartInputs.ElementAt( i );

                // Insert reverse
                spokePartInput.IsSpokeReversed = !spokePartInput.IsSpokeReversed;

                // Insert OffsetX
                SpokePartInputs.ElementAt( i ).OffsetsX.Value *= -1;
            }

            // Slots get only the flag toggle here, with no offset negation.
            for( int i = 0; i < SlotPartInputs.Count; i++ )
            {
                SlotPartInput slotPartInput = SlotPartInputs.ElementAt( i );

                // Insert reverse
                slotPartInput.IsSlotReversed = !slotPartInput.IsSlotReversed;

            }

            // With false, the bindings keep their current direction.
            if( updateBindingReverses )
            {
                Model.BindingMaster.AddReverseForAllBindings();
            }
        }

        /// <summary>
        /// Finds the leading binding's owner part by ID and returns the reverse flag of its step 0.
        /// Returns false when there is no leading binding or the owner is neither a hub nor a rim.
        /// The owner ID must belong to an existing part, otherwise GetStep returns null and reading
        /// the flag throws.
        /// </summary>
        internal bool IsLeadingBindingReversed()
        {
            WheelBinding binding = Model.BindingMaster.LeadingBinding;
            int entityStep = 0;

            if (binding == null) return false;

            if(binding.Owner == WheelEntity.Hub)
            {
                return (GetStep(WheelEntity.Hub, StepSide.Inner, GetPartIndexById( WheelEntity.Hub, binding.OwnerId ), entityStep) as HubStepInput)
                    .IsHubReversed;
            }
            else if(binding.Owner == WheelEntity.Rim)
            {
                return (GetStep(WheelEntity.Rim, StepSide.Outer, GetPartIndexById(WheelEntity.Rim, binding.OwnerId), entityStep) as RimStepInput)
                    .ConnectedGearParameters.IsGearCrownReversed;
            }

            return false;
        }

        /// <summary>
        /// Does nothing when the hub has no binding at that position, which includes an
        /// out-of-range index, since GetHubId then gives -1. Otherwise the hub's position is turned
        /// into a plain offset, the binding is deleted, and the direction is corrected. For
        /// example, with distance 30, Length 20, a remaining leading binding at offset 5 that runs
        /// the other way, and a deleted binding that was not leading: OffsetX becomes 30, then the
        /// hub is flipped with OffsetX 20, then it is unflipped with OffsetX 20 - 20 - 5 = -5.
        /// </summary>
        public void DeleteBindingFromHub(int index, BindingPosition bindingPosition = BindingPosition.Start)
        {
            int entityStep = 0;
            int hubId = GetHubId(index);

            WheelBinding currentBinding = Model.BindingMaster.GetBindingByItemData(WheelEntity.Hub, hubId, bindingPosition);

            if (currentBinding == null)
            {
                return;
            }

            bool currentBindingIsLeading = false;
            // Checked before the deletion below, while the binding can still be looked up.
            if (Model.BindingMaster.GetBindingAddressByItemData(WheelEntity.Hub, hubId, bindingPosition).IsLeadingBinding)
            {
                currentBindingIsLeading = true;
            }

            // Keeps the hub where the binding placed it by turning the binding's distance into the
            // step's own offset.
            HubPartInputs.ElementAt(index).InnerSteps.ElementAt(entityStep).OffsetX.Value = currentBinding.DistanceToPermanentBinding;
            Model.BindingMaster.DeleteBinding(WheelEntity.Hub, hubId, bindingPosition);

            // A remaining leading binding that runs against the permanent binding means the hub
            // must be flipped and placed by its length.
            if (Model.BindingMaster.LeadingBinding != null)
            {
                if (!Model.BindingMaster.LeadingBinding.AreDirectionsSameWithPermanentBinding)
                {
                    HubStepInput hubStepInputCurrent = HubPartInputs.ElementAt(index).InnerSteps.ElementAt(entityStep);
                    //Insert Reverse
                    hubStepInputCurrent.IsHubReversed = !hubStepInputCurrent.IsHubReversed;

                    //Insert OffsetX
                    HubPartInputs.ElementAt(index).InnerSteps.ElementAt(entityStep).OffsetX.Value 
                        = HubPartInputs.ElementAt(index).InnerSteps.ElementAt(entityStep).Length;
                }
            }

            // Only when the deleted binding was not leading: a reversed hub is put back to
            // forward, and its offset is shifted by the step length and by the leading binding's
            // offset (0 when there is none).
            if(!currentBindingIsLeading)
            {
                double offsetOfLeadingBinding = 0;
                WheelBinding leadingBinding = Model.BindingMaster.LeadingBinding;
                if (leadingBinding != null)
                {
                    offsetOfLeadingBinding = leadingBinding.OffsetAlongLeadingAxis;
                }

                if (HubPartInputs.ElementAt(index).InnerSteps.ElementAt(entityStep).IsHubReversed)
                {
                    HubPartInputs.ElementAt(index).InnerSteps.ElementAt(entityStep).IsHubReversed = false;
                    HubPartInputs.ElementAt(index).InnerSteps.ElementAt(entityStep).OffsetX.Value = HubPartInputs.ElementAt(index).InnerSteps.ElementAt(entityStep).OffsetX.Value
                        - HubPartInputs.ElementAt(index).InnerSteps.ElementAt(entityStep).Length
                        - offsetOfLeadingBinding;
                }
            }

            // This is the same step 0 object used above, fetched again through GetStep.
            HubStepInput hubStepInput = GetStep(WheelEntity.Hub, StepSide.Inner, index, entityStep) as HubStepInput;
            if (bindingPosition == BindingPosition.Start)
            {
                hubStepInput.ConnectedToStartPositioningMasters.Reset();
                hubStepInput.ConnectedToStartPositioningMasters.Id = 0;
                hubStepInput.HubStartCreationInfo.PositioningMasterParent.Reset();
            }
            else if ( bindingPosition == BindingPosition.End)
            {
                hubStepInput.ConnectedToEndPositioningMasters.Reset();
                hubStepInput.ConnectedToEndPositioningMasters.Id = 0;
                hubStepInput.HubEndCreationInfo.PositioningMasterParent.Reset();
            }

            // HasBinding is cleared only when neither end still holds a master id, so deleting one
            // end keeps the flag if the other end is still connected.
            if(
                hubStepInput.ConnectedToStartPositioningMasters.Id == 0 &&  
                hubStepInput.ConnectedToEndPositioningMasters.Id == 0
               )
            {
                HubPartInputs.ElementAt(index).InnerSteps.ElementAt(entityStep).EntityBinding.HasBinding = false;
            }
        }

        /// <summary>
        /// Follows the same steps as DeleteBindingFromHub, but also resets the step's gear
        /// connection data right after deletion and keeps the reverse flag on
        /// ConnectedGearParameters. Unlike the hub version, it does not clear positioning masters
        /// or a HasBinding flag. A missing binding, including one for an out-of-range index where
        /// GetRimId gives -1, leaves everything unchanged.
        /// </summary>
        public void DeleteBindingFromRim(int index, BindingPosition bindingPosition = BindingPosition.Start)
        {
            int entityStep = 0;
            int rimId = GetRimId(index);

            WheelBinding currentBinding = Model.BindingMaster.GetBindingByItemData(WheelEntity.Rim, rimId, bindingPosition);

            if (currentBinding != null)
            {
                bool currentBindingIsLeading = false;
                if (Model.BindingMaster.GetBindingAddressByItemData(WheelEntity.Rim, rimId, bindingPosition).IsLeadingBinding)
                {
                    currentBindingIsLeading = true;
                }

                // Keeps the rim at the binding's distance by turning it into the step's own offset
                // before the binding is removed.
                RimPartInputs.ElementAt(index).OuterSteps.ElementAt(entityStep).OffsetX.Value = currentBinding.DistanceToPermanentBinding;
                Model.BindingMaster.DeleteBinding(WheelEntity.Rim, rimId, bindingPosition);

                // Done after DeleteBinding, so the binding is already gone when the gear data is
                // cleared.
                RimPartInputs.ElementAt(index).OuterSteps.ElementAt(entityStep).ResetGearConnectionData();

                if (Model.BindingMaster.LeadingBinding != null)
                {
                    if (!Model.BindingMaster.LeadingBinding.AreDirectionsSameWithPermanentBinding)
                    {
                        // Insert reverse
                        ConnectedGearUniversalParameters connectedGearParameters = RimPartInputs.ElementAt(index).OuterSteps.ElementAt(entityStep).ConnectedGearParameters;

                        connectedGearParameters.IsGearCrownReversed = !connectedGearParameters.IsGearCrownReversed;

                        // Insert OffsetX
                        RimPartInputs.ElementAt(index).OuterSteps.ElementAt(entityStep).OffsetX.Value
                            = RimPartInputs.ElementAt(index).OuterSteps.ElementAt(entityStep).Length;
                    }
                }

                // Only when the deleted binding was not leading: a reversed crown is set back to
                // forward, and the offset is reduced by the step length and the leading binding's
                // offset (0 when there is none).
                if(!currentBindingIsLeading)
                {
                    double offsetOfLeadingBinding = 0;
                    WheelBinding leadingBinding = Model.BindingMaster.LeadingBinding;
                    
                    if (leadingBinding != null)
                    {
                        offsetOfLeadingBinding = leadingBinding.OffsetAlongLeadingAxis;
                    }

                    if (RimPartInputs.ElementAt(index).OuterSteps.ElementAt(entityStep).ConnectedGearParameters.IsGearCrownReversed)
                    {
                        RimPartInputs.ElementAt(index).OuterSteps.ElementAt(entityStep).ConnectedGearParameters.IsGearCrownReversed = false;
                        RimPartInputs.ElementAt(index).OuterSteps.ElementAt(entityStep).OffsetX.Value = 
                            RimPartInputs.ElementAt(index).OuterSteps.ElementAt(entityStep).OffsetX
                            - RimPartInputs.ElementAt(index).OuterSteps.ElementAt(entityStep).Length
                            - offsetOfLeadingBinding;
                    }
                }
            }
        }

        /// <summary>
        /// Returns null when the hub or step does not exist; any position other than Start gives
        /// the end info.
        /// </summary>
        public HubCreationInfo GetHubCreationInfo(BindingPosition bindingPosition, int hubIndex, int stepIndex)
        {
            HubStepInput hubStepInput = GetStep(WheelEntity.Hub, StepSide.Inner, hubIndex, stepIndex) as HubStepInput;

            if (hubStepInput == null)
            {
                return null;
            }

            if (bindingPosition == BindingPosition.Start)
            {
                return hubStepInput.HubStartCreationInfo;
            }

            return hubStepInput.HubEndCreationInfo;
        }

        /// <summary>
        /// Returns null when the rim or step does not exist; any position other than Start gives
        /// the end info.
        /// </summary>
        public RimCreationInfo GetRimCreationInfo(BindingPosition bindingPosition, int rimIndex, int stepIndex)
        {
            RimStepInput rimStepInput = GetStep(WheelEntity.Rim, StepSide.Outer, rimIndex, stepIndex) as RimStepInput;

            if (rimStepInput == null)
            {
                return null;
            }

            if (bindingPosition == BindingPosition.Start)
            {
                return rimStepInput.RimStartCreationInfos;
            }

            return rimStepInput.RimEndCreationInfos;
        }

        /// <summary>
        /// Each Get...Id returns -1 for an index outside its list, otherwise that part's ID.
        /// </summary>
        public int GetHubId(int hubIndex)
        {
            if (!DoesHubExist(hubIndex))
            {
                return -1;
            }
            return HubPartInputs.ElementAt(hubIndex).ID;
        }

        public int GetRimId(int rimIndex)
        {
            if (!DoesRimExist(rimIndex))
            {
                return -1;
            }
            return RimPartInputs.ElementAt(rimIndex).ID;
        }

        public int GetDiskId(int diskIndex)
        {
            if (!DoesDiskExist(diskIndex))
            {
                return -1;
            }
            return DiskPartInputs.ElementAt(diskIndex).ID;
        }

        public int GetSpokeId(int spokeIndex)
        {
            if (!DoesSpokeExist(spokeIndex))
            {
                return -1;
            }
            return SpokePartInputs.ElementAt(spokeIndex).ID;
        }

        public int GetSlotId(int slotIndex)
        {
            if (!DoesSlotExist(slotIndex))
            {
                return -1;
            }
            return SlotPartInputs.ElementAt(slotIndex).ID;
        }

        /// <summary>
        /// Returns null for kinds other than hub and rim or for a missing step; any position other
        /// than Start maps to the end masters.
        /// </summary>
        public ConnectedPluginEntity GetConnectedPluginEntity(WheelEntity wheelEntity, BindingPosition bindingPosition, int entityIndex, int stepIndex)
        {
            if (wheelEntity == WheelEntity.Hub)
            {
                HubStepInput hubStep = GetStep(WheelEntity.Hub, StepSide.Inner, entityIndex, stepIndex) as HubStepInput;

                if (bindingPosition == BindingPosition.Start)
                {
                    return hubStep?.ConnectedToStartPositioningMasters;
                }
                else
                {
                    return hubStep?.ConnectedToEndPositioningMasters;
                }
            }
            else if (wheelEntity == WheelEntity.Rim)
            {
                RimStepInput rimStep = GetStep(WheelEntity.Rim, StepSide.Outer, entityIndex, stepIndex) as RimStepInput;

                if (bindingPosition == BindingPosition.Start)
                {
                    return rimStep?.ConnectedToStartPositioningMasters;
                }
                else
                {
                    return rimStep?.ConnectedToEndPositioningMasters;
                }
            }

            return null;
        }

        /// <summary>
        /// Unlike most methods here, this uses the caller's stepSide instead of fixing hubs to
        /// inner and rims to outer; a missing step gives null.
        /// </summary>
        public RealParameter GetStepLength(WheelEntity wheelEntity, StepSide stepSide, int entityIndex, int stepIndex)
        {
            if (wheelEntity == WheelEntity.Hub)
            {
                HubStepInput hubStep = GetStep(WheelEntity.Hub, stepSide, entityIndex, stepIndex) as HubStepInput;
                return hubStep?.Length;
            }
            else if (wheelEntity == WheelEntity.Rim)
            {
                RimStepInput rimStep = GetStep(WheelEntity.Rim, stepSide, entityIndex, stepIndex) as RimStepInput;
                return rimStep?.Length;
            }

            return null;
        }

        /// <summary>
        /// Uses the caller's stepSide; a missing step gives null, otherwise the step's Diameter
        /// parameter is returned.
        /// </summary>
        public RealParameter GetStepDiameter(WheelEntity wheelEntity, StepSide stepSide, int entityIndex, int stepIndex)
        {
            if (wheelEntity == WheelEntity.Hub)
            {
                HubStepInput hubStep = GetStep( WheelEntity.Hub, stepSide, entityIndex, stepIndex ) as HubStepInput;
                return hubStep?.StepParameters.Diameter;
            }
            else if (wheelEntity == WheelEntity.Rim)
            {
                RimStepInput rimStep = GetStep(WheelEntity.Rim, stepSide, entityIndex, stepIndex) as RimStepInput;
                return rimStep?.StepParameters.Diameter;
            }

            return null;
        }

        /// <summary>
        /// Returns the whole step parameter object, or null for other kinds or a missing step.
        /// </summary>
        public GeneralEntityUniversalStep GetStepParameters(WheelEntity wheelEntity, StepSide stepSide, int entityIndex, int stepIndex)
        {
            if (wheelEntity == WheelEntity.Hub)
            {
                HubStepInput hubStep = GetStep(WheelEntity.Hub, stepSide, entityIndex, stepIndex) as HubStepInput;
                return hubStep?.StepParameters;
            }
            else if (wheelEntity == WheelEntity.Rim)
            {
                RimStepInput rimStep = GetStep(WheelEntity.Rim, stepSide, entityIndex, stepIndex) as RimStepInput;
                return rimStep?.StepParameters;
            }

            return null;
        }

        /// <summary>
        /// Start maps to the left facet and any other position to the right one; null for other
        /// kinds or a missing step.
        /// </summary>
        public GeneralEntityStepFacet GetStepFacetParameters(WheelEntity wheelEntity, StepSide stepSide, BindingPosition bindingPosition,
            int entityIndex, int stepIndex)
        {
            if (wheelEntity == WheelEntity.Hub)
            {
                HubStepInput hubStep = GetStep(WheelEntity.Hub, stepSide, entityIndex, stepIndex)
                    as HubStepInput;

                if (bindingPosition == BindingPosition.Start)
                {
                    return hubStep?.FacetOnShaftSurfaceLeft;
                }
                else
                {
                    return hubStep?.FacetOnShaftSurfaceRight;
                }
            }
            else if (wheelEntity == WheelEntity.Rim)
            {
                RimStepInput rimStep = GetStep(WheelEntity.Rim, stepSide, entityIndex, stepIndex) as RimStepInput;

                if (bindingPosition == BindingPosition.Start)
                {
                    return rimStep?.FacetOnShaftSurfaceLeft;
                }
                else
                {
                    return rimStep?.FacetOnShaftSurfaceRight;
                }
            }

            return null;
        }

        /// <summary>
        /// Returns 0 for non-hub kinds or when the hub or its inner step is missing; existence is
        /// checked on the part itself rather than through GetStep.
        /// </summary>
        public ulong GetConnectorEntityId(WheelEntity wheelEntity, int entityIndex, int stepIndex)
        {
            ulong result = 0;

            if (wheelEntity != WheelEntity.Hub) return result;
            if (!DoesHubExist(entityIndex) || !HubPartInputs.ElementAt(entityIndex).DoesStepExist(StepSide.Inner, stepIndex)) return result;

            result = HubPartInputs.ElementAt(entityIndex).InnerSteps.ElementAt(stepIndex).ConnectorEntityIds;

            return result;
        }

        /// <summary>
        /// Returns 0 for non-rim kinds or when the rim or its outer step is missing; otherwise
        /// reads the gear ids from the outer step's gear parameters.
        /// </summary>
        public ulong GetGearEntityId(WheelEntity wheelEntity, int entityIndex, int stepIndex)
        {
            ulong result = 0;

            if (wheelEntity != WheelEntity.Rim) return result;
            if (!DoesRimExist(entityIndex) || !RimPartInputs.ElementAt(entityIndex).DoesStepExist(StepSide.Outer, stepIndex)) return result;

            result = RimPartInputs.ElementAt(entityIndex).OuterSteps.ElementAt(stepIndex).ConnectedGearParameters.GearEntityIds;

            return result;
        }

        /// <summary>
        /// Builds "&lt;localized name&gt; &lt;index&gt;" using the index exactly as passed, so
        /// index 0 gives the hub or rim text followed by " 0". Any other kind throws
        /// ArgumentOutOfRangeException with the entity's name as the parameter name.
        /// </summary>
        public string SetWheelElementDefaultName(WheelEntity wheelEntity, int index)
        {
            var defaultName = string.Empty;
            switch (wheelEntity)
            {
                case WheelEntity.Hub:
                    defaultName = Properties.Resources.IDS_Wheel_Model_Hub;
                    break;
                case WheelEntity.Rim:
                    defaultName = Properties.Resources.IDS_Wheel_Model_Rim;
                    break;
                default:
                    throw new ArgumentOutOfRangeException(wheelEntity.ToString());
            }

            return string.Format("{0} {1}", defaultName, index);
        }

        /// <summary>
        /// Builds "&lt;localized binding part text&gt; &lt;stepIndex&gt;" for a step, with the
        /// index used as given.
        /// </summary>
        public string SetWheelElementStepDefaultName(int stepIndex)
        {
            return string.Format("{0} {1}",
                    Properties.Resources.IDS_KeyJoint_Parallel_Model_Binding_Part, 
                    stepIndex);
        }
    }
}
