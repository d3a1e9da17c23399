/*
 * Holds all input parameter groups of a wheel (model, hub, rim, disk, spokes, slot and hub
 * sub-assembly) and carries out edits that involve more than one group. GetInputParameters fixes a
 * single order for every parameter, and InitializeHolders gives their holders consecutive ids in
 * that order, starting at ParametersReferenceIdOffset. Hubs and rims can be linked to outside
 * objects in two ways: through bindings kept in Model.BindingMaster, and through per-step
 * connection ids. The lookup, delete and revise methods keep those ids, the reversal flags and the
 * OffsetsX values in step when a link goes away. AddUniversalOffsetX and AddUniversalReverse shift
 * or mirror the unbound entities, and UpdateBingingMaster applies both when the leading binding
 * changes.
 */
using System.Collections.Generic;
using System.Linq;
using TFlex.Gears.Plugin.Connector.Wheel;
using TFlex.Gears.Plugin.KeyJoints;
using TFlex.Gears.Plugin.Shaft;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Gears.Plugin.Properties;
using System;

namespace TFlex.Gears.Plugin.Wheel
{
    /// <summary>
    /// Most lookups below read per-step data with a step index fixed at 0, so only the first step
    /// of a hub or rim takes part in linking, binding cleanup and reversal.
    /// </summary>
    public class WheelInput : BaseWheelInput, IVariableHolder, IWheelInput
    {
        #region Свойства

        /// <summary>
        /// Each group starts as a new instance, so a freshly built WheelInput has no null group.
        /// Assign copies through each group's own Assign into these existing instances rather than
        /// replacing the references.
        /// </summary>
        public ModelInput Model { get; set; } = new ModelInput();
        public HubInput Hub { get; set; } = new HubInput();
        public RimInput Rim { get; set; } = new RimInput();
        public DiskInput Disk { get; set; } = new DiskInput();
        public SpokeInput Spokes { get; set; } = new SpokeInput();
        public SlotInput Slot { get; set; } = new SlotInput();
        public HubSubAssemblyInput HubSubAssembly { get; set; } = new HubSubAssemblyInput();

        #endregion

        #region Конструкторы

        /// <summary>
        /// Unlike the owner constructor, this one does not call InitializeHolders, so no parameter
        /// holders are created here.
        /// </summary>
        public WheelInput()
        {

        }

        /// <summary>
        /// Builds the input and creates every parameter holder at once, bound to the given owner
        /// operation.
        /// </summary>
        public WheelInput(ProxyOperation owner)
        {
            InitializeHolders(owner);
        }

        #endregion

        #region Методы

        public void InitializeHolders(ProxyOperation owner)
        {
            // Holder ids are positional. The first parameter yielded gets
            // ParametersReferenceIdOffset, the next gets that value plus one, and so on. If the
            // offset were 100, ChamferRadius would get 100, FacetConstructionValueUniversal 101
            // and FacetConstructionAngleUniversal 102.
            int index = ParametersReferenceIdOffset;

            foreach (IInputParameter input in GetInputParameters())
            {
                // A null entry is skipped by the null-conditional call, but the increment below
                // still runs. Every position therefore uses up one id, and later parameters keep
                // their numbers whether or not an earlier slot is filled.
                input?.CreateHolder(index, owner);
                index++;
            }
        }

