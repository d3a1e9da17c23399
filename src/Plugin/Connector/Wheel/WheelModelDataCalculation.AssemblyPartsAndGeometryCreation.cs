/*
 * Copies per-component parameters from a WheelTypeModelData into the matching arrays of a
 * WheelAssembly (rims, inner rims, disks, disk ribs, spoke rows and slots) and derives a few
 * values on the way, such as a rim's shifted origin, a cutout diameter, a slot's angular step and
 * its fitting offset. Each copy method walks an index from zero to an assembly count field and
 * pairs entry i of the model data with entry i of the assembly, so both arrays must hold at least
 * that many entries. Slots are flattened: each slot row yields one assembly slot per connected
 * disk id, and a running index carries across rows. CreateGeometry then runs the geometry steps in
 * a fixed order, and the hub and rim steps allocate one out-parameter record per entity before
 * that entity's own calculation runs.
 */
using System;
using System.Linq;
using TFlex.Gears.Plugin.Wheel;
using static TFlex.Model.Model3D.BooleanOperation;

namespace TFlex.Gears.Plugin.Connector.Wheel
{
    partial class WheelModelDataCalculation
    {
        #region RimsCalculation
        // Calculation for Rims
        internal void RimsCalculation(WheelTypeModelData wheelTypeModelData,WheelAssembly wheelAssembly)
        {
            // This index is never changed, so the two _input lookups near the end of the loop pass
            // 0 as their second argument for every rim.
            var index = 0;
            // Rims and RimModelDatas are both indexed up to numberOfRims, so each must have at
            // least that many entries or the loop throws IndexOutOfRangeException.
            for (int rimIndex = 0; rimIndex < wheelAssembly.numberOfRims; rimIndex++)
            {
                wheelAssembly.Rims[rimIndex].Id = wheelTypeModelData.RimModelDatas[rimIndex].ID;
                wheelAssembly.Rims[rimIndex].HasBinding = wheelTypeModelData.RimModelDatas[rimIndex].HasBinding;
                // The reference-changed flag is taken from the wheel as a whole, so every rim gets
                // the same value.
                wheelAssembly.Rims[rimIndex].IsReferenceChanged = wheelTypeModelData.IsLeadingReferenceChanged;
                wheelAssembly.Rims[rimIndex].RimLength_rL = wheelTypeModelData.RimModelDatas[rimIndex].RimLength_rL;
                wheelAssembly.Rims[rimIndex].StartOffset = wheelTypeModelData.RimModelDatas[rimIndex].StartOffset;
                wheelAssembly.Rims[rimIndex].EndOffset = wheelTypeModelData.RimModelDatas[rimIndex].EndOffset;
                wheelAssembly.Rims[rimIndex].RimInnerDiameter_rID = wheelTypeModelData.RimModelDatas[rimIndex].RimInnerDiameter_rID;
                wheelAssembly.Rims[rimIndex].RimOuterDiameter_rOD = wheelTypeModelData.RimModelDatas[rimIndex].RimOuterDiameter_rOD;
                // The origin X taken here is only a starting value: the reversal block and the
                // binding block below may shift it further.
                wheelAssembly.Rims[rimIndex].RimOriginXOffsetValue_rOXOV = wheelTypeModelData.RimModelDatas[rimIndex].RimOriginXValue;
                wheelAssembly.Rims[rimIndex].TypeOfGearOnRim = wheelTypeModelData.RimModelDatas[rimIndex].TypeOfGearOnRim;
                wheelAssembly.Rims[rimIndex].InternalGearSide = wheelTypeModelData.RimModelDatas[rimIndex].InternalGearSide;

                // A rim counts as connected when it has at least one connected hub or at least one
                // connected inner rim, so a rim that is tied only to an inner rim is still marked
                // connected. Both lists are read, so neither may be null.
                wheelAssembly.Rims[rimIndex].IsConnectedToHub = (wheelTypeModelData.RimModelDatas[rimIndex].ConnectedHubs.Count > 0) || (wheelTypeModelData.RimModelDatas[rimIndex].ConnectedInnerRims.Count>0);
                wheelAssembly.Rims[rimIndex].EntityIndex = wheelTypeModelData.RimModelDatas[rimIndex].EntityIndex;

                wheelAssembly.Rims[rimIndex].RimGearFaceLenght_rGFL = wheelTypeModelData.RimModelDatas[rimIndex].RimGearFaceLenght_rGFL;
                wheelAssembly.Rims[rimIndex].RimInnerToothDiameter_rITD = wheelTypeModelData.RimModelDatas[rimIndex].RimInnerToothDiameter_rITD;
                wheelAssembly.Rims[rimIndex].RimInnerGearToolGap = wheelTypeModelData.RimModelDatas[rimIndex].RimInnerGearToolGap;
                // The cutout diameter lies halfway between the outer diameter and the inner tooth
                // diameter: (rOD - rITD) / 2 + rITD equals (rOD + rITD) / 2. For example, rOD 200
                // and rITD 180 give 10 + 180 = 190.
                wheelAssembly.Rims[rimIndex].RimInnerGearToolCutoutDiameter = (wheelTypeModelData.RimModelDatas[rimIndex].RimOuterDiameter_rOD - wheelTypeModelData.RimModelDatas[rimIndex].RimInnerToothDiameter_rITD) / 2 + wheelTypeModelData.RimModelDatas[rimIndex].RimInnerToothDiameter_rITD;
                wheelAssembly.Rims[rimIndex].ConeAngle_deltaA = wheelTypeModelData.RimModelDatas[rimIndex].ConeAngle_deltaA;
                wheelAssembly.Rims[rimIndex].InnerInsideConeDiameter_IIcD = wheelTypeModelData.RimModelDatas[rimIndex].InnerInsideConeDiameter_IIcD;
                wheelAssembly.Rims[rimIndex].InnerOutsideConeDiameter_Dai = wheelTypeModelData.RimModelDatas[rimIndex].InnerOutsideConeDiameter_Dai;
                wheelAssembly.Rims[rimIndex].OuterInsideConeDiameter_OIcD = wheelTypeModelData.RimModelDatas[rimIndex].OuterInsideConeDiameter_OIcD;
                wheelAssembly.Rims[rimIndex].OuterOutsideConeDiameter_Dae = wheelTypeModelData.RimModelDatas[rimIndex].OuterOutsideConeDiameter_Dae;
                wheelAssembly.Rims[rimIndex].CrownOffset_cO = wheelTypeModelData.RimModelDatas[rimIndex].CrownOffset_cO;
                wheelAssembly.Rims[rimIndex].CrownWidth_b = wheelTypeModelData.RimModelDatas[rimIndex].CrownWidth_b;

                wheelAssembly.Rims[rimIndex].IsWormGearGloboid = wheelTypeModelData.RimModelDatas[rimIndex].IsWormGearGloboid;
                wheelAssembly.Rims[rimIndex].WormWheelTroatFormRadius = wheelTypeModelData.RimModelDatas[rimIndex].WormWheelThroatFormRadius;
                wheelAssembly.Rims[rimIndex].WormWheelTipDiameter = wheelTypeModelData.RimModelDatas[rimIndex].WormWheelTipDiameter;
                wheelAssembly.Rims[rimIndex].GloboidWormThroatFormRadius = wheelTypeModelData.RimModelDatas[rimIndex].GloboidWormThroatFormRadius;
                wheelAssembly.Rims[rimIndex].GloboidWormTipDiameter = wheelTypeModelData.RimModelDatas[rimIndex].GloboidWormTipDiameter;
                wheelAssembly.Rims[rimIndex].GloboidWormWidth = wheelTypeModelData.RimModelDatas[rimIndex].GloboidWormWidth;
                wheelAssembly.Rims[rimIndex].GloboidWormMaxRootDiameter = wheelTypeModelData.RimModelDatas[rimIndex].GloboidWormMaxRootDiameter;
                // A rim is merged into one entity only when the wheel uses boolean generation and
                // the rim is of the Single type. In every other case it stays a separate entity.
                wheelAssembly.Rims[rimIndex].MergeIntoOneEntity = wheelTypeModelData.TypeOfWheelCreation == TypeOfWheelCreation.BooleanGeneration && wheelTypeModelData.RimModelDatas[rimIndex].TypeOfRim == TypeOfRim.Single;

                // The X and Y rotations, and the Z rotation set further down, come from
                // wheel-level values, so all rims share the wheel's orientation.
                wheelAssembly.Rims[rimIndex].RimRotationXValue_rRXV = wheelTypeModelData.WheelRotationXValue_wRXV;
                wheelAssembly.Rims[rimIndex].RimRotationYValue_rRYV = wheelTypeModelData.WheelRotationYValue_wRYV;
                wheelAssembly.Rims[rimIndex].ConeTopOriginXOffsetValue_cTOXOV = wheelTypeModelData.RimModelDatas[rimIndex].ConeTopOriginXValue;

                // When the gear crown is reversed, the origin X copied above is shifted according
                // to the gear type. For Cylindrical and Worm rims the rim length is subtracted, so
                // an origin of 50 with a length of 30 becomes 20.
                if (wheelTypeModelData.RimModelDatas[rimIndex].IsGearCrownReversed)
                {
                    if (wheelAssembly.Rims[rimIndex].TypeOfGearOnRim == TypeOfGearOnRim.Cylindrical)
                    {
                        wheelAssembly.Rims[rimIndex].RimOriginXOffsetValue_rOXOV -= wheelAssembly.Rims[rimIndex].RimLength_rL;
                    }
                    if (wheelAssembly.Rims[rimIndex].TypeOfGearOnRim == TypeOfGearOnRim.Bevel)
                    {
                        if (!wheelTypeModelData.RimModelDatas[rimIndex].IsGearCrownReversed)
                        {
                            wheelAssembly.Rims[rimIndex].RimOriginXOffsetValue_rOXOV *= -1;
                            wheelAssembly.Rims[rimIndex].RimOriginXOffsetValue_rOXOV += 2 * wheelAssembly.Rims[rimIndex].ConeTopOriginXOffsetValue_cTOXOV;
                        }
                        else
                        {
                            // With MoveWheelToGear binding on a reversed bevel rim, the origin
                            // first moves back by the rim length and forward by the gear origin X.
                            // Then the rim length is added back and the result is mirrored about
                            // the cone top X. For example, origin 10, length 30 and gear X 5 give
                            // -15, and 15 is passed to MirrorDoubleAroundOffset.
                            if (wheelTypeModelData.RimModelDatas[rimIndex].TypeOfBindingWithGear == TypeOfBindingWithGear.MoveWheelToGear)
                            {
                                wheelAssembly.Rims[rimIndex].RimOriginXOffsetValue_rOXOV -= wheelAssembly.Rims[rimIndex].RimLength_rL;
                                wheelAssembly.Rims[rimIndex].RimOriginXOffsetValue_rOXOV += wheelTypeModelData.RimModelDatas[rimIndex].RimOriginGearXValue;

                                double localXOffset = wheelTypeModelData.RimModelDatas[rimIndex].ConeTopOriginXValue;
                                wheelAssembly.Rims[rimIndex].RimOriginXOffsetValue_rOXOV = Utilities.MirrorDoubleAroundOffset(
                                    wheelAssembly.Rims[rimIndex].RimOriginXOffsetValue_rOXOV + wheelTypeModelData.RimModelDatas[rimIndex].RimLength_rL, localXOffset);
                            }
                            else
                            {
                                // With any other binding, a reversed bevel rim's origin moves
                                // forward by the rim length, so an origin of 10 with a length of
                                // 30 becomes 40.
                                wheelAssembly.Rims[rimIndex].RimOriginXOffsetValue_rOXOV += wheelAssembly.Rims[rimIndex].RimLength_rL;
                            }
                        }
                    }
                    if (wheelAssembly.Rims[rimIndex].TypeOfGearOnRim == TypeOfGearOnRim.Worm)
                    {
                        wheelAssembly.Rims[rimIndex].RimOriginXOffsetValue_rOXOV -= wheelAssembly.Rims[rimIndex].RimLength_rL;
                    }
                }

                // This runs after the reversal shift. With MoveGearToWheel binding the gear origin
                // X is added for a reversed crown and subtracted otherwise. For example, a
                // reversed cylindrical rim at 50 with length 30 and gear X 5 ends at 25, and the
                // same rim unreversed ends at 45.
                if (wheelTypeModelData.RimModelDatas[rimIndex].TypeOfBindingWithGear == TypeOfBindingWithGear.MoveGearToWheel)
                {
                    if (wheelTypeModelData.RimModelDatas[rimIndex].IsGearCrownReversed)
                    {
                        wheelAssembly.Rims[rimIndex].RimOriginXOffsetValue_rOXOV += wheelTypeModelData.RimModelDatas[rimIndex].RimOriginGearXValue;
                    }
                    else
                    {
                        wheelAssembly.Rims[rimIndex].RimOriginXOffsetValue_rOXOV -= wheelTypeModelData.RimModelDatas[rimIndex].RimOriginGearXValue;
                    }
                }

                wheelAssembly.Rims[rimIndex].RimRotationZValue_rRZV = wheelTypeModelData.WheelRotationZValue_wRZV;
                // These two flags are read from _input at row rimIndex, column index, rather than
                // from the model data used above. The reversal block above therefore uses the
                // model data's flag, while IsRimReversed holds the input's value.
                wheelAssembly.Rims[rimIndex].IsCylindricalGearExternal = _input.Rim.IsCylindricalGearExternal.Get(rimIndex, index);
                wheelAssembly.Rims[rimIndex].IsRimReversed = _input.Rim.IsGearCrownReversed.Get(rimIndex, index);

                wheelAssembly.Rims[rimIndex].HasGroove = wheelTypeModelData.RimModelDatas[rimIndex].HasGroove;
                wheelAssembly.Rims[rimIndex].GrooveDepth = wheelTypeModelData.RimModelDatas[rimIndex].GrooveDepth;
                wheelAssembly.Rims[rimIndex].GrooveDiameter = wheelTypeModelData.RimModelDatas[rimIndex].GrooveDiameter;
                // The master hub sub-assembly index ties this rim to the hub sub-assembly it
                // belongs to, and it is copied unchanged.
                wheelAssembly.Rims[rimIndex].IndexOfMasterHubSubAssembly = wheelTypeModelData.RimModelDatas[rimIndex].IndexOfMasterHubSubAssembly;
            }
        }
        #endregion


        #region InnerRimsCalculation
        // Calculation for InnerRims
        internal void InnerRimsCalculation(WheelTypeModelData wheelTypeModelData, WheelAssembly wheelAssembly)
        {
            // Inner rims are a straight per-index copy bounded by numberOfInnerRims. Unlike rims,
            // their merge flag depends only on boolean generation and not on any rim type.
            for (int innerRimIndex = 0; innerRimIndex < wheelAssembly.numberOfInnerRims; innerRimIndex++)
            {
                wheelAssembly.InnerRims[innerRimIndex].Id = wheelTypeModelData.InnerRimModelDatas[innerRimIndex].ID;
                wheelAssembly.InnerRims[innerRimIndex].IsInnerRimReversed = wheelTypeModelData.InnerRimModelDatas[innerRimIndex].IsInnerRimReversed;
                wheelAssembly.InnerRims[innerRimIndex].InnerRimLength_rL = wheelTypeModelData.InnerRimModelDatas[innerRimIndex].InnerRimLength_rL;
                wheelAssembly.InnerRims[innerRimIndex].InnerRimInnerDiameter_rID = wheelTypeModelData.InnerRimModelDatas[innerRimIndex].InnerRimInnerDiameter_rID;
                wheelAssembly.InnerRims[innerRimIndex].InnerRimOuterDiameter_rOD = wheelTypeModelData.InnerRimModelDatas[innerRimIndex].InnerRimOuterDiameter_rOD;
                // The origin X is copied without any reversal or binding adjustment; reversal is
                // kept as a flag only.
                wheelAssembly.InnerRims[innerRimIndex].InnerRimOriginXOffsetValue_rOXOV = wheelTypeModelData.InnerRimModelDatas[innerRimIndex].InnerRimOriginXValue;
                wheelAssembly.InnerRims[innerRimIndex].MergeIntoOneEntity = wheelTypeModelData.TypeOfWheelCreation == TypeOfWheelCreation.BooleanGeneration;
                wheelAssembly.InnerRims[innerRimIndex].IndexOfMasterHubSubAssembly = wheelTypeModelData.InnerRimModelDatas[innerRimIndex].IndexOfMasterHubSubAssembly;
            }
        }
        #endregion