        public void UpgradeFromOldToLatestVersion(GearProxyVersion oldVersion, ProxyUpgradeArgs deserializerEvents)
        {
        }
        /// <summary>
        /// A lazy iterator whose yield order sets each parameter's holder id in InitializeHolders.
        /// Moving, inserting or removing an entry changes the id of every entry after it, so new
        /// entries keep earlier ids stable only when added at the end. HubSubAssembly contributes
        /// no entries.
        /// </summary>
        public IEnumerable<IInputParameter> GetInputParameters()
        {
            yield return Model.ChamferRadius;
            yield return Model.FacetConstructionValueUniversal;
            yield return Model.FacetConstructionAngleUniversal;
            yield return Model.Facet1ConstructionValueUniversal;
            yield return Model.Facet2ConstructionValueUniversal;
            yield return Model.RadiusConstructionValueUniversal;
            yield return Model.FacetConnectionValueUniversal;
            yield return Model.FacetConnectionAngleUniversal;
            yield return Model.Facet1ConnectionValueUniversal;
            yield return Model.Facet2ConnectionValueUniversal;
            yield return Model.RadiusConnectionValueUniversal;
            yield return Model.PatternTaper;

            // Hub parameters follow the model-wide ones: the main bore and outer geometry first,
            // then reference and manufacturing offsets, then the inner and outer step sets.
            yield return Hub.Lengths;
            yield return Hub.InnerDiameters;
            yield return Hub.InnerLeftDiameters;
            yield return Hub.InnerRightDiameters;
            yield return Hub.ConeAngles;
            yield return Hub.OuterDiameters;
            yield return Hub.OffsetsX;
            yield return Hub.LCSOffsetsX;
            yield return Hub.BindingOffsetsX;
            yield return Hub.FacetValuesOnShaftSurfaceLeft;
            yield return Hub.FacetValuesOnShaftSurfaceRight;
            yield return Hub.FacetAnglesOnShaftSurfaceLeft;
            yield return Hub.FacetAnglesOnShaftSurfaceRight;
            yield return Hub.Facet1ValuesOnShaftSurfaceLeft;
            yield return Hub.Facet1ValuesOnShaftSurfaceRight;
            yield return Hub.Facet2ValuesOnShaftSurfaceLeft;
            yield return Hub.Facet2ValuesOnShaftSurfaceRight;
            yield return Hub.RadiusValuesOnShaftSurfaceLeft;
            yield return Hub.RadiusValuesOnShaftSurfaceRight;
            yield return Hub.ReferenceStartCenterPointX;
            yield return Hub.ReferenceStartCenterPointY;
            yield return Hub.ReferenceStartCenterPointZ;
            yield return Hub.ReferenceEndCenterPointX;
            yield return Hub.ReferenceEndCenterPointY;
            yield return Hub.ReferenceEndCenterPointZ;
            yield return Hub.ManufactoringLinearOffsetX;
            yield return Hub.ManufactoringLinearOffsetY;
            yield return Hub.ManufactoringLinearOffsetZ;
            yield return Hub.ManufactoringAngularOffsetX;
            yield return Hub.ManufactoringAngularOffsetY;
            yield return Hub.ManufactoringAngularOffsetZ;
            yield return Hub.StartPoint;
            yield return Hub.EndPoint;
            yield return Hub.InnerStepLengths;
            yield return Hub.InnerStepLeftDiameters;
            yield return Hub.InnerStepRightDiameters;
            yield return Hub.InnerStepConeAngles;
            yield return Hub.InnerStepFacetValuesLeft;
            yield return Hub.InnerStepFacetValuesRight;
            yield return Hub.InnerStepFacetAnglesLeft;
            yield return Hub.InnerStepFacetAnglesRight;
            yield return Hub.InnerStepFacet1ValuesLeft;
            yield return Hub.InnerStepFacet1ValuesRight;
            yield return Hub.InnerStepFacet2ValuesLeft;
            yield return Hub.InnerStepFacet2ValuesRight;
            yield return Hub.InnerStepRadiusValuesLeft;
            yield return Hub.InnerStepRadiusValuesRight;
            yield return Hub.InnerStepStartPoint;
            yield return Hub.InnerStepEndPoint;
            yield return Hub.InnerStepForceApplicationXCoordinate;
            yield return Hub.InnerStepForceApplicationYCoordinate;
            yield return Hub.OuterStepLengths;
            yield return Hub.OuterStepLeftDiameters;
            yield return Hub.OuterStepRightDiameters;
            yield return Hub.OuterStepConeAngles;
            yield return Hub.OuterStepFacetValuesLeft;
            yield return Hub.OuterStepFacetValuesRight;
            yield return Hub.OuterStepFacetAnglesLeft;
            yield return Hub.OuterStepFacetAnglesRight;
            yield return Hub.OuterStepFacet1ValuesLeft;
            yield return Hub.OuterStepFacet1ValuesRight;
            yield return Hub.OuterStepFacet2ValuesLeft;
            yield return Hub.OuterStepFacet2ValuesRight;
            yield return Hub.OuterStepRadiusValuesLeft;
            yield return Hub.OuterStepRadiusValuesRight;
            yield return Hub.OuterStepStartPoint;
            yield return Hub.OuterStepEndPoint;
            yield return Hub.OuterStepForceApplicationXCoordinate;
            yield return Hub.OuterStepForceApplicationYCoordinate;

            // Rim parameters cover geometry for several gear kinds (cylindrical, cone, worm wheel,
            // globoid worm), followed by offsets, reference points and the inner, middle and outer
            // step sets.
            yield return Rim.Lengths;
            yield return Rim.ConnectionRadiusesValue;
            yield return Rim.ConnectionFacetValues;
            yield return Rim.ConnectionFacetAngles;
            yield return Rim.ConnectionFacet1Values;
            yield return Rim.ConnectionFacet2Values;
            yield return Rim.InnerDiameters;
            yield return Rim.MiddleDiameters;
            yield return Rim.OuterDiameters;
            yield return Rim.FacetValuesOnOuterSurfaceLeft;
            yield return Rim.FacetValuesOnOuterSurfaceRight;
            yield return Rim.FacetAnglesOnOuterSurfaceLeft;
            yield return Rim.FacetAnglesOnOuterSurfaceRight;
            yield return Rim.Facet1ValuesOnOuterSurfaceLeft;
            yield return Rim.Facet1ValuesOnOuterSurfaceRight;
            yield return Rim.Facet2ValuesOnOuterSurfaceLeft;
            yield return Rim.Facet2ValuesOnOuterSurfaceRight;
            yield return Rim.RadiusValuesOnOuterSurfaceLeft;
            yield return Rim.RadiusValuesOnOuterSurfaceRight;
            yield return Rim.InnerToothTipDiameters;
            yield return Rim.InnerToothPitchDiameters;
            yield return Rim.InnerToothFootDiameters;
            yield return Rim.ToothFaceLengths;
            yield return Rim.ToolOuterDiameter;
            yield return Rim.ToolGaps;
            yield return Rim.ConeTipAngles;
            yield return Rim.ConePitchAngles;
            yield return Rim.ConeFootAngles;
            yield return Rim.InnerInsideConeDiameters;
            yield return Rim.InnerOutsideConeDiameters;
            yield return Rim.OuterInsideConeDiameters;
            yield return Rim.OuterOutsideConeDiameters;
            yield return Rim.CrownOffsets;
            yield return Rim.CrownWidths;
            yield return Rim.WormWheelTipDiameters;
            yield return Rim.WormWheelPitchDiameters;
            yield return Rim.WormWheelFootDiameters;
            yield return Rim.WormPitchDiameters;
            yield return Rim.WormFootDiameters;
            yield return Rim.WormWheelTroatFormRadiuses;
            yield return Rim.GearCrownOffset;
            yield return Rim.DistanceFromTipToBottom;
            yield return Rim.PositioningRotation;
            yield return Rim.LeftFacetValue1;
            yield return Rim.LeftFacetValue2;
            yield return Rim.RightFacetValue1;
            yield return Rim.RightFacetValue2;
            yield return Rim.ToothFootDiameter;
            yield return Rim.ToothPitchDiameter;
            yield return Rim.GrooveDepth;
            yield return Rim.GrooveDiameter;
            yield return Rim.GloboidWormThroatFormRadiuses;
            yield return Rim.GloboidWormTipDiameters;
            yield return Rim.GloboidWormPitchDiameters;
            yield return Rim.GloboidWormFootDiameters;
            yield return Rim.GloboidWormWidths;
            yield return Rim.GloboidWormMaxRootDiameters;
            yield return Rim.OffsetsX;
            yield return Rim.LCSOffsetsX;
            yield return Rim.OffsetGearsX;
            yield return Rim.BindingOffsetsX;
            yield return Rim.OffsetXGearLCS;
            yield return Rim.OffsetXShaftStepsLCS;
            yield return Rim.LeadingOffsetX;
            yield return Rim.ReferenceCenterPointX;
            yield return Rim.ReferenceCenterPointY;
            yield return Rim.ReferenceCenterPointZ;
            yield return Rim.StartOffsetX;
            yield return Rim.EndOffsetX;
            yield return Rim.ManufactoringLinearOffsetX;
            yield return Rim.ManufactoringLinearOffsetY;
            yield return Rim.ManufactoringLinearOffsetZ;
            yield return Rim.ManufactoringAngularOffsetX;
            yield return Rim.ManufactoringAngularOffsetY;
            yield return Rim.ManufactoringAngularOffsetZ;
            yield return Rim.StartPoint;
            yield return Rim.EndPoint;

            yield return Rim.InnerStepLengths;
            yield return Rim.InnerStepLeftDiameters;
            yield return Rim.InnerStepRightDiameters;
            yield return Rim.InnerStepConeAngles;
            yield return Rim.InnerStepFacetValuesLeft;
            yield return Rim.InnerStepFacetValuesRight;
            yield return Rim.InnerStepFacetAnglesLeft;
            yield return Rim.InnerStepFacetAnglesRight;
            yield return Rim.InnerStepFacet1ValuesLeft;
            yield return Rim.InnerStepFacet1ValuesRight;
            yield return Rim.InnerStepFacet2ValuesLeft;
            yield return Rim.InnerStepFacet2ValuesRight;
            yield return Rim.InnerStepRadiusValuesLeft;
            yield return Rim.InnerStepRadiusValuesRight;
            yield return Rim.InnerStepStartPoint;
            yield return Rim.InnerStepEndPoint;
            yield return Rim.InnerStepForceApplicationXCoordinate;
            yield return Rim.InnerStepForceApplicationYCoordinate;
            yield return Rim.MiddleStepLengths;
            yield return Rim.MiddleStepLeftDiameters;
            yield return Rim.MiddleStepRightDiameters;
            yield return Rim.MiddleStepConeAngles;
            yield return Rim.MiddleStepFacetValuesLeft;
            yield return Rim.MiddleStepFacetValuesRight;
            yield return Rim.MiddleStepFacetAnglesLeft;
            yield return Rim.MiddleStepFacetAnglesRight;
            yield return Rim.MiddleStepFacet1ValuesLeft;
            yield return Rim.MiddleStepFacet1ValuesRight;
            yield return Rim.MiddleStepFacet2ValuesLeft;
            yield return Rim.MiddleStepFacet2ValuesRight;
            yield return Rim.MiddleStepRadiusValuesLeft;
            yield return Rim.MiddleStepRadiusValuesRight;
            yield return Rim.MiddleStepStartPoint;
            yield return Rim.MiddleStepEndPoint;
            yield return Rim.OuterStepLengths;
            yield return Rim.OuterStepLeftDiameters;
            yield return Rim.OuterStepRightDiameters;
            yield return Rim.OuterStepConeAngles;
            yield return Rim.OuterStepFacetValuesLeft;
            yield return Rim.OuterStepFacetValuesRight;
            yield return Rim.OuterStepFacetAnglesLeft;
            yield return Rim.OuterStepFacetAnglesRight;
            yield return Rim.OuterStepFacet1ValuesLeft;
            yield return Rim.OuterStepFacet1ValuesRight;
            yield return Rim.OuterStepFacet2ValuesLeft;
            yield return Rim.OuterStepFacet2ValuesRight;
            yield return Rim.OuterStepRadiusValuesLeft;
            yield return Rim.OuterStepRadiusValuesRight;
            yield return Rim.OuterStepStartPoint;
            yield return Rim.OuterStepEndPoint;
            yield return Rim.OuterStepForceApplicationXCoordinate;
            yield return Rim.OuterStepForceApplicationYCoordinate;

            // The disk group includes separate left and right rib sets, each with its own
            // manufacturing offsets.
            yield return Disk.Thickness;
            yield return Disk.ConnectionRadiusesValue;
            yield return Disk.ConnectionFacetValues;
            yield return Disk.ConnectionFacetAngles;
            yield return Disk.ConnectionFacet1Values;
            yield return Disk.ConnectionFacet2Values;
            yield return Disk.Tilt;
            yield return Disk.OffsetsX;
            yield return Disk.InnerDiameter;
            yield return Disk.OuterDiameter;
            yield return Disk.BindingOffsetsX;
            yield return Disk.OuterLocalOffsetsX;
            yield return Disk.InnerLocalOffsetsX;
            yield return Disk.NumberOfLeftRibs;
            yield return Disk.LeftRibsFacetRadius;
            yield return Disk.LeftRibsHeight;
            yield return Disk.LeftRibsConnectionRadius;
            yield return Disk.LeftRibsOuterLength;
            yield return Disk.LeftRibsInnerLength;
            yield return Disk.LeftRibsWidth;
            yield return Disk.LeftRibsRotationAngle;
            yield return Disk.LeftRibsPatternTaper;
            yield return Disk.NumberOfRightRibs;
            yield return Disk.RightRibsFacetRadius;
            yield return Disk.RightRibsHeight;
            yield return Disk.RightRibsConnectionRadius;
            yield return Disk.RightRibsOuterLength;
            yield return Disk.RightRibsInnerLength;
            yield return Disk.RightRibsWidth;
            yield return Disk.RightRibsRotationAngle;
            yield return Disk.RightRibsPatternTaper;
            yield return Disk.ManufactoringLinearOffsetX;
            yield return Disk.ManufactoringLinearOffsetY;
            yield return Disk.ManufactoringLinearOffsetZ;
            yield return Disk.ManufactoringAngularOffsetX;
            yield return Disk.ManufactoringAngularOffsetY;
            yield return Disk.ManufactoringAngularOffsetZ;
            yield return Disk.LeftRibsManufactoringLinearOffsetX;
            yield return Disk.LeftRibsManufactoringLinearOffsetY;
            yield return Disk.LeftRibsManufactoringLinearOffsetZ;
            yield return Disk.LeftRibsManufactoringAngularOffsetX;
            yield return Disk.LeftRibsManufactoringAngularOffsetY;
            yield return Disk.LeftRibsManufactoringAngularOffsetZ;
            yield return Disk.RightRibsManufactoringLinearOffsetX;
            yield return Disk.RightRibsManufactoringLinearOffsetY;
            yield return Disk.RightRibsManufactoringLinearOffsetZ;
            yield return Disk.RightRibsManufactoringAngularOffsetX;
            yield return Disk.RightRibsManufactoringAngularOffsetY;
            yield return Disk.RightRibsManufactoringAngularOffsetZ;

            yield return Spokes.NumberOfSpokes;
            yield return Spokes.OuterLength;
            yield return Spokes.InnerLength;
            yield return Spokes.Width;
            yield return Spokes.TiltAngle;
            yield return Spokes.RotationAngle;
            yield return Spokes.ConnectionRadius;
            yield return Spokes.InnerThickness;
            yield return Spokes.SpokeEllipseInnerThickness;
            yield return Spokes.RiffHeight;
            yield return Spokes.OffsetsX;
            yield return Spokes.BindingOffsetsX;
            yield return Spokes.ManufactoringLinearOffsetX;
            yield return Spokes.ManufactoringLinearOffsetY;
            yield return Spokes.ManufactoringLinearOffsetZ;
            yield return Spokes.ManufactoringAngularOffsetX;
            yield return Spokes.ManufactoringAngularOffsetY;
            yield return Spokes.ManufactoringAngularOffsetZ;

            // Slot parameters come last among the groups; the Rim entries after them sit outside
            // the rim block.
            yield return Slot.SlotDiameter;
            yield return Slot.InnerThickness;
            yield return Slot.OuterThickness;
            yield return Slot.InnerSlotThickness;
            yield return Slot.OuterSlotThickness;
            yield return Slot.OuterDiameter;
            yield return Slot.InnerDiameter;
            yield return Slot.SlotGapToHub;
            yield return Slot.SlotGapToRim;
            yield return Slot.BasicSlotDiameter;
            yield return Slot.SlotRounding;
            yield return Slot.SlotDepth;
            yield return Slot.SlotRadiusesValue;
            yield return Slot.SlotFacetValues;
            yield return Slot.SlotFacetAngles;
            yield return Slot.SlotFacet1Values;
            yield return Slot.SlotFacet2Values;
            yield return Slot.NumberOfSlots;
            yield return Slot.StartAngle;
            yield return Slot.ManufactoringLinearOffsetX;
            yield return Slot.ManufactoringLinearOffsetY;
            yield return Slot.ManufactoringLinearOffsetZ;
            yield return Slot.ManufactoringAngularOffsetX;
            yield return Slot.ManufactoringAngularOffsetY;
            yield return Slot.ManufactoringAngularOffsetZ;
            yield return Slot.SlotLeftOffset;
            yield return Slot.SlotRightOffset;

            // These Rim entries are yielded after the slot group instead of with the other rim
            // parameters. This placement leaves the holder ids of every entry above them
            // unchanged.
            yield return Rim.PitchConeTopDistances;
            yield return Rim.ReferenceEndCenterPointX;
            yield return Rim.ReferenceEndCenterPointY;
            yield return Rim.ReferenceEndCenterPointZ;
        }