        #region DisksCalculation
        // Calculation for Disks
        internal void DisksCalculation(WheelTypeModelData wheelTypeModelData, WheelAssembly wheelAssembly)
        {
                // Disks are copied per index up to numberOfDisks, and DiskModelDatas must be at
                // least that long. SlotsCalculation later reads disk values straight from the
                // model data, not from these assembly entries.
                for (int diskIndex = 0; diskIndex < wheelAssembly.numberOfDisks; diskIndex++)
                {
                    wheelAssembly.Disks[diskIndex].Id = wheelTypeModelData.DiskModelDatas[diskIndex].ID;
                    wheelAssembly.Disks[diskIndex].IsDiskReversed = wheelTypeModelData.DiskModelDatas[diskIndex].IsDiskReversed;
                    // As with rims, the reference-changed flag is wheel-wide and is the same for
                    // every disk.
                    wheelAssembly.Disks[diskIndex].IsReferenceChanged = wheelTypeModelData.IsLeadingReferenceChanged;
                    wheelAssembly.Disks[diskIndex].DiskWidth_dW = wheelTypeModelData.DiskModelDatas[diskIndex].DiskWidth_dW;
                    wheelAssembly.Disks[diskIndex].DiskInnerDiameter_dID = wheelTypeModelData.DiskModelDatas[diskIndex].DiskInnerDiameter_dID;
                    wheelAssembly.Disks[diskIndex].DiskOuterDiameter_dOD = wheelTypeModelData.DiskModelDatas[diskIndex].DiskOuterDiameter_dOD;
                    wheelAssembly.Disks[diskIndex].DiskSlopeAngle_dSA = wheelTypeModelData.DiskModelDatas[diskIndex].DiskSlopeAngle_dSA;
                    wheelAssembly.Disks[diskIndex].DiskOriginXOffsetValue_dOXOV = wheelTypeModelData.DiskModelDatas[diskIndex].DiskOriginXValue;
                    wheelAssembly.Disks[diskIndex].MergeIntoOneEntity = wheelTypeModelData.TypeOfWheelCreation == TypeOfWheelCreation.BooleanGeneration;
                    wheelAssembly.Disks[diskIndex].IndexOfMasterHubSubAssembly = wheelTypeModelData.DiskModelDatas[diskIndex].IndexOfMasterHubSubAssembly;
                    wheelAssembly.Disks[diskIndex].DiskStartAngle = wheelTypeModelData.DiskModelDatas[diskIndex].DiskStartAngle_dSA;
                    wheelAssembly.Disks[diskIndex].DiskEndAngle = wheelTypeModelData.DiskModelDatas[diskIndex].DiskEndAngle_dEA;
                    // The start angle, end angle and number of parts are carried over as they are;
                    // no angle is normalised here.
                    wheelAssembly.Disks[diskIndex].NumberOfParts = wheelTypeModelData.DiskModelDatas[diskIndex].NumberOfParts_nP;
                }
        }
        #endregion

        #region DisksRibCalculation
        //Calculation for DiskRibs
        internal void DiskRibsCalculation(WheelTypeModelData wheelTypeModelData, WheelAssembly wheelAssembly)
        {
            // Disk ribs are copied per index up to numberOfDiskRibs. Each rib keeps both a master
            // hub sub-assembly index and a master disk index, which tie it to its owning disk.
            for (int diskRibIndex = 0; diskRibIndex < wheelAssembly.numberOfDiskRibs; diskRibIndex++)
            {
                wheelAssembly.DiskRibs[diskRibIndex].Id = wheelTypeModelData.DiskRibModelDatas[diskRibIndex].ID;
                wheelAssembly.DiskRibs[diskRibIndex].ConnectedToDiskSide = wheelTypeModelData.DiskRibModelDatas[diskRibIndex].ConnectedToDiskSide;
                wheelAssembly.DiskRibs[diskRibIndex].RibHeight_rH = wheelTypeModelData.DiskRibModelDatas[diskRibIndex].RibHeight_rH;
                wheelAssembly.DiskRibs[diskRibIndex].RibOuterLength_rOL = wheelTypeModelData.DiskRibModelDatas[diskRibIndex].RibOuterLength_rOL;
                wheelAssembly.DiskRibs[diskRibIndex].RibInnerLength_rIL = wheelTypeModelData.DiskRibModelDatas[diskRibIndex].RibInnerLength_rIL;
                wheelAssembly.DiskRibs[diskRibIndex].RibThickness_rTh = wheelTypeModelData.DiskRibModelDatas[diskRibIndex].RibThickness_rTh;
                // The count of ribs in one row is copied, so each assembly entry describes a whole
                // row of ribs rather than a single rib.
                wheelAssembly.DiskRibs[diskRibIndex].NumberOfRibsInRow = wheelTypeModelData.DiskRibModelDatas[diskRibIndex].NumberOfRibsInOneRow;
                wheelAssembly.DiskRibs[diskRibIndex].IsConnectedToHub = wheelTypeModelData.DiskRibModelDatas[diskRibIndex].IsConnectedToHub;
                wheelAssembly.DiskRibs[diskRibIndex].IsConnectedToRim = wheelTypeModelData.DiskRibModelDatas[diskRibIndex].IsConnectedToRim;
                wheelAssembly.DiskRibs[diskRibIndex].RibPatternTaperAngle_rPTA = wheelTypeModelData.DiskRibModelDatas[diskRibIndex].RibPatternTaperAngle;
                wheelAssembly.DiskRibs[diskRibIndex].FacetEdgeType = wheelTypeModelData.DiskRibModelDatas[diskRibIndex].RibFacetEdgeType_rFET;
                // Ribs take the facet value from their own row, whereas spokes below take the
                // wheel-level FacetEdgeValue.
                wheelAssembly.DiskRibs[diskRibIndex].FacetEdgeValue = wheelTypeModelData.DiskRibModelDatas[diskRibIndex].RibFacetRadius_rFR;
                // The model data's rotation angle becomes the rib's X rotation.
                wheelAssembly.DiskRibs[diskRibIndex].RibXRotationValue_rXRV = wheelTypeModelData.DiskRibModelDatas[diskRibIndex].RibRotationAngle_rRA;
                wheelAssembly.DiskRibs[diskRibIndex].RibOriginXOffsetValue_rOXOV = wheelTypeModelData.DiskRibModelDatas[diskRibIndex].RibOriginXValue;
                wheelAssembly.DiskRibs[diskRibIndex].RibOriginZOffsetValue_rOZOV = wheelTypeModelData.DiskRibModelDatas[diskRibIndex].RibOriginZValue;
                wheelAssembly.DiskRibs[diskRibIndex].RibOuterSideOffsetXValue_rOSOXV = wheelTypeModelData.DiskRibModelDatas[diskRibIndex].RibOuterSideXOffsetValue;
                wheelAssembly.DiskRibs[diskRibIndex].RibSlopeAngle_rSA = wheelTypeModelData.DiskRibModelDatas[diskRibIndex].RibSlopeAngle_rSA;
                wheelAssembly.DiskRibs[diskRibIndex].MergeIntoOneEntity = wheelTypeModelData.TypeOfWheelCreation == TypeOfWheelCreation.BooleanGeneration;
                wheelAssembly.DiskRibs[diskRibIndex].IndexOfMasterHubSubAssembly = wheelTypeModelData.DiskRibModelDatas[diskRibIndex].IndexOfMasterHubSubAssembly;
                wheelAssembly.DiskRibs[diskRibIndex].IndexOfMasterDisk = wheelTypeModelData.DiskRibModelDatas[diskRibIndex].IndexOfMasterDisk;
            }
        }
        #endregion