        /// <summary>
        /// Copies the base data first, then each group in turn, including HubSubAssembly, which
        /// GetInputParameters does not list.
        /// </summary>
        public void Assign(WheelInput other)
        {
            base.Assign(other);

            Model.Assign(other.Model);
            Hub.Assign(other.Hub);
            Rim.Assign(other.Rim);
            Disk.Assign(other.Disk);
            Spokes.Assign(other.Spokes);
            Slot.Assign(other.Slot);
            HubSubAssembly.Assign(other.HubSubAssembly);
        }

        /// <summary>
        /// Only the rim group is checked and resized; the other groups are left as they are.
        /// </summary>
        public void CheckAndResize()
        {
            Rim.CheckAndResize();
        }

        /// <summary>
        /// Shortens the two pending-deletion lists. An entry that still matches a live connection
        /// on a rim or hub is removed from its list, while entries with no match stay queued.
        /// </summary>
        internal void ReviseProxiesToDelete()
        {
            // Used as the step index in both searches below, so only step 0 of each rim and hub is
            // compared.
            int i = 0;

            
            // Entries are copied into a separate list first, so removals from
            // ProxiesOnRimsToDelete happen while a snapshot is being walked rather than the
            // collection itself.
            var deleting = new List<WheelPartModificationInput>();

            foreach(var item in ProxiesOnRimsToDelete)
            {
                deleting.Add(item);
            }

            for (int j = 0; j < deleting.Count; j++)
            {
                for (int k = 0; k < Rim.Count; k++)
                {
                    // A rim entry counts as still in use only when both the connected gear id and
                    // the entity number match the same rim. A matching id on a different entity
                    // number leaves the entry queued.
                    if (Rim.CurrentConnectedGearIds.Get(k, i) == deleting[j].ConnectedProxyObjectId &&
                    Rim.EntityIndexes.Get(k, i) == deleting[j].EntityNumber)
                    {
                        ProxiesOnRimsToDelete.Remove(deleting[j]);
                        // One match is enough to drop the entry, so the remaining rims are not
                        // checked for it.
                        break;
                    }
                }
                
            }

            // Same snapshot approach for the hub list. Here only the connected object id is
            // compared, against each hub's connected command id at step 0.
            var deletingHub = new List<WheelPartModificationInput>();

            foreach (var item in ProxiesOnHubsToDelete)
            {
                deletingHub.Add(item);
            }

            for (int j = 0; j < deletingHub.Count; j++)
            {
                for (int k = 0; k < Hub.Count; k++)
                {
                    if (Hub.CurrentConnectedCommandIds.Get(k, i) == deletingHub[j].ConnectedProxyObjectId)                        
                    {
                        ProxiesOnHubsToDelete.Remove(deletingHub[j]);
                        break;
                    }
                }
            }
        }