        #region SpokeCalculation
        //Calculation for Spokes
        internal void SpokesCalculation(WheelTypeModelData wheelTypeModelData, WheelAssembly wheelAssembly)
        {
            // Each iteration handles one spoke row (bounded by numberOfSpokeRows), and the number
            // of spokes in that row is stored on the entry.
            for (int spokeIndex = 0; spokeIndex < wheelAssembly.numberOfSpokeRows; spokeIndex++)
            {
                wheelAssembly.Spokes[spokeIndex].Id = wheelTypeModelData.SpokeModelDatas[spokeIndex].ID;
                wheelAssembly.Spokes[spokeIndex].IsSpokeReversed = wheelTypeModelData.SpokeModelDatas[spokeIndex].IsSpokeReversed;
                wheelAssembly.Spokes[spokeIndex].TypeOfSpokes = wheelTypeModelData.SpokeModelDatas[spokeIndex].TypeOfSpokes;
                wheelAssembly.Spokes[spokeIndex].NumberOfSpokesInRow = wheelTypeModelData.SpokeModelDatas[spokeIndex].NumberOfSpokesInOneRow;

                

                wheelAssembly.Spokes[spokeIndex].SpokeContactWithDiscSide = wheelTypeModelData.SpokeModelDatas[spokeIndex].SpokeContactWithDiscSide;
                wheelAssembly.Spokes[spokeIndex].SpokeThickness_sTh = wheelTypeModelData.SpokeModelDatas[spokeIndex].SpokeThickness_sTh;
                wheelAssembly.Spokes[spokeIndex].SpokeInnerLength_sIL = wheelTypeModelData.SpokeModelDatas[spokeIndex].SpokeInnerLength_sIL;
                wheelAssembly.Spokes[spokeIndex].SpokeOuterLength_sOL = wheelTypeModelData.SpokeModelDatas[spokeIndex].SpokeOuterLength_sOL;
                wheelAssembly.Spokes[spokeIndex].SpokeHeight_sH = wheelTypeModelData.SpokeModelDatas[spokeIndex].SpokeHeight_sH;
                wheelAssembly.Spokes[spokeIndex].SpokeSlopeAngle_sSA = wheelTypeModelData.SpokeModelDatas[spokeIndex].SpokeSlopeAngle_sSA;
                wheelAssembly.Spokes[spokeIndex].SpokeTiltAngle_sTA = wheelTypeModelData.SpokeModelDatas[spokeIndex].SpokeTiltAngle_sTA;
                // The Z rotation of every spoke row is always reset to 0, whatever the model data
                // holds.
                wheelAssembly.Spokes[spokeIndex].SpokeZRotationValue_sZRV = 0;

                wheelAssembly.Spokes[spokeIndex].IsConnectedToHub = wheelTypeModelData.SpokeModelDatas[spokeIndex].IsConnectedToHub;
                wheelAssembly.Spokes[spokeIndex].IsConnectedToRim = wheelTypeModelData.SpokeModelDatas[spokeIndex].IsConnectedToRim;
                wheelAssembly.Spokes[spokeIndex].SpokeOriginXOffsetValue_sOXOV = wheelTypeModelData.SpokeModelDatas[spokeIndex].SpokeOriginXValue;
                wheelAssembly.Spokes[spokeIndex].SpokeOriginZOffsetValue_sOZOV = wheelTypeModelData.SpokeModelDatas[spokeIndex].SpokeOriginZValue;

                wheelAssembly.Spokes[spokeIndex].OuterDiameterOffset = wheelTypeModelData.SpokeModelDatas[spokeIndex].OuterDiameterOffset;
                wheelAssembly.Spokes[spokeIndex].AdditionalRiffOuterOffset = wheelTypeModelData.SpokeModelDatas[spokeIndex].AdditionalRiffOuterOffset;

                wheelAssembly.Spokes[spokeIndex].MergeIntoOneEntity = wheelTypeModelData.TypeOfWheelCreation == TypeOfWheelCreation.BooleanGeneration;

                wheelAssembly.Spokes[spokeIndex].EllipseSpokeInnerRadiusType = wheelTypeModelData.SpokeModelDatas[spokeIndex].EllipseSpokeInnerRadiusType;

                
                // The type of each spoke row decides the branch for that row.
                if (wheelAssembly.Spokes[spokeIndex].TypeOfSpokes == TypeOfSpokes.Planar)
                {
                    // Planar rows keep the model data's geometry position type and a zero X
                    // rotation.
                    wheelAssembly.Spokes[spokeIndex].GeometryPositionType = wheelTypeModelData.SpokeModelDatas[spokeIndex].GeometryPositionType;
                    wheelAssembly.Spokes[spokeIndex].SpokeXRotationValue_sXRV = 0;
                }
                else
                {
                    // Every non-planar row is forced to the Original position type and takes its X
                    // rotation from the row's rotation angle.
                    wheelAssembly.Spokes[spokeIndex].GeometryPositionType = GeometryPositionType.Original;
                    wheelAssembly.Spokes[spokeIndex].SpokeXRotationValue_sXRV = wheelTypeModelData.SpokeModelDatas[spokeIndex].SpokeRotationAngle_sRA;
                }

                wheelAssembly.Spokes[spokeIndex].OuterDiameter = wheelTypeModelData.SpokeModelDatas[spokeIndex].OuterDiameter;
                wheelAssembly.Spokes[spokeIndex].InnerDiameter = wheelTypeModelData.SpokeModelDatas[spokeIndex].InnerDiameter;
                wheelAssembly.Spokes[spokeIndex].SpokeEllipseOuterLenght_sEOL = wheelTypeModelData.SpokeModelDatas[spokeIndex].SpokeEllipseOuterLenght_sEOL;
                wheelAssembly.Spokes[spokeIndex].SpokeEllipseOuterWidth_sEOW = wheelTypeModelData.SpokeModelDatas[spokeIndex].SpokeEllipseOuterWidth_sEOW;
                wheelAssembly.Spokes[spokeIndex].SpokeEllipseInnerLenght_sEIL = wheelTypeModelData.SpokeModelDatas[spokeIndex].SpokeEllipseInnerLenght_sEIL;
                wheelAssembly.Spokes[spokeIndex].SpokeEllipseInnerWidth_sEIW = wheelTypeModelData.SpokeModelDatas[spokeIndex].SpokeEllipseInnerWidth_sEIW;
                wheelAssembly.Spokes[spokeIndex].RimRiffLength_rRL = wheelTypeModelData.SpokeModelDatas[spokeIndex].RimRiffLength_rRL;
                wheelAssembly.Spokes[spokeIndex].RimRiffWidth_rRW = wheelTypeModelData.SpokeModelDatas[spokeIndex].RimRiffWidth_rRW;
                wheelAssembly.Spokes[spokeIndex].OuterRimRounding_orR = wheelTypeModelData.SpokeModelDatas[spokeIndex].OuterRimRounding_orR;
                wheelAssembly.Spokes[spokeIndex].InnerRimRounding_irR = wheelTypeModelData.SpokeModelDatas[spokeIndex].InnerRimRounding_irR;
                wheelAssembly.Spokes[spokeIndex].OuterHubRounding_ohR = wheelTypeModelData.SpokeModelDatas[spokeIndex].OuterHubRounding_ohR;

                // The facet value is the wheel-level one, so every spoke row gets the same value
                // regardless of its own settings.
                wheelAssembly.Spokes[spokeIndex].FacetEdgeValue = wheelTypeModelData.FacetEdgeValue;

                wheelAssembly.Spokes[spokeIndex].SpokePatternTaperAngle_sPTA = wheelTypeModelData.SpokeModelDatas[spokeIndex].SpokePatternTaperAngle_sPTA;
                wheelAssembly.Spokes[spokeIndex].IndexOfMasterHubSubAssembly = wheelTypeModelData.SpokeModelDatas[spokeIndex].IndexOfMasterHubSubAssembly;
            }
        }
        #endregion