        //Возвращает адрес объекта (только колёса) по id

        public ConnectedToWheelObjectAddress GetConnectedObjectAddress(ulong objectId)
        {
            // An id of 0 marks an empty link slot; FindFirstAvailableRim treats 0 as free and the
            // rim delete writes 0. Returning early here keeps a search for 0 from matching every
            // unlinked rim.
            if (objectId == 0)
            {
                return new ConnectedToWheelObjectAddress
                {
                    DoesExist = false
                };
            }

            // Only step 0 is searched. The address returned does not set EntityStep.
            int stepIndex = 0;


            // Search order is hub by hub, checking the start end before the end end of each, then
            // rims. The first match is returned, so when one id appears in several places,
            // repeated calls are needed to reach them all.
            for (int hubIndex = 0; hubIndex < Hub.Count; hubIndex++)
            {
                if (Hub.HubStartCreationInfos.Get(hubIndex, stepIndex).PositioningMasterParent.ParentProxyId == objectId)
                {
                    return new ConnectedToWheelObjectAddress
                    {
                        DoesExist = true,
                        WheelEntity = WheelEntity.Hub,
                        EntityIndex = hubIndex,
                        BindingPosition = BindingPosition.Start
                    };
                }

                if (Hub.HubEndCreationInfos.Get(hubIndex, stepIndex).PositioningMasterParent.ParentProxyId == objectId)
                {
                    return new ConnectedToWheelObjectAddress
                    {
                        DoesExist = true,
                        WheelEntity = WheelEntity.Hub,
                        EntityIndex = hubIndex,
                        BindingPosition = BindingPosition.End
                    };
                }
            }

            // A rim has one connected gear id per step and no start/end distinction, so a rim
            // match is always reported with BindingPosition.Start.
            for (int rimIndex = 0; rimIndex < Rim.Count; rimIndex++)
            {
                if (Rim.CurrentConnectedGearIds.Get(rimIndex, stepIndex) == objectId)
                {
                    return new ConnectedToWheelObjectAddress
                    {
                        DoesExist = true,
                        WheelEntity = WheelEntity.Rim,
                        EntityIndex = rimIndex,
                        BindingPosition = BindingPosition.Start
                    };
                }
            }

            // Reached when no hub end and no rim at step 0 holds the id, including when there are
            // no hubs or rims.
            return new ConnectedToWheelObjectAddress
            {
                DoesExist = false
            };
        }
        //Удаляет объект с соответствующим адресом. Возвращает false в случае неудачи.
        public bool DeleteConnectedObjectByAddress(ConnectedToWheelObjectAddress address)
        {
            

            // Addresses marked as not existing are rejected without touching any data; this is
            // what stops the loop in DeleteConnectedObjectById.
            if (!address.DoesExist)
            {
                return false;
            }

            // Any binding position other than Start is treated as the end. For the chosen end,
            // both the creation info's positioning parent and the connected positioning master are
            // reset.
            if (address.WheelEntity == WheelEntity.Hub)
            {
                if (address.BindingPosition == BindingPosition.Start)
                {
                    Hub.HubStartCreationInfos.Get(address.EntityIndex, address.EntityStep).PositioningMasterParent.Reset();
                    Hub.ConnectedToStartPositioningMasters.Get(address.EntityIndex, address.EntityStep).Reset();
                }
                else
                {
                    Hub.HubEndCreationInfos.Get(address.EntityIndex, address.EntityStep).PositioningMasterParent.Reset();
                    Hub.ConnectedToEndPositioningMasters.Get(address.EntityIndex, address.EntityStep).Reset();
                }
            }

            // Writing 0 marks the rim's gear slot as free, the same state FindFirstAvailableRim
            // looks for.
            if (address.WheelEntity == WheelEntity.Rim)
            {
                Rim.CurrentConnectedGearIds.Set(address.EntityIndex, address.EntityStep, 0);
            }

            // Returns true for any address marked as existing, even if its entity is neither a hub
            // nor a rim and nothing was changed.
            return true;
        }

        //Удаляет все объекты с определённым id
        public bool DeleteConnectedObjectById(ulong objectId)
        {
            // Set once any deletion succeeds. With objectId 0 the first search already reports no
            // match, so the loop runs once and the method returns false.
            bool deletingSucceed = false;

            ConnectedToWheelObjectAddress address;

            // Repeats search and delete until the search reports nothing. The loop ends only
            // because each deletion clears the link it matched, so the next search moves on to the
            // following occurrence.
            do
            {
                address = GetConnectedObjectAddress(objectId);
                if (DeleteConnectedObjectByAddress(address))
                {
                    deletingSucceed = true;
                }
            }
            while (address.DoesExist);

            return deletingSucceed;
        }


        /// <summary>
        /// Moves the unbound parts of the wheel by subtracting offset from their OffsetsX values;
        /// optionally shifts every binding by the same amount. Slots have no OffsetsX and are not
        /// touched.
        /// </summary>
        public void AddUniversalOffsetX(double offset, bool updateBindingOffsets = true)
        {
            WheelBinding binding;

            int entityId = -1;

            for (int i = 0; i < Hub.Count; i++)
            {
                entityId = Hub.IDs[i];

                // A hub counts as bound if it has a binding at either its start or its end; b1
                // holds the start lookup and binding holds the end lookup.
                WheelBinding b1 = Model.BindingMaster.GetBindingByItemData(WheelEntity.Hub, entityId, BindingPosition.Start);
                binding = Model.BindingMaster.GetBindingByItemData(WheelEntity.Hub, entityId, BindingPosition.End);

                // Example: with offset 5, an unbound hub at 12 moves to 7. A hub bound at either
                // end instead gets 0, because its position comes from its binding rather than from
                // this offset.
                if (b1 == null && binding == null)
                {
                    Hub.OffsetsX.Parameters[i].Value -= offset;
                }
                else
                {
                    Hub.OffsetsX.Parameters[i].Value = 0;
                }
            }

            for (int i = 0; i < Rim.Count; i++)
            {
                entityId = Rim.IDs[i];
                WheelBinding b1 = Model.BindingMaster.GetBindingByItemData(WheelEntity.Rim, entityId, BindingPosition.Start);
                binding = Model.BindingMaster.GetBindingByItemData(WheelEntity.Rim, entityId, BindingPosition.End);

                if (b1 == null && binding == null)
                {
                    Rim.OffsetsX.Parameters[i].Value -= offset;
                }
                else
                {
                    Rim.OffsetsX.Parameters[i].Value = 0;
                }
            }

            // Disks and spokes are not checked for bindings; each one is shifted.
            for (int i = 0; i < Disk.Count; i++)
                Disk.OffsetsX.Parameters[i].Value -= offset;

            for (int i = 0; i < Spokes.Count; i++)
                Spokes.OffsetsX.Parameters[i].Value -= offset;

            // UpdateBingingMaster passes false here, so only the entity offsets move and the
            // bindings are left alone.
            if (updateBindingOffsets)
            {
                Model.BindingMaster.AddOffsetXForAllBindings(offset);
            }
        }