        #region SlotCalculation
        //Calculation for Slots
        internal void SlotsCalculation(WheelTypeModelData wheelTypeModelData, WheelAssembly wheelAssembly)
        {
            // diskIndex and numberOfSlots are reused across iterations. slotIndex counts assembly
            // slots across all rows and advances only once an entry is complete.
            var diskIndex = 0;
            var slotIndex = 0;
            int numberOfSlots = 0;

            // An empty Slots array ends the method at once. Otherwise Slots must hold at least one
            // entry per connected disk id across all rows, because slotIndex grows with each of
            // them.
            if (wheelAssembly.Slots.Length == 0)
            {
                return;
            }

            // The loop bound is SlotModelDatas.Length, while GetTotalNumberOfSlots uses
            // NumberOfSlotRows. The two totals agree only when those counts match.
            for (int slotRowIndex = 0; slotRowIndex < wheelTypeModelData.SlotModelDatas.Length; slotRowIndex++)
            {
                // The slot count belongs to the row, so every disk connected to this row gets the
                // same count and angular step.
                numberOfSlots = wheelTypeModelData.SlotModelDatas[slotRowIndex].NumberOfSlots;
                for (int i = 0; i < wheelTypeModelData.SlotModelDatas[slotRowIndex].ConnectedDiskIds.Count; i++)
                {
                    // The connected disk id is resolved to an index into DiskModelDatas, and a
                    // result of -1 is handled as its own case below.
                    diskIndex = wheelTypeModelData.GetDiskIndexById(wheelTypeModelData.SlotModelDatas[slotRowIndex].ConnectedDiskIds[i]);

                    if (diskIndex == -1)
                    {
                        // When the disk cannot be resolved, the hub link becomes -1 and the
                        // disk-derived size, origin and disk values become 0. The geometry offset
                        // and left/right offsets are not written in this branch, so they keep
                        // whatever the slot already held.
                        wheelAssembly.Slots[slotIndex].IndexOfMasterHubSubAssembly = -1;
                        wheelAssembly.Slots[slotIndex].SlotLength_sL = 0;
                        wheelAssembly.Slots[slotIndex].SlotOriginXOffsetValue_sOXOV = 0;
                        wheelAssembly.Slots[slotIndex].DiskWidth = 0;
                        wheelAssembly.Slots[slotIndex].DiskSlopeAngle = 0;
                        wheelAssembly.Slots[slotIndex].DiskInnerDiameter = 0;
                        wheelAssembly.Slots[slotIndex].DiskOuterDiameter = 0;
                    }
                    else
                    {
                        wheelAssembly.Slots[slotIndex].IndexOfMasterHubSubAssembly = wheelTypeModelData.DiskModelDatas[diskIndex].IndexOfMasterHubSubAssembly;
                        // Both the slot length and the disk width come from the disk width, and
                        // the slot starts at the disk's origin X, so the slot spans the full
                        // thickness of its disk.
                        wheelAssembly.Slots[slotIndex].SlotLength_sL = wheelTypeModelData.DiskModelDatas[diskIndex].DiskWidth_dW ;
                        wheelAssembly.Slots[slotIndex].SlotOriginXOffsetValue_sOXOV = wheelTypeModelData.DiskModelDatas[diskIndex].DiskOriginXValue;
                        wheelAssembly.Slots[slotIndex].DiskWidth = wheelTypeModelData.DiskModelDatas[diskIndex].DiskWidth_dW;
                        wheelAssembly.Slots[slotIndex].DiskSlopeAngle = wheelTypeModelData.DiskModelDatas[diskIndex].DiskSlopeAngle_dSA;
                        wheelAssembly.Slots[slotIndex].DiskInnerDiameter = wheelTypeModelData.DiskModelDatas[diskIndex].DiskInnerDiameter_dID;
                        wheelAssembly.Slots[slotIndex].DiskOuterDiameter = wheelTypeModelData.DiskModelDatas[diskIndex].DiskOuterDiameter_dOD;

                        FittingType fittingType;
                        double fittingTypeValue = 0;

                        // The disk decides whether universal facet settings apply. ElementAt walks
                        // the sequence to position diskIndex, so that sequence must have at least
                        // diskIndex + 1 elements.
                        if (_input.Disk.AreUniversalFacetSettingsUsed.ElementAt(diskIndex))
                        {
                            // With universal settings, a Fillet takes the universal radius and a
                            // Facet takes the universal facet value. Any other fitting type leaves
                            // the value at 0.
                            fittingType = FragmentEditorBase.GetFittingType(_input.Model.FacetConnectionEdgeUniversalType);

                            if (fittingType == FittingType.Fillet)
                                fittingTypeValue = (double)_input.Model.RadiusConstructionValueUniversal;
                            else if (fittingType == FittingType.Facet)
                                fittingTypeValue = (double)_input.Model.FacetConnectionValueUniversal;
                        }
                        else
                        {
                            // Without universal settings, the fitting type comes from this slot
                            // row's edge type, while the radius or facet value comes from the disk
                            // at diskIndex.
                            fittingType = FragmentEditorBase.GetFittingType(_input.Slot.SlotFacetEdgeTypes.ElementAt(slotRowIndex));

                            if (fittingType == FittingType.Fillet)
                                fittingTypeValue = (double)_input.Disk.ConnectionRadiusesValue.GetParameter(diskIndex);
                            else if (fittingType == FittingType.Facet)
                                fittingTypeValue = (double)_input.Disk.ConnectionFacetValues.GetParameter(diskIndex);
                        }

                        // One is added to whatever value was chosen. A fillet radius of 2 gives an
                        // offset of 3, and a fitting type that is neither Fillet nor Facet gives
                        // 1.
                        fittingTypeValue += 1;

                        wheelAssembly.Slots[slotIndex].SlotGeometryOffset = fittingTypeValue ;
                        wheelAssembly.Slots[slotIndex].SlotLeftOffset = wheelTypeModelData.SlotModelDatas[slotRowIndex].SlotLeftOffset;
                        wheelAssembly.Slots[slotIndex].SlotRightOffset = wheelTypeModelData.SlotModelDatas[slotRowIndex].SlotRightOffset;
                    }

                    // The fields from here on are written in both branches and come from the row,
                    // so every slot created from one row shares them.
                    wheelAssembly.Slots[slotIndex].Id = wheelTypeModelData.SlotModelDatas[slotRowIndex].ID;
                    wheelAssembly.Slots[slotIndex].FacetEdgeType = wheelTypeModelData.SlotModelDatas[slotRowIndex].FacetEdgeType;
                    wheelAssembly.Slots[slotIndex].FacetValue = wheelTypeModelData.SlotModelDatas[slotRowIndex].FacetValue;
                    wheelAssembly.Slots[slotIndex].IsSlotReversed = wheelTypeModelData.SlotModelDatas[slotRowIndex].IsSlotReversed;
                    wheelAssembly.Slots[slotIndex].TypeOfSlots = wheelTypeModelData.SlotModelDatas[slotRowIndex].TypeOfSlots;
                    wheelAssembly.Slots[slotIndex].SlotPosition = wheelTypeModelData.SlotModelDatas[slotRowIndex].Position;
                    wheelAssembly.Slots[slotIndex].Depth = wheelTypeModelData.SlotModelDatas[slotRowIndex].SlotDepth;
                    wheelAssembly.Slots[slotIndex].TangentialSlotsDirection = wheelTypeModelData.SlotModelDatas[slotRowIndex].TangentialSlotsDirection;
                    wheelAssembly.Slots[slotIndex].SlotDiameter_sD = wheelTypeModelData.SlotModelDatas[slotRowIndex].SlotDiameter_sD;
                    wheelAssembly.Slots[slotIndex].SlotBasicDiameter_sBD = wheelTypeModelData.SlotModelDatas[slotRowIndex].SlotBasicDiameter_sBD;
                    wheelAssembly.Slots[slotIndex].SlotInnerDiameter_sID = wheelTypeModelData.SlotModelDatas[slotRowIndex].SlotInnerDiameter_sID;
                    wheelAssembly.Slots[slotIndex].SlotOuterDiameter_sOD = wheelTypeModelData.SlotModelDatas[slotRowIndex].SlotOuterDiameter_sOD;
                    wheelAssembly.Slots[slotIndex].SlotGapAtInnerDiameter_scID = wheelTypeModelData.SlotModelDatas[slotRowIndex].SlotGapAtInnerDiameter_scID;
                    wheelAssembly.Slots[slotIndex].SlotGapAtOuterDiameter_scOD = wheelTypeModelData.SlotModelDatas[slotRowIndex].SlotGapAtOuterDiameter_scOD;
                    wheelAssembly.Slots[slotIndex].Rounding = wheelTypeModelData.SlotModelDatas[slotRowIndex].Rounding;
                    wheelAssembly.Slots[slotIndex].Facet = wheelTypeModelData.SlotModelDatas[slotRowIndex].Facet;
                    // The angular step is a full turn divided by the row's slot count: 8 slots
                    // give 45 degrees. Because the division is done in double, a count of 0 yields
                    // infinity instead of throwing.
                    wheelAssembly.Slots[slotIndex].SlotSegmentAngle_sSA = (double)360 / numberOfSlots;
                    wheelAssembly.Slots[slotIndex].NumberOfSlots = numberOfSlots;
                    // The Z offset is half the basic diameter, which places the slot at that
                    // radius: a basic diameter of 120 gives 60.
                    wheelAssembly.Slots[slotIndex].SlotOriginZOffsetValue_sOZOV = wheelTypeModelData.SlotModelDatas[slotRowIndex].SlotBasicDiameter_sBD / 2;
                    // The row's start angle becomes the slot's X rotation, so the first slot of
                    // the row starts at that angle.
                    wheelAssembly.Slots[slotIndex].SlotXRotationValue_sXRV = wheelTypeModelData.SlotModelDatas[slotRowIndex].SlotStartAngle;

                    wheelAssembly.Slots[slotIndex].MergeIntoOneEntity = wheelTypeModelData.TypeOfWheelCreation == TypeOfWheelCreation.BooleanGeneration;
                    // The master entity is the disk at diskIndex, which is -1 when the id did not
                    // resolve.
                    wheelAssembly.Slots[slotIndex].MasterEntity = new MasterEntity {WheelEntity = WheelEntity.Disk, Index = diskIndex};
                    // Under boolean generation the slot stays in the assembly; otherwise it
                    // follows its master disk.
                    wheelAssembly.Slots[slotIndex].Behaviour = wheelTypeModelData.TypeOfWheelCreation == TypeOfWheelCreation.BooleanGeneration ? DependableEntityBehaviour.StayInAssembly : DependableEntityBehaviour.FollowMaster;
                    // MasterInputIndex stores the row, not the disk, so all slots produced from
                    // one row point back to the same input row.
                    wheelAssembly.Slots[slotIndex].MasterInputIndex = slotRowIndex;
                    slotIndex++;
                }
            }
        }