        /// <summary>
        /// Mirrors the wheel along its axis. Each unbound hub and rim has its reversal flag at step
        /// 0 toggled and its OffsetsX negated; disks and spokes are flipped and negated without a
        /// binding check; slots only have their flag toggled.
        /// </summary>
        public void AddUniversalReverse(bool updateBindingReverses = true)
        {
            WheelBinding binding;

            int entityId = -1;

            int stepIndex = 0;

            for (int i = 0; i < Hub.Count; i++)
            {
                entityId = Hub.IDs[i];

                WheelBinding b1 = Model.BindingMaster.GetBindingByItemData(WheelEntity.Hub, entityId, BindingPosition.Start);
                binding = Model.BindingMaster.GetBindingByItemData(WheelEntity.Hub, entityId, BindingPosition.End);

                // The same either-end test as in AddUniversalOffsetX. Bound hubs keep their flag
                // and offset, since their orientation follows the binding. Example: an unbound hub
                // at offset 7, not reversed, becomes reversed at -7.
                if (b1 == null && binding == null)
                {
                    Hub.IsHubReversed.Set(i, stepIndex, !Hub.IsHubReversed.Get(i, stepIndex));
                    Hub.OffsetsX.Parameters[i].Value *= -1;
                }
            }

            for (int i = 0; i < Rim.Count; i++)
            {
                entityId = Rim.IDs[i];
                WheelBinding b1 = Model.BindingMaster.GetBindingByItemData(WheelEntity.Rim, entityId, BindingPosition.Start);
                binding = Model.BindingMaster.GetBindingByItemData(WheelEntity.Rim, entityId, BindingPosition.End);

                if (b1 == null && binding == null)
                {
                    Rim.IsGearCrownReversed.Set(i, stepIndex, !Rim.IsGearCrownReversed.Get(i, stepIndex));
                    Rim.OffsetsX.Parameters[i].Value *= -1;
                }
            }

            for (int i = 0; i < Disk.Count; i++)
            {
                Disk.IsDiskReversed[i] = !Disk.IsDiskReversed[i];
                Disk.OffsetsX.Parameters[i].Value *= -1;
            }

            for (int i = 0; i < Spokes.Count; i++)
            {
                Spokes.IsSpokeReversed[i] = !Spokes.IsSpokeReversed[i];
                Spokes.OffsetsX.Parameters[i].Value *= -1;
            }

            // Slots carry no OffsetsX in this class, so only their direction flag changes.
            for (int i = 0; i < Slot.Count; i++)
            {
                Slot.IsSlotReversed[i] = !Slot.IsSlotReversed[i];
            }

            // UpdateBingingMaster passes false so that only the entities are mirrored and the
            // bindings are not.
            if (updateBindingReverses)
            {
                Model.BindingMaster.AddReverseForAllBindings();
            }
        }

        /// <summary>
        /// Reports the reversal flag, at step 0, of the hub or rim that owns the leading binding.
        /// Returns false when there is no leading binding or its owner is neither a hub nor a rim.
        /// </summary>
        internal bool IsLeadingBindingReversed()
        {
            WheelBinding binding = Model.BindingMaster.LeadingBinding;
            int stepIndex = 0;

            if (binding == null)
                return false;

            // The binding stores the owner's id, not its position, so the id is turned into an
            // index before the per-step flag is read.
            if (binding.Owner == WheelEntity.Hub)
                return Hub.IsHubReversed.Get(Hub.GetIndexById(binding.OwnerId), stepIndex);

            if (binding.Owner == WheelEntity.Rim)
                return Rim.IsGearCrownReversed.Get(Rim.GetIndexById(binding.OwnerId), stepIndex);

            return false;
        }

        /// <summary>
        /// The count accessors below return the current size of each group for callers that only
        /// see the IWheelInput side.
        /// </summary>
        public int GetNumberOfHubs()
        {
            return Hub.Count;
        }

        public int GetNumberOfRims()
        {
            return Rim.Count;
        }

        public int GetNumberOfDisks()
        {
            return Disk.Count;
        }

        public int GetNumberOfSpokes()
        {
            return Spokes.Count;
        }

        public int GetNumberOfSlots()
        {
            return Slot.Count;
        }

        public int GetNumberOfHubSubAssemblies()
        {
            return HubSubAssembly.Count;
        }
        /// <summary>
        /// Hub sub-assemblies and any other entity kind fall through the switch, and no names are
        /// updated.
        /// </summary>
        public void UpdateNames(WheelEntity entity)
        {
            switch (entity)
            {
                case WheelEntity.Hub:
                    Hub.UpdateNames();
                    break;
                case WheelEntity.Rim:
                    Rim.UpdateNames();
                    break;
                case WheelEntity.Disk:
                    Disk.UpdateNames();
                    break;
                case WheelEntity.Slot:
                    Slot.UpdateNames();
                    break;
                case WheelEntity.Spoke:
                    Spokes.UpdateNames();
                    break;
            }
        }

        /// <summary>
        /// Each pass of the outer loop clears and refills the same two lists. Afterwards
        /// ConnectedHubIds holds every hub id in hub order and ConnectedRimIds every rim id in rim
        /// order. With no disks, both lists are left as they were.
        /// </summary>
        public void UpdateDiskConnectionInfo()
        {
            for (int i = 0; i < Disk.Count; i++)
            {
                Disk.ConnectedHubIds.Clear();

                for (int j = 0; j < Hub.Count; j++)
                {
                    Disk.ConnectedHubIds.Add(Hub.IDs[j]);
                }

                Disk.ConnectedRimIds.Clear();

                for (int j = 0; j < Rim.Count; j++)
                {
                    Disk.ConnectedRimIds.Add(Rim.IDs[j]);
                }
            }
        }

        /// <summary>
        /// Points the disk at the given index to the first hub and the first rim. At least one hub
        /// and one rim must exist, and index must already be a valid position in both disk id
        /// lists.
        /// </summary>
        public void InitializeDiskCoonectionData(int index)
        {
            Disk.ConnectedHubIds[index] = Hub.IDs[0];
            Disk.ConnectedRimIds[index] = Rim.IDs[0];
        }

        /// <summary>
        /// Drops hub selections that no longer point at an existing hub. Disks connected by other
        /// methods are left alone.
        /// </summary>
        public void UpdateDiskHubBinding()
        {
            for (int i = 0; i < Disk.Count; i++)
            {
                // The && short-circuits, so the id lookup runs only for disks whose connection
                // type is BySelection. Example: a disk that selected hub id 4 while the hubs are 1
                // and 2 is reset to None with id 0.
                if (Disk.TypeOfDiskConnectionToHubs[i] == TypeOfDiskConnectionToEntity.BySelection && !doesHubExist(i))
                {
                    Disk.TypeOfDiskConnectionToHubs[i] = TypeOfDiskConnectionToEntity.None;
                    Disk.ConnectedHubIds[i] = 0;
                }

                // A local function declared inside the loop body. It reads the disk's stored hub
                // id by position and scans all current hub ids for a match.
                bool doesHubExist(int diskIndex)
                {
                    int connectedHubId = Disk.ConnectedHubIds.ElementAt(diskIndex);

                    foreach (int id in Hub.IDs)
                    {
                        if (id == connectedHubId)
                        {
                            return true;
                        }
                    }

                    return false;
                }
            }
        }

        /// <summary>
        /// Mirror of UpdateDiskHubBinding for rims: a BySelection rim link whose id is no longer
        /// among the rim ids is reset to None and 0.
        /// </summary>
        public void UpdateDiskRimBinding()
        {
            for (int i = 0; i < Disk.Count; i++)
            {
                if (Disk.TypeOfDiskConnectionToRims[i] == TypeOfDiskConnectionToEntity.BySelection && !doesRimExist(i))
                {
                    Disk.TypeOfDiskConnectionToRims[i] = TypeOfDiskConnectionToEntity.None;
                    Disk.ConnectedRimIds[i] = 0;
                }

                bool doesRimExist(int diskIndex)
                {
                    int connectedRimId = Disk.ConnectedRimIds.ElementAt(diskIndex);

                    foreach (int id in Rim.IDs)
                    {
                        if (id == connectedRimId)
                        {
                            return true;
                        }
                    }

                    return false;
                }
            }
        }

        /// <summary>
        /// Returns the index of the first hub whose step-0 connected command id is 0, meaning free.
        /// Returns -1 when every hub is taken or there are no hubs. Example: command ids 7, 0, 0
        /// give 1.
        /// </summary>
        public int FindFirstAvailableHub()
        {
            int stepIndex = 0;
            for (int i = 0; i < Hub.Count; i++)
            {
                if (Hub.CurrentConnectedCommandIds.Get(i, stepIndex) == 0)
                {
                    return i;
                }
            }

            return -1;
        }

        /// <summary>
        /// Same search over rims using the step-0 connected gear id; -1 when none is free.
        /// </summary>
        public int FindFirstAvailableRim()
        {
            int stepIndex = 0;
            for (int i = 0; i < Rim.Count; i++)
            {
                if (Rim.CurrentConnectedGearIds.Get(i, stepIndex) == 0)
                {
                    return i;
                }
            }

            return -1;
        }

        /// <summary>
        /// Asks the binding master which bindings the document no longer supports, then removes
        /// each one through the hub or rim path. The owner's stored index is used to find it.
        /// </summary>
        public void ReviseBindings(Document document)
        {
            var bindingsToDelete = Model.BindingMaster.GetBindingsToDelete(document);

            // Bindings owned by anything other than a hub or rim are listed but not removed here.
            foreach (var binding in bindingsToDelete)
            {
                if (binding.Owner == WheelEntity.Hub)
                {
                    DeleteBindingFromHub(binding.OwnerIndex, binding.BindingPosition);
                }

                if (binding.Owner == WheelEntity.Rim)
                {
                    DeleteBindingFromRim(binding.OwnerIndex, binding.BindingPosition);
                }
            }
        }

        /// <summary>
        /// Detaches a hub end from its binding while keeping the hub where the binding held it. The
        /// binding's distance is written into OffsetsX before the binding is deleted. Direction
        /// flags are then corrected, and the positioning data for that end is cleared. Returns with
        /// no change when that end has no binding.
        /// </summary>
        public void DeleteBindingFromHub(int index, BindingPosition bindingPosition = BindingPosition.Start)
        {
            int stepIndex = 0;

            int entityId = Hub.IDs[index];
            WheelBinding entityBinding = Model.BindingMaster.GetBindingByItemData(WheelEntity.Hub, entityId, bindingPosition); ;

            if (entityBinding == null)
                return;

            // Whether the binding is the leading one must be read before DeleteBinding runs,
            // because its address can no longer be looked up afterwards.
            bool isLeading = false;

            if (Model.BindingMaster.GetBindingAddressByItemData(WheelEntity.Hub, entityId, bindingPosition).IsLeadingBinding)
                isLeading = true;

            // Turns the binding's position into a plain offset, so the unbound hub ends up at the
            // distance the binding gave it.
            Hub.OffsetsX.Parameters[index].Set(entityBinding.DistanceToPermanentBinding);

            Model.BindingMaster.DeleteBinding(WheelEntity.Hub, entityId, bindingPosition);

            // If a leading binding remains and runs opposite to the permanent binding, the hub's
            // direction is flipped and its offset is set to the hub length, which accounts for
            // measuring from the other end.
            if (Model.BindingMaster.LeadingBinding != null && !Model.BindingMaster.LeadingBinding.AreDirectionsSameWithPermanentBinding)
            {
                Hub.IsHubReversed.Set(index, stepIndex, !Hub.IsHubReversed.Get(index, stepIndex));
                Hub.OffsetsX.Parameters[index].Set(Hub.Lengths.GetParameter(index));
            }

            // For a non-leading binding, a reversed hub is brought back to normal direction by
            // moving its origin. Example: offset 30, length 10 and leading offset 5 give 30 - 10 -
            // 5 = 15.
            if (!isLeading)
            {
                double leadingOffset = 0;
                WheelBinding leadingBinding = Model.BindingMaster.LeadingBinding;

                if (leadingBinding != null)
                    leadingOffset = leadingBinding.OffsetAlongLeadingAxis;

                if (Hub.IsHubReversed.Get(index, stepIndex))
                {
                    Hub.IsHubReversed.Set(index, stepIndex, false);
                    Hub.OffsetsX.Parameters[index].Set(Hub.OffsetsX.GetParameter(index) - Hub.Lengths.GetParameter(index) - leadingOffset);
                }
            }

            // Only the released end is cleared. Resetting the master and setting its Id to 0 is
            // what the HasBinding check below reads.
            if (bindingPosition == BindingPosition.Start)
            {
                Hub.ConnectedToStartPositioningMasters.Get(index, stepIndex).Reset();
                Hub.ConnectedToStartPositioningMasters.Get(index, stepIndex).Id = 0;

                Hub.HubStartCreationInfos.Get(index, stepIndex).PositioningMasterParent.Reset();
            }
            else if (bindingPosition == BindingPosition.End)
            {
                Hub.ConnectedToEndPositioningMasters.Get(index, stepIndex).Reset();
                Hub.ConnectedToEndPositioningMasters.Get(index, stepIndex).Id = 0;

                Hub.HubEndCreationInfos.Get(index, stepIndex).PositioningMasterParent.Reset();
            }

            // The hub loses HasBinding only when neither end still has a positioning master id;
            // releasing one end of a hub bound at both ends keeps the flag.
            if (Hub.ConnectedToStartPositioningMasters.Get(index, stepIndex).Id == 0 && Hub.ConnectedToEndPositioningMasters.Get(index, stepIndex).Id == 0)
            {
                Hub.HasBinding.Set(index, stepIndex, false);
            }
        }

        /// <summary>
        /// Rim counterpart of DeleteBindingFromHub, using the same offset and direction steps. It
        /// does not clear positioning masters or HasBinding; it resets the rim's gear connection
        /// data instead.
        /// </summary>
        public void DeleteBindingFromRim(int index, BindingPosition bindingPosition = BindingPosition.Start)
        {
            int stepIndex = 0;

            int entityId = Rim.IDs[index];
            WheelBinding entityBinding = Model.BindingMaster.GetBindingByItemData(WheelEntity.Rim, entityId, bindingPosition); ;

            if (entityBinding == null)
                return;

            bool isLeading = false;

            if (Model.BindingMaster.GetBindingAddressByItemData(WheelEntity.Rim, entityId, bindingPosition).IsLeadingBinding)
                isLeading = true;

            Rim.OffsetsX.Parameters[index].Set(entityBinding.DistanceToPermanentBinding);

            Model.BindingMaster.DeleteBinding(WheelEntity.Rim, entityId, bindingPosition);

            // Clears the gear link at step 0 right after the binding is deleted and before the
            // direction corrections run.
            Rim.ResetGearConnectionData(index, stepIndex);

            if (Model.BindingMaster.LeadingBinding != null && !Model.BindingMaster.LeadingBinding.AreDirectionsSameWithPermanentBinding)
            {
                Rim.IsGearCrownReversed.Set(index, stepIndex, !Rim.IsGearCrownReversed.Get(index, stepIndex));
                Rim.OffsetsX.Parameters[index].Set(Rim.Lengths.GetParameter(index));
            }

            if (!isLeading)
            {
                double leadingOffset = 0;
                WheelBinding leadingBinding = Model.BindingMaster.LeadingBinding;

                if (leadingBinding != null)
                    leadingOffset = leadingBinding.OffsetAlongLeadingAxis;

                // Same un-reversal as for hubs: with offset 30, length 10 and leading offset 5,
                // the rim's offset becomes 15 and its flag becomes false.
                if (Rim.IsGearCrownReversed.Get(index, stepIndex))
                {
                    Rim.IsGearCrownReversed.Set(index, stepIndex, false);
                    Rim.OffsetsX.Parameters[index].Set(Rim.OffsetsX.GetParameter(index) - Rim.Lengths.GetParameter(index) - leadingOffset);
                }
            }
        }