        /// <summary>
        /// Adds up the connected disk ids of the first NumberOfSlotRows rows, which is the number
        /// of entries SlotsCalculation writes when that count equals SlotModelDatas.Length. Rows
        /// with 2 and 3 connected disks give 5.
        /// </summary>
        internal int GetTotalNumberOfSlots(WheelTypeModelData wheelTypeModelData)
        {
            var numberOfSlots = 0;

            for (int slotIndex = 0; slotIndex < wheelTypeModelData.NumberOfSlotRows; slotIndex++)
            {
                numberOfSlots += wheelTypeModelData.SlotModelDatas[slotIndex].ConnectedDiskIds.Count;
            }

            return numberOfSlots;
        }



        #endregion


        #region CreateGeometry
        /// <summary>
        /// The geometry steps run in this order: hubs, rims, inner rims, disks, then planar spokes.
        /// Slots and disk ribs have no step here.
        /// </summary>
        internal void CreateGeometry()
        {
            CreateHubsGeometry();
            CreateRimsGeometry();
            CreateInnerRimsGeometry();
            CreateDisksGeometry();
            CteatePlanarSpokesGeometry();
        }
        internal void CreateHubsGeometry()
        {
            // A fresh array replaces any earlier HubOutParameters on each call. For each hub, its
            // own record is created just before that hub's CalculationHubOutParameters runs.
            HubOutParameters = new RotationEntityOutParameters[WheelAssembly_wA.numberOfHubs];

            for (int hubIndex = 0; hubIndex < WheelAssembly_wA.numberOfHubs; hubIndex++)
            {
                // Every hub's merge flag depends only on whether the wheel uses boolean
                // generation.
                HubOutParameters[hubIndex] = new RotationEntityOutParameters {MergeIntoOneEntity = ModelData.TypeOfWheelCreation == TypeOfWheelCreation.BooleanGeneration};
                WheelAssembly_wA.Hubs[hubIndex].CalculationHubOutParameters();
            }
        }

        internal void CreateRimsGeometry()
        {
            // Like the hub step, this replaces RimOutParameters and fills entry rimIndex before
            // calling that rim's CalculationRimOutParameters.
            RimOutParameters = new RotationEntityOutParameters[WheelAssembly_wA.numberOfRims];

            for (int rimIndex = 0; rimIndex < WheelAssembly_wA.numberOfRims; rimIndex++)
            {
                // The merge rule matches the one RimsCalculation applies, boolean generation plus
                // the Single rim type, but here it is read from ModelData rather than from a
                // passed-in argument.
                RimOutParameters[rimIndex] = new RotationEntityOutParameters 
                {
                    MergeIntoOneEntity = ModelData.TypeOfWheelCreation == TypeOfWheelCreation.BooleanGeneration 
                                         && ModelData.RimModelDatas[rimIndex].TypeOfRim == TypeOfRim.Single
                };
                WheelAssembly_wA.Rims[rimIndex].CalculationRimOutParameters();
            }
        }
        #endregion

    }
}