        /// <summary>
        /// Applies a pending change of the leading binding to the entities: the offset between the
        /// old and new leading binding, then a mirror if their directions differ. The handler is
        /// then reset.
        /// </summary>
        public void UpdateBingingMaster()
        {
            if (Model.BindingMaster.LeadingBindingChangeHandler.IsLeadingBindingChanged)
            {
                // false keeps AddUniversalOffsetX from shifting the bindings; only hubs, rims,
                // disks and spokes move.
                AddUniversalOffsetX(Model.BindingMaster.LeadingBindingChangeHandler.NewLeadingBindingOffsetFromOld, false);

                if (Model.BindingMaster.LeadingBindingChangeHandler.NewLeadingBindingReverseFromOld)
                {
                    // Likewise mirrors only the entities, not the bindings.
                    AddUniversalReverse(false);
                }

                Model.BindingMaster.LeadingBindingChangeHandler.Reset();
            }
        }

        /// <summary>
        /// Any position other than Start selects the end creation info.
        /// </summary>
        public HubCreationInfo GetHubCreationInfo(BindingPosition bindingPosition, int hubIndex, int stepIndex)
        {
            if (bindingPosition == BindingPosition.Start)
                return Hub.HubStartCreationInfos.Get(hubIndex, stepIndex);
            else
                return Hub.HubEndCreationInfos.Get(hubIndex, stepIndex);
        }

        public RimCreationInfo GetRimCreationInfo(BindingPosition bindingPosition, int rimIndex, int stepIndex)
        {
            if (bindingPosition == BindingPosition.Start)
                return Rim.RimStartCreationInfos.Get(rimIndex, stepIndex);
            else
                return Rim.RimEndCreationInfos.Get(rimIndex, stepIndex);
            
        }

        public int GetHubId(int hubIndex)
        {
            return Hub.IDs[hubIndex];
        }

        public int GetRimId(int rimIndex)
        {
            return Rim.IDs[rimIndex];
        }

        public int GetDiskId(int diskIndex)
        {
            return Disk.IDs[diskIndex];
        }

        public int GetSpokeId(int spokeIndex)
        {
            return Spokes.IDs[spokeIndex];
        }

        public int GetSlotId(int slotIndex)
        {
            return Slot.IDs[slotIndex];
        }

        /// <summary>
        /// Returns the positioning master attached to the requested end of a hub or rim step, or
        /// null for any other entity kind.
        /// </summary>
        public ConnectedPluginEntity GetConnectedPluginEntity(WheelEntity wheelEntity, BindingPosition bindingPosition, int entityIndex, int stepIndex)
        {
            if (wheelEntity == WheelEntity.Hub)
            {
                if (bindingPosition == BindingPosition.Start)
                {
                    return Hub.ConnectedToStartPositioningMasters.Get(entityIndex, stepIndex);
                }
                else
                {
                    return Hub.ConnectedToEndPositioningMasters.Get(entityIndex, stepIndex);
                }
            }
            else if (wheelEntity == WheelEntity.Rim)
            {
                if (bindingPosition == BindingPosition.Start)
                {
                    return Rim.ConnectedToStartPositioningMasters.Get(entityIndex, stepIndex);
                }
                else
                {
                    return Rim.ConnectedToEndPositioningMasters.Get(entityIndex, stepIndex);
                }
            }

            return null;
        }

        /// <summary>
        /// The result depends only on the entity kind and index: a hub or rim returns its one
        /// length parameter whatever stepSide and stepIndex are. Other kinds give null.
        /// </summary>
        public RealParameter GetStepLength(WheelEntity wheelEntity, StepSide stepSide, int entityIndex, int stepIndex)
        {
            if (wheelEntity == WheelEntity.Hub)
            {
                return Hub.Lengths.GetParameter(entityIndex);
            }
            else if (wheelEntity == WheelEntity.Rim)
            {
                return Rim.Lengths.GetParameter(entityIndex);
            }

            return null;
        }

        /// <summary>
        /// A hub answers with its inner (bore) diameter and a rim with its outer diameter; stepSide
        /// and stepIndex are not consulted.
        /// </summary>
        public RealParameter GetStepDiameter(WheelEntity wheelEntity, StepSide stepSide, int entityIndex, int stepIndex)
        {
            if (wheelEntity == WheelEntity.Hub)
            {
                return Hub.InnerDiameters.GetParameter(entityIndex);
            }
            else if (wheelEntity == WheelEntity.Rim)
            {
                return Rim.OuterDiameters.GetParameter(entityIndex);
            }

            return null;
        }

        /// <summary>
        /// Builds a common step description. A hub supplies its bore type and cone settings, mixing
        /// per-entity parameters with step values. A rim is described as a plain cylinder of its
        /// outer diameter with no cone data. Other kinds give null.
        /// </summary>
        public GeneralEntityUniversalStep GetStepParameters(WheelEntity wheelEntity, StepSide stepSide, int entityIndex, int stepIndex)
        {
            GeneralEntityUniversalStep stepParameters = new GeneralEntityUniversalStep();

            if (wheelEntity == WheelEntity.Hub)
            {
                stepParameters.HubBoreType = Hub.HubBoreTypes.Get(entityIndex, stepIndex);
                stepParameters.Diameter = Hub.InnerDiameters.GetParameter(entityIndex);
                stepParameters.LeftDiameter = Hub.InnerLeftDiameters.GetParameter(entityIndex);
                stepParameters.RightDiameter = Hub.InnerRightDiameters.GetParameter(entityIndex);
                stepParameters.ConeAngle = Hub.ConeAngles.GetParameter(entityIndex);
                stepParameters.ConeEnterSelect = Hub.ConeEnterSelects.Get(entityIndex, stepIndex);
                stepParameters.ConeSideSelect = Hub.ConeSideSelects.Get(entityIndex, stepIndex);
                stepParameters.ConeSlope = Hub.ConeSlopes.Get(entityIndex, stepIndex);
                stepParameters.ConeSlopeNominal = Hub.ConeSlopeNominals.Get(entityIndex, stepIndex);
                stepParameters.IsConeSlopeUsed = Hub.IsConeSlopeUsed.Get(entityIndex, stepIndex);

                return stepParameters;
            }
            else if (wheelEntity == WheelEntity.Rim)
            {
                // Left, right and main diameters all share the outer diameter, so the rim step
                // reads as cylindrical; the cone angle and slope are null and the slope is marked
                // unused.
                stepParameters.HubBoreType = HubBoreType.Cylinder;
                stepParameters.Diameter = Rim.OuterDiameters.GetParameter(entityIndex);
                stepParameters.LeftDiameter = stepParameters.Diameter;
                stepParameters.RightDiameter = stepParameters.Diameter;
                stepParameters.ConeAngle = null;
                stepParameters.ConeEnterSelect = ConeEnter.DiamtersAndAngle;
                stepParameters.ConeSideSelect = ConeSide.Left;
                stepParameters.ConeSlope = null;
                stepParameters.IsConeSlopeUsed = false;
                

                return stepParameters;
            }

            return null;
        }

        /// <summary>
        /// A hub provides facets only for the inner step side and a rim only for the outer side; any
        /// other side gives null. The start end maps to the Left facet parameters and the end to
        /// the Right ones.
        /// </summary>
        public GeneralEntityStepFacet GetStepFacetParameters(WheelEntity wheelEntity, StepSide stepSide, BindingPosition bindingPosition, int entityIndex, int stepIndex)
        {
            // The result object is created before the entity and side checks, and is discarded
            // when null is returned.
            GeneralEntityStepFacet facetParameters = new GeneralEntityStepFacet();

            if (wheelEntity == WheelEntity.Hub)
            {
                if (stepSide != StepSide.Inner)
                    return null;

                if (bindingPosition == BindingPosition.Start)
                {
                    facetParameters.FacetValue = Hub.FacetValuesOnShaftSurfaceLeft.GetParameter(entityIndex);
                    facetParameters.FacetAngle = Hub.FacetAnglesOnShaftSurfaceLeft.GetParameter(entityIndex);
                    facetParameters.Facet1 = Hub.Facet1ValuesOnShaftSurfaceLeft.GetParameter(entityIndex);
                    facetParameters.Facet2 = Hub.Facet2ValuesOnShaftSurfaceLeft.GetParameter(entityIndex);
                    facetParameters.RadiusValue = Hub.RadiusValuesOnShaftSurfaceLeft.GetParameter(entityIndex);
                    facetParameters.FacetEdgeType = Hub.FacetEdgeLeftTypes.Get(entityIndex, stepIndex);
                    facetParameters.FacetEdgeParameter = Hub.FacetEdgeLeftParameters.Get(entityIndex, stepIndex);
                    facetParameters.AreUniversalFacetSettingsUsed = Hub.AreUniversalLeftFacetSettingsUsed.Get(entityIndex, stepIndex);
                }
                else
                {
                    facetParameters.FacetValue = Hub.FacetValuesOnShaftSurfaceRight.GetParameter(entityIndex);
                    facetParameters.FacetAngle = Hub.FacetAnglesOnShaftSurfaceRight.GetParameter(entityIndex);
                    facetParameters.Facet1 = Hub.Facet1ValuesOnShaftSurfaceRight.GetParameter(entityIndex);
                    facetParameters.Facet2 = Hub.Facet2ValuesOnShaftSurfaceRight.GetParameter(entityIndex);
                    facetParameters.RadiusValue = Hub.RadiusValuesOnShaftSurfaceRight.GetParameter(entityIndex);
                    facetParameters.FacetEdgeType = Hub.FacetEdgeRightTypes.Get(entityIndex, stepIndex);
                    facetParameters.FacetEdgeParameter = Hub.FacetEdgeRightParameters.Get(entityIndex, stepIndex);
                    facetParameters.AreUniversalFacetSettingsUsed = Hub.AreUniversalRightFacetSettingsUsed.Get(entityIndex, stepIndex);
                }

                return facetParameters;
            }
            else if (wheelEntity == WheelEntity.Rim)
            {
                if (stepSide != StepSide.Outer)
                    return null;

                if (bindingPosition == BindingPosition.Start)
                {
                    facetParameters.FacetValue = Rim.FacetValuesOnOuterSurfaceLeft.GetParameter(entityIndex);
                    facetParameters.FacetAngle = Rim.FacetAnglesOnOuterSurfaceLeft.GetParameter(entityIndex);
                    facetParameters.Facet1 = Rim.Facet1ValuesOnOuterSurfaceLeft.GetParameter(entityIndex);
                    facetParameters.Facet2 = Rim.Facet2ValuesOnOuterSurfaceLeft.GetParameter(entityIndex);
                    facetParameters.RadiusValue = Rim.RadiusValuesOnOuterSurfaceLeft.GetParameter(entityIndex);
                    facetParameters.FacetEdgeType = Rim.FacetEdgeLeftTypes.Get(entityIndex, stepIndex);
                    facetParameters.FacetEdgeParameter = Rim.FacetEdgeLeftParameters.Get(entityIndex, stepIndex);
                    facetParameters.AreUniversalFacetSettingsUsed = Rim.AreUniversalLeftFacetSettingsUsed.Get(entityIndex, stepIndex);
                }
                else
                {
                    facetParameters.FacetValue = Rim.FacetValuesOnOuterSurfaceRight.GetParameter(entityIndex);
                    facetParameters.FacetAngle = Rim.FacetAnglesOnOuterSurfaceRight.GetParameter(entityIndex);
                    facetParameters.Facet1 = Rim.Facet1ValuesOnOuterSurfaceRight.GetParameter(entityIndex);
                    facetParameters.Facet2 = Rim.Facet2ValuesOnOuterSurfaceRight.GetParameter(entityIndex);
                    facetParameters.RadiusValue = Rim.RadiusValuesOnOuterSurfaceRight.GetParameter(entityIndex);
                    facetParameters.FacetEdgeType = Rim.FacetEdgeRightTypes.Get(entityIndex, stepIndex);
                    facetParameters.FacetEdgeParameter = Rim.FacetEdgeRightParameters.Get(entityIndex, stepIndex);
                    facetParameters.AreUniversalFacetSettingsUsed = Rim.AreUniversalRightFacetSettingsUsed.Get(entityIndex, stepIndex);
                }

                return facetParameters;
            }

            return null;
        }

        /// <summary>
        /// Returns 0 for any entity that is not a hub, and for an entity or step index not present
        /// in ConnectorEntityIds. Out-of-range requests therefore give the empty id instead of
        /// failing.
        /// </summary>
        public ulong GetConnectorEntityId(WheelEntity wheelEntity, int entityIndex, int stepIndex)
        {
            if (wheelEntity != WheelEntity.Hub)
                return 0;
            else if (!Hub.ConnectorEntityIds.DoesEntityIndexExist(entityIndex) || !Hub.ConnectorEntityIds.DoesStepIndexExist(entityIndex, stepIndex))
                return 0;

            return Hub.ConnectorEntityIds.Get(entityIndex, stepIndex);
        }

        /// <summary>
        /// Rim counterpart: 0 for non-rims or for indexes missing from GearEntityIds, otherwise the
        /// stored gear entity id.
        /// </summary>
        public ulong GetGearEntityId(WheelEntity wheelEntity, int entityIndex, int stepIndex)
        {
            if (wheelEntity != WheelEntity.Rim)
                return 0;
            else if (!Rim.GearEntityIds.DoesEntityIndexExist(entityIndex) || !Rim.GearEntityIds.DoesStepIndexExist(entityIndex, stepIndex))
                return 0;

            return Rim.GearEntityIds.Get(entityIndex, stepIndex);
        }

        /// <summary>
        /// Builds a default name from the group's prefix and a one-based number. Index 0 gives the
        /// prefix followed by " 1". Only hubs and rims are supported.
        /// </summary>
        public string SetWheelElementDefaultName(WheelEntity wheelEntity, int index)
        {
            string wheelPartPrefix = String.Empty;

            switch (wheelEntity)
            {
                case WheelEntity.Hub:
                    wheelPartPrefix = Hub.SetEntityModelPrefix();
                    break;

                case WheelEntity.Rim:
                    wheelPartPrefix = Rim.SetEntityModelPrefix();
                    break;

                default:
                    // Any other entity kind throws, with the entity's name passed as the parameter
                    // name.
                    throw new ArgumentOutOfRangeException(wheelEntity.ToString());
            }

            return String.Format("{0} {1}", wheelPartPrefix, index + 1);
        }

        /// <summary>
        /// Unlike SetWheelElementDefaultName, the step index is used as given, not increased by
        /// one: step 2 gives the resource text followed by " 2".
        /// </summary>
        public string SetWheelElementStepDefaultName(int stepIndex)
        {
            return String.Format("{0} {1}", Resources.IDS_KeyJoint_Parallel_Model_Binding_Part, stepIndex);
        }
        #endregion
    }
}
