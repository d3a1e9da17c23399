/*
 * Holds the input parameters for wheel rims as many parallel collections, where one index picks
 * out the same rim in each of them. Insert, Remove and Resize first let the base class do its
 * part, then add, drop or size a slot in every collection together, filling new slots with fixed
 * defaults. Assign copies another RimInput into this one. Some of its copies use handlers built
 * from per-rim step counts, which GetRimStepNumbers builds from GetNumberOfSteps. The real-valued
 * arrays are reached through two grouping properties so that one call covers all of them; every
 * other per-rim collection is named one by one in each method.
 */
#region Usings

using System;
using System.Collections.Generic;
using TFlex.Gears.GeneralUtils;
using TFlex.Gears.Plugin.Connector.Wheel;
using TFlex.Gears.Plugin.Properties;
using static TFlex.Model.Units.StandardUnits;

#endregion

namespace TFlex.Gears.Plugin.Wheel
{
    /// <summary>
    /// Every collection below keeps one entry per rim, and the code depends on all of them having
    /// the same length and order. A new per-rim collection has to be added to Insert, Remove,
    /// Resize and Assign, or listed in one of the two grouping properties. Otherwise it drifts out
    /// of step with the rim indices as soon as a rim is inserted or removed.
    /// </summary>
    public class RimInput : GeneralEntityInput
    {
        #region Properties

        /// <summary>
        /// A single id for the whole object rather than a per-rim collection. Insert, Remove and
        /// Resize leave it alone, and only Assign copies it.
        /// </summary>
        public ulong SelectedRimId { get; set; }

        #endregion


        #region Variables

        #region RealParameterArrays

        /// <summary>
        /// Groups the one-value-per-rim real arrays so that Insert, Remove and Resize handle them
        /// with one call each. Because the property is expression-bodied, each access builds a new
        /// wrapper from the current property values, so an array replaced through its public setter
        /// is picked up on the next access. An array missing from this list is not reached by those
        /// calls.
        /// </summary>
        private RealParametersArrays RealParametersArrays
            => new RealParametersArrays(new RealParameterArray[]
                                        {
                                            Lengths, InnerDiameters, MiddleDiameters, OuterDiameters,
                                            FacetValuesOnOuterSurfaceLeft, FacetValuesOnOuterSurfaceRight,
                                            FacetAnglesOnOuterSurfaceLeft, FacetAnglesOnOuterSurfaceRight,
                                            Facet1ValuesOnOuterSurfaceLeft, Facet1ValuesOnOuterSurfaceRight,
                                            Facet2ValuesOnOuterSurfaceLeft, Facet2ValuesOnOuterSurfaceRight,
                                            RadiusValuesOnOuterSurfaceLeft, RadiusValuesOnOuterSurfaceRight,
                                            InnerToothTipDiameters, InnerToothPitchDiameters, InnerToothFootDiameters, ToothFaceLengths,
                                            ToolOuterDiameter, ToolGaps,
                                            ConeTipAngles, ConePitchAngles, ConeFootAngles, InnerInsideConeDiameters,
                                            InnerOutsideConeDiameters, OuterInsideConeDiameters,
                                            OuterOutsideConeDiameters,
                                            CrownOffsets, CrownWidths, OffsetsX, LCSOffsetsX, OffsetGearsX,
                                            OffsetXGearLCS, OffsetXShaftStepsLCS,
                                            LeadingOffsetX, BindingOffsetsX, ReferenceCenterPointX, ReferenceCenterPointY,
                                            ReferenceCenterPointZ, StartOffsetX, EndOffsetX, StartPoint, EndPoint,
                                            GrooveDepth, GrooveDiameter,
                                            WormWheelTroatFormRadiuses, WormWheelTipDiameters, WormWheelPitchDiameters, WormWheelFootDiameters, WormPitchDiameters, WormFootDiameters,
                                            GearCrownOffset, DistanceFromTipToBottom, PositioningRotation, LeftFacetValue1, LeftFacetValue2,
                                            RightFacetValue1, RightFacetValue2,
                                            ManufactoringLinearOffsetX, ManufactoringLinearOffsetY,
                                            ManufactoringLinearOffsetZ,
                                            ManufactoringAngularOffsetX, ManufactoringAngularOffsetY,
                                            ManufactoringAngularOffsetZ,
                                            ToothFootDiameter, ToothPitchDiameter,
                                            GloboidWormThroatFormRadiuses, GloboidWormTipDiameters, GloboidWormPitchDiameters, GloboidWormFootDiameters, GloboidWormWidths, GloboidWormMaxRootDiameters, PitchConeTopDistances,
                                            ReferenceEndCenterPointX, ReferenceEndCenterPointY, ReferenceEndCenterPointZ,
                                        });

        #endregion

        #region RealParameter2DArrays

        /// <summary>
        /// Groups the two-dimensional real arrays in the same way; InsertEntity, RemoveEntity and
        /// ResizeEntities are called with the rim index or rim count. As above, a fresh wrapper is
        /// built on every access, so replaced arrays are seen and missing ones are skipped.
        /// </summary>
        private RealParameters2DArrays RealParameters2DArrays
            => new RealParameters2DArrays(new RealParameter2DArray[]
                                          {
                                              InnerStepLengths, InnerStepLeftDiameters, InnerStepRightDiameters,
                                              InnerStepConeAngles,
                                              InnerStepFacetValuesLeft, InnerStepFacetValuesRight,
                                              InnerStepFacetAnglesLeft,
                                              InnerStepFacetAnglesRight, InnerStepFacet1ValuesLeft,
                                              InnerStepFacet1ValuesRight,
                                              InnerStepFacet2ValuesLeft, InnerStepFacet2ValuesRight,
                                              InnerStepRadiusValuesLeft,
                                              InnerStepRadiusValuesRight, InnerStepStartPoint, InnerStepEndPoint, InnerStepForceApplicationXCoordinate, InnerStepForceApplicationYCoordinate,
                                              MiddleStepLengths, MiddleStepLeftDiameters, MiddleStepRightDiameters,
                                              MiddleStepConeAngles, MiddleStepFacetValuesLeft, MiddleStepFacetValuesRight,
                                              MiddleStepFacetAnglesLeft,
                                              MiddleStepFacetAnglesRight, MiddleStepFacet1ValuesLeft,
                                              MiddleStepFacet1ValuesRight,
                                              MiddleStepFacet2ValuesLeft, MiddleStepFacet2ValuesRight,
                                              MiddleStepRadiusValuesLeft,
                                              MiddleStepRadiusValuesRight, MiddleStepStartPoint, MiddleStepEndPoint,
                                              OuterStepLengths, OuterStepLeftDiameters, OuterStepRightDiameters,
                                              OuterStepConeAngles,
                                              OuterStepFacetValuesLeft, OuterStepFacetValuesRight, OuterStepFacetAnglesLeft,
                                              OuterStepFacetAnglesRight, OuterStepFacet1ValuesLeft,
                                              OuterStepFacet1ValuesRight,
                                              OuterStepFacet2ValuesLeft, OuterStepFacet2ValuesRight,
                                              OuterStepRadiusValuesLeft,
                                              OuterStepRadiusValuesRight, OuterStepStartPoint, OuterStepEndPoint, OuterStepForceApplicationXCoordinate, OuterStepForceApplicationYCoordinate,
                                              ConnectionRadiusesValue,
                                              ConnectionFacetValues, ConnectionFacetAngles, ConnectionFacet1Values,
                                              ConnectionFacet2Values
                                          });

        #endregion

        #endregion

        #region Public Methods

        #region Insert

        /// <summary>
        /// Adds a rim slot at index in every collection, so rims at or after index move up by one
        /// position in each of them. New slots get fixed defaults: no facet edge with length-angle
        /// parameters, no reversal, zero ids, leading axis X, simplified preview on, no gear type,
        /// an external cylindrical pinion as the entity choice, and an empty prototype path.
        /// </summary>
        public override void Insert(int index)
        {
            // The base runs first so its own per-rim data grows before the collections here. Each
            // call below must use the same index so that rim i stays rim i in every collection.
            base.Insert(index);

            // Facet edges on both sides start with no facet type, length-angle parameters and no
            // reversal.
            FacetEdgeLeftTypes.Insert(index, Connector.Wheel.FacetEdgeType.None);
            FacetEdgeRightTypes.Insert(index, Connector.Wheel.FacetEdgeType.None);
            FacetEdgeLeftParameters.Insert(index, Connector.Wheel.FacetParametersType.LengthAngle);
            FacetEdgeRightParameters.Insert(index, Connector.Wheel.FacetParametersType.LengthAngle);
            IsFacetEdgeLeftReversed.Insert(index, false);
            IsFacetEdgeRightReversed.Insert(index, false);

            // The placeholder name is built from an empty string, the binding-part resource text
            // followed by a space and the literal 1, and false. The interpolated {1} is a
            // constant, so every inserted rim gets the same text rather than a running number.
            InnerStepNames.Insert(index,
                                  new WheelElementName(string.Empty,
                                                       $"{Resources.IDS_KeyJoint_Parallel_Model_Binding_Part} {1}", false));
            // The outer side gets the same placeholder as the inner side.
            OuterStepNames.Insert(index,
                                  new WheelElementName(string.Empty,
                                                       $"{Resources.IDS_KeyJoint_Parallel_Model_Binding_Part} {1}", false));
            // The step id is the insertion index itself, so inserting at 2 stores 2 in both id
            // lists. Ids already stored for the rims that shift past index keep their old values.
            InnerStepIDs.Insert(index, index);
            OuterStepIDs.Insert(index, index);

            // Inserts a slot at index in every array listed in RealParametersArrays and
            // RealParameters2DArrays.
            RealParametersArrays.Insert(index);
            RealParameters2DArrays.InsertEntity(index);

            // A new rim starts disconnected from the hub.
            IsRimConnectedToHub.Insert(index, false);

            // Entity index starts at 0.
            EntityIndexes.Insert(index, 0);

            // The leading axis is X, simplified preview is on and the axis direction is not
            // reversed.
            LeadingAxes.Insert(index, LeadingAxis.X);
            SimplifiedPreview.Insert(index, true);
            IsAxisDirectionReversed.Insert(index, false);

            // A new rim is not compound, the rim is not reversed and its gear crown is not
            // reversed.
            IsCompoundRim.Insert(index, false);
            IsRimReversed.Insert(index, false);
            IsGearCrownReversed.Insert(index, false);

            // Binding state starts empty: no binding, no LCS deletion, and zero reference and gear
            // ids.
            HasBinding.Insert(index, false);
            LCSToBeDeleted.Insert(index, false);
            RelatedReferenceIds.Insert(index, 0);
            GearEntityIds.Insert(index, 0);
            // These four flags take the same values that ResetGearConnectionData writes back:
            // external cylindrical gear, no groove, not hypoid and not globoid.
            IsCylindricalGearExternal.Insert(index, true);
            HasGroove.Insert(index, false);
            IsBevelGearHypoid.Insert(index, false);
            IsWormGearGloboid.Insert(index, false);
            IsGearConnected.Insert(index, false);
            // With the type set to None, GetActiveGearIndex returns -1 for this rim until
            // TypeOfGearOnRims is changed.
            TypeOfGearOnRims.Insert(index, TypeOfGearOnRim.None);
            InternalGearSides.Insert(index, InternalGearSide.OriginSide);
            CylindricalGearEntities.Insert(index, CylindricalGearEntity.Pinion);
            BevelGearEntities.Insert(index, Connector.Wheel.BevelGearEntity.Pinion);
            WormGearEntities.Insert(index, Connector.Wheel.WormGearEntity.Wheel);
            BeltGearEntities.Insert(index, Connector.Wheel.BeltGearEntity.Driving);
            ChainGearEntities.Insert(index, Connector.Wheel.ChainGearEntity.Driving);
            // Positioning defaults to rotating the crown and binding defaults to moving the wheel
            // to the gear; bevel positioning defaults to CrownOffset, the same value Assign passes
            // to its handler.
            GearPositioningTypes.Insert(index, Connector.Wheel.GearPositioningType.RotateCrown);
            TypeOfBindingWithGears.Insert(index, Connector.Wheel.TypeOfBindingWithGear.MoveWheelToGear);
            BevelGearPositioningTypes.Insert(index, Connector.Wheel.BevelGearPositioningType.CrownOffset);
            // All connection and binding ids start at 0, and the cylindrical module starts at 0.
            CurrentConnectedGearIds.Insert(index, 0);
            GearOnRimBindingLCSIds.Insert(index, 0);
            RimStartBindingIds.Insert(index, 0);
            RimEndBindingIds.Insert(index, 0);
            CylindricalGearModule.Insert(index, 0d);
            BindingLCSIds.Insert(index, 0);
            // Each inserted rim gets its own new start and end RimCreationInfo created in this
            // call.
            RimStartCreationInfos.Insert(index, new RimCreationInfo());
            RimEndCreationInfos.Insert(index, new RimCreationInfo());

            // Universal and gear-proxy facet settings are off, and the connection edge has no
            // facet type and uses length-angle parameters.
            AreUniversalFacetSettingsUsed.Insert(index, false);
            FacetConnectionEdgeTypes.Insert(index, Connector.Wheel.FacetEdgeType.None);
            FacetConnectionEdgeParameters.Insert(index, Connector.Wheel.FacetParametersType.LengthAngle);
            AreUniversalLeftFacetSettingsUsed.Insert(index, false);
            AreUniversalRightFacetSettingsUsed.Insert(index, false);
            AreGearProxyLeftFacetSettingsUsed.Insert(index, false);
            AreGearProxyRightFacetSettingsUsed.Insert(index, false);
            AreParametersGotFromLeftFacet.Insert(index, false);
            // PrototypePathString is a plain List<string>, so this Insert throws
            // ArgumentOutOfRangeException when index is below 0 or above the list's Count.
            PrototypePathString.Insert(index, String.Empty);
        }

        #endregion

        #region Remove

        /// <summary>
        /// Drops the rim at index from every collection, so later rims move down one position in
        /// each. It walks the same collections as Insert; a collection missed here would keep the
        /// removed rim's entry and leave every later rim one place out of line.
        /// </summary>
        public override void Remove(int index)
        {
            // The base removes its own entry first; every call below then uses the same index.
            base.Remove(index);

            FacetEdgeLeftTypes.RemoveAt(index);
            FacetEdgeRightTypes.RemoveAt(index);
            FacetEdgeLeftParameters.RemoveAt(index);
            FacetEdgeRightParameters.RemoveAt(index);
            IsFacetEdgeLeftReversed.RemoveAt(index);
            IsFacetEdgeRightReversed.RemoveAt(index);

            InnerStepNames.RemoveAt(index);
            OuterStepNames.RemoveAt(index);
            InnerStepIDs.RemoveAt(index);
            OuterStepIDs.RemoveAt(index);

            // Removes the slot at index from every grouped real array, one-dimensional and
            // two-dimensional.
            RealParametersArrays.Remove(index);
            RealParameters2DArrays.RemoveEntity(index);

            // The per-rim flags and enum choices below are removed in the same order that Insert
            // adds them.
            IsRimConnectedToHub.RemoveAt(index);

            EntityIndexes.RemoveAt(index);

            LeadingAxes.RemoveAt(index);
            SimplifiedPreview.RemoveAt(index);
            IsAxisDirectionReversed.RemoveAt(index);

            IsCompoundRim.RemoveAt(index);
            IsRimReversed.RemoveAt(index);
            IsGearCrownReversed.RemoveAt(index);

            HasBinding.RemoveAt(index);
            LCSToBeDeleted.RemoveAt(index);
            RelatedReferenceIds.RemoveAt(index);
            GearEntityIds.RemoveAt(index);
            IsCylindricalGearExternal.RemoveAt(index);
            HasGroove.RemoveAt(index);
            IsBevelGearHypoid.RemoveAt(index);
            IsWormGearGloboid.RemoveAt(index);
            IsGearConnected.RemoveAt(index);
            TypeOfGearOnRims.RemoveAt(index);
            InternalGearSides.RemoveAt(index);
            CylindricalGearEntities.RemoveAt(index);
            BevelGearEntities.RemoveAt(index);
            WormGearEntities.RemoveAt(index);
            BeltGearEntities.RemoveAt(index);
            ChainGearEntities.RemoveAt(index);
            GearPositioningTypes.RemoveAt(index);
            TypeOfBindingWithGears.RemoveAt(index);
            BevelGearPositioningTypes.RemoveAt(index);
            CurrentConnectedGearIds.RemoveAt(index);
            GearOnRimBindingLCSIds.RemoveAt(index);
            RimStartBindingIds.RemoveAt(index);
            RimEndBindingIds.RemoveAt(index);
            CylindricalGearModule.RemoveAt(index);
            BindingLCSIds.RemoveAt(index);
            RimStartCreationInfos.RemoveAt(index);
            RimEndCreationInfos.RemoveAt(index);

            AreUniversalFacetSettingsUsed.RemoveAt(index);
            FacetConnectionEdgeTypes.RemoveAt(index);
            FacetConnectionEdgeParameters.RemoveAt(index);
            AreUniversalLeftFacetSettingsUsed.RemoveAt(index);
            AreUniversalRightFacetSettingsUsed.RemoveAt(index);
            AreGearProxyLeftFacetSettingsUsed.RemoveAt(index);
            AreGearProxyRightFacetSettingsUsed.RemoveAt(index);
            AreParametersGotFromLeftFacet.RemoveAt(index);
            // Being a List<string>, RemoveAt throws ArgumentOutOfRangeException when index is
            // negative or not below the list's Count.
            PrototypePathString.RemoveAt(index);
        }

        #endregion

        #region Resize

        /// <summary>
        /// Brings every collection to newCount entries by passing the same count to each one's
        /// Resize, along with a fill value for any slots it adds. The fill values match the Insert
        /// defaults except for the step ids and the worm gear entity.
        /// </summary>
        public override void Resize(int newCount)
        {
            // The base resizes its own per-rim data first, so that Count and the collections here
            // agree on the rim count afterwards.
            base.Resize(newCount);

            FacetEdgeLeftTypes.Resize(newCount, Connector.Wheel.FacetEdgeType.None);
            FacetEdgeRightTypes.Resize(newCount, Connector.Wheel.FacetEdgeType.None);
            FacetEdgeLeftParameters.Resize(newCount, Connector.Wheel.FacetParametersType.LengthAngle);
            FacetEdgeRightParameters.Resize(newCount, Connector.Wheel.FacetParametersType.LengthAngle);
            IsFacetEdgeLeftReversed.Resize(newCount, false);
            IsFacetEdgeRightReversed.Resize(newCount, false);

            // Step names get the same fixed placeholder that Insert uses, with the constant 1
            // after the resource text.
            InnerStepNames.Resize(newCount,
                                  new WheelElementName(string.Empty,
                                                       $"{Resources.IDS_KeyJoint_Parallel_Model_Binding_Part} {1}", false));
            OuterStepNames.Resize(newCount,
                                  new WheelElementName(string.Empty,
                                                       $"{Resources.IDS_KeyJoint_Parallel_Model_Binding_Part} {1}", false));
            // Resize passes 0 as the fill value for step ids, whereas Insert stores the insertion
            // index.
            InnerStepIDs.Resize(newCount, 0);
            OuterStepIDs.Resize(newCount, 0);

            // Resizes every grouped real array to newCount.
            RealParametersArrays.Resize(newCount);
            RealParameters2DArrays.ResizeEntities(newCount);

            IsRimConnectedToHub.Resize(newCount, false);

            EntityIndexes.Resize(newCount, 0);

            LeadingAxes.Resize(newCount, LeadingAxis.X);
            SimplifiedPreview.Resize(newCount, true);
            IsAxisDirectionReversed.Resize(newCount, false);

            IsCompoundRim.Resize(newCount, false);
            IsRimReversed.Resize(newCount, false);
            IsGearCrownReversed.Resize(newCount, false);

            HasBinding.Resize(newCount, false);
            LCSToBeDeleted.Resize(newCount, false);
            RelatedReferenceIds.Resize(newCount, 0);
            GearEntityIds.Resize(newCount, 0);
            IsCylindricalGearExternal.Resize(newCount, true);
            HasGroove.Resize(newCount, false);
            IsBevelGearHypoid.Resize(newCount, false);
            IsWormGearGloboid.Resize(newCount, false);
            IsGearConnected.Resize(newCount, false);
            // No gear type is set for added rims, so GetActiveGearIndex returns -1 for them.
            TypeOfGearOnRims.Resize(newCount, TypeOfGearOnRim.None);
            InternalGearSides.Resize(newCount, InternalGearSide.OriginSide);
            CylindricalGearEntities.Resize(newCount, CylindricalGearEntity.Pinion);
            BevelGearEntities.Resize(newCount, BevelGearEntity.Pinion);
            // The worm gear entity fill value here is Worm.
            WormGearEntities.Resize(newCount, WormGearEntity.Worm);
            BeltGearEntities.Resize(newCount, Connector.Wheel.BeltGearEntity.Driving);
            ChainGearEntities.Resize(newCount, Connector.Wheel.ChainGearEntity.Driving);
            GearPositioningTypes.Resize(newCount, Connector.Wheel.GearPositioningType.RotateCrown);
            TypeOfBindingWithGears.Resize(newCount, Connector.Wheel.TypeOfBindingWithGear.MoveWheelToGear);
            BevelGearPositioningTypes.Resize(newCount, Connector.Wheel.BevelGearPositioningType.CrownOffset);
            CurrentConnectedGearIds.Resize(newCount, 0);
            GearOnRimBindingLCSIds.Resize(newCount, 0);
            RimStartBindingIds.Resize(newCount, 0);
            RimEndBindingIds.Resize(newCount, 0);
            CylindricalGearModule.Resize(newCount, 0d);
            BindingLCSIds.Resize(newCount, 0);
            // Every new slot added by this call receives its own copy of the RimCreationInfo passed
            // here.
            RimStartCreationInfos.Resize(newCount, new RimCreationInfo());
            RimEndCreationInfos.Resize(newCount, new RimCreationInfo());

            // Facet-setting flags and connection-edge choices are filled with the same values
            // Insert uses.
            AreUniversalFacetSettingsUsed.Resize(newCount, false);
            FacetConnectionEdgeTypes.Resize(newCount, Connector.Wheel.FacetEdgeType.None);
            FacetConnectionEdgeParameters.Resize(newCount, Connector.Wheel.FacetParametersType.LengthAngle);
            AreUniversalLeftFacetSettingsUsed.Resize(newCount, false);
            AreUniversalRightFacetSettingsUsed.Resize(newCount, false);
            AreGearProxyLeftFacetSettingsUsed.Resize(newCount, false);
            AreGearProxyRightFacetSettingsUsed.Resize(newCount, false);
            AreParametersGotFromLeftFacet.Resize(newCount, false);
            // PrototypePathString is a List<string> with no Resize method of its own, so it goes
            // through Utils.Resize with String.Empty as the fill value.
            Utils.Resize(PrototypePathString, newCount, String.Empty);
        }

        #endregion

        #region Assign

        /// <summary>
        /// Copies all per-rim data from other into this instance after base.Assign has copied the
        /// base part. Most collections use their plain Assign. A few also get a
        /// WheelEntityStepParameterHandler built from step counts, and the two side managers copy
        /// themselves through their own Assign.
        /// </summary>
        public void Assign(RimInput other)
        {
            // Runs before the step counts are taken, so any change the base makes to Count is
            // already reflected in them.
            base.Assign(other);

            // Both lists hold one entry per rim of this object. Because GetNumberOfSteps returns
            // 1, both are all ones, for example [1, 1, 1] for three rims, so choosing the inner or
            // outer list gives the same counts.
            var outerPlaceSteps = GetRimStepNumbers(StepSide.Outer);
            var innerPlaceSteps = GetRimStepNumbers(StepSide.Inner);

            FacetEdgeLeftTypes.Assign(other.FacetEdgeLeftTypes);
            FacetEdgeRightTypes.Assign(other.FacetEdgeRightTypes);
            FacetEdgeLeftParameters.Assign(other.FacetEdgeLeftParameters);
            FacetEdgeRightParameters.Assign(other.FacetEdgeRightParameters);
            // The facet reversal flags take handlers built from the outer counts, with no fill
            // value passed.
            IsFacetEdgeLeftReversed.Assign(other.IsFacetEdgeLeftReversed,
                                           new WheelEntityStepParameterHandler<bool>(outerPlaceSteps));
            IsFacetEdgeRightReversed.Assign(other.IsFacetEdgeRightReversed,
                                            new WheelEntityStepParameterHandler<bool>(outerPlaceSteps));

            IsRimConnectedToHub.Assign(other.IsRimConnectedToHub);

            // The outer and inner side managers copy themselves from the other object's managers.
            RimOuterSideManager.Assign(other.RimOuterSideManager);
            RimInnerSideManager.Assign(other.RimInnerSideManager);

            // Inner names use a handler built from the inner counts and a new WheelElementName;
            // outer names use the outer counts.
            InnerStepNames.Assign(other.InnerStepNames,
                                  new WheelEntityStepParameterHandler<WheelElementName>(innerPlaceSteps, new WheelElementName()));
            OuterStepNames.Assign(other.OuterStepNames,
                                  new WheelEntityStepParameterHandler<WheelElementName>(outerPlaceSteps, new WheelElementName()));
            // Step ids are copied as they are, so the copied ids keep whatever values other held.
            InnerStepIDs.Assign(other.InnerStepIDs);
            OuterStepIDs.Assign(other.OuterStepIDs);

            HasBinding.Assign(other.HasBinding);
            LCSToBeDeleted.Assign(other.LCSToBeDeleted);

            LeadingAxes.Assign(other.LeadingAxes);
            SimplifiedPreview.Assign(other.SimplifiedPreview);
            IsAxisDirectionReversed.Assign(other.IsAxisDirectionReversed);

            IsCompoundRim.Assign(other.IsCompoundRim);
            IsRimReversed.Assign(other.IsRimReversed);
            IsGearCrownReversed.Assign(other.IsGearCrownReversed);

            RelatedReferenceIds.Assign(other.RelatedReferenceIds);
            GearEntityIds.Assign(other.GearEntityIds);
            IsCylindricalGearExternal.Assign(other.IsCylindricalGearExternal);
            HasGroove.Assign(other.HasGroove);
            IsBevelGearHypoid.Assign(other.IsBevelGearHypoid);
            IsWormGearGloboid.Assign(other.IsWormGearGloboid);
            IsGearConnected.Assign(other.IsGearConnected);
            TypeOfGearOnRims.Assign(other.TypeOfGearOnRims);
            InternalGearSides.Assign(other.InternalGearSides);
            CylindricalGearEntities.Assign(other.CylindricalGearEntities);
            BevelGearEntities.Assign(other.BevelGearEntities);
            WormGearEntities.Assign(other.WormGearEntities);
            BeltGearEntities.Assign(other.BeltGearEntities);
            ChainGearEntities.Assign(other.ChainGearEntities);
            GearPositioningTypes.Assign(other.GearPositioningTypes);
            TypeOfBindingWithGears.Assign(other.TypeOfBindingWithGears);
            // Bevel positioning types use the outer counts with CrownOffset, the value Insert and
            // Resize give new slots.
            BevelGearPositioningTypes.Assign(other.BevelGearPositioningTypes,
                                             new WheelEntityStepParameterHandler<BevelGearPositioningType>(outerPlaceSteps,
                                                 Connector.Wheel.BevelGearPositioningType.CrownOffset));
            EntityIndexes.Assign(other.EntityIndexes);
            CurrentConnectedGearIds.Assign(other.CurrentConnectedGearIds);
            GearOnRimBindingLCSIds.Assign(other.GearOnRimBindingLCSIds);
            RimStartBindingIds.Assign(other.RimStartBindingIds);
            // The end binding ids go through a handler built from the outer counts, while the
            // start binding ids above use a plain Assign.
            RimEndBindingIds.Assign(other.RimEndBindingIds, new WheelEntityStepParameterHandler<ulong>(outerPlaceSteps));
            CylindricalGearModule.Assign(other.CylindricalGearModule);
            BindingLCSIds.Assign(other.BindingLCSIds);

            // SelectedRimId is a ulong, so it is copied by value.
            SelectedRimId = other.SelectedRimId;

            // Creation infos are copied through the collections' own Assign.
            RimStartCreationInfos.Assign(other.RimStartCreationInfos);
            RimEndCreationInfos.Assign(other.RimEndCreationInfos);

            AreUniversalFacetSettingsUsed.Assign(other.AreUniversalFacetSettingsUsed);
            FacetConnectionEdgeTypes.Assign(other.FacetConnectionEdgeTypes);
            FacetConnectionEdgeParameters.Assign(other.FacetConnectionEdgeParameters);
            AreUniversalLeftFacetSettingsUsed.Assign(other.AreUniversalLeftFacetSettingsUsed);
            AreUniversalRightFacetSettingsUsed.Assign(other.AreUniversalRightFacetSettingsUsed);
            AreGearProxyLeftFacetSettingsUsed.Assign(other.AreGearProxyLeftFacetSettingsUsed);
            AreGearProxyRightFacetSettingsUsed.Assign(other.AreGearProxyRightFacetSettingsUsed);
            AreParametersGotFromLeftFacet.Assign(other.AreParametersGotFromLeftFacet);
            // Creates a new list holding the same strings, so later additions or removals on
            // either object leave the other's list unchanged. The List constructor throws
            // ArgumentNullException if other's list is null.
            PrototypePathString = new List<string>(other.PrototypePathString);
        }

        #endregion

        #region CheckAndResize

        /// <summary>
        /// Hands four arrays and the current rim count to CheckAndResizeArray and touches no other
        /// collection. All four are also listed in RealParametersArrays, so Insert, Remove and
        /// Resize handle them as well; this call lets a caller deal with just these four.
        /// </summary>
        public void CheckAndResize()
        {
            // Count is read once so that all four calls get the same number.
            int rimCount = Count;
            CheckAndResizeArray(PitchConeTopDistances, rimCount);
            CheckAndResizeArray(ReferenceEndCenterPointX, rimCount);
            CheckAndResizeArray(ReferenceEndCenterPointY, rimCount);
            CheckAndResizeArray(ReferenceEndCenterPointZ, rimCount);
        }

        #endregion

        /// <inheritdoc />
        public override string SetEntityModelPrefix()
        {
            // The prefix comes from the resources rather than from rim data, so it is the same for
            // every rim.
            return Resources.IDS_Wheel_Model_Rim;
        }

        #endregion

        #region Internal Methods

        /// <summary>
        /// Maps the gear type on rim gearIndex to an int. For a cylindrical, bevel or worm type, it
        /// returns the chosen entity of that type cast to int. For None it returns -1, and any
        /// other type value throws ArgumentOutOfRangeException. Callers must handle -1 separately
        /// from the entity values.
        /// </summary>
        internal int GetActiveGearIndex(int gearIndex)
        {
            // Step 0 is the only step read, which matches GetNumberOfSteps reporting one step for
            // every rim.
            int index = 0;
            // The gearIndex argument is passed as the first index to Get, the same position
            // ResetGearConnectionData uses for its index.
            switch (TypeOfGearOnRims.Get(gearIndex, index))
            {
                case TypeOfGearOnRim.Cylindrical:
                    return (int)CylindricalGearEntities.Get(gearIndex, index);
                case TypeOfGearOnRim.Bevel:
                    return (int)BevelGearEntities.Get(gearIndex, index);
                case TypeOfGearOnRim.Worm:
                    return (int)WormGearEntities.Get(gearIndex, index);
                // None is what Insert and Resize store for new rims, so a freshly added rim yields
                // -1 here.
                case TypeOfGearOnRim.None:
                    return -1;
                default:
                    // Any type value without a case above ends here. The exception's parameter
                    // name is the value's text, and its actual value is the enum value itself.
                    throw new ArgumentOutOfRangeException(TypeOfGearOnRims.Get(gearIndex, index).ToString(),
                                                          TypeOfGearOnRims.Get(gearIndex, index), null);
            }
        }

        /// <summary>
        /// Builds one display name per entry in IDs, in the same order. It uses Name when
        /// IsUserDefined is set, otherwise PlaceHolderName, and String.Empty when Utils.InRange
        /// rejects the index against Names. The result always has IDs.Count entries even when Names
        /// is shorter, so position i still matches rim i; with no IDs it is empty.
        /// </summary>
        public List<string> CreateRimNamesList()
        {
            List<string> rimNamesList = new List<string>();

            for (int i = 0; i < IDs.Count; i++)
                if (Utils.InRange(i, 0, Names.Count))
                {
                    // A user-defined name wins over the placeholder. For rims made by Insert or
                    // Resize, the placeholder is the resource text followed by " 1".
                    if (Names[i].IsUserDefined)
                        rimNamesList.Add(Names[i].Name);
                    else
                        rimNamesList.Add(Names[i].PlaceHolderName);
                }
                else
                    rimNamesList.Add(String.Empty);

            // The caller gets a new list each time; changing it does not change Names.
            return rimNamesList;
        }


        /// <summary>
        /// Puts the gear-connection flags of one rim step back to the values Insert gives a new
        /// rim. It also clears the connected gear id and the compound flag and resets the gear
        /// parent in the start creation info. TypeOfGearOnRims, IsGearConnected, the binding ids
        /// and the end creation info are left as they are.
        /// </summary>
        public void ResetGearConnectionData(int index, int stepIndex)
        {
            // Binding off, external cylindrical, no groove, not hypoid and not globoid: the same
            // values as the Insert and Resize defaults.
            HasBinding.Set(index, stepIndex, false);
            IsCylindricalGearExternal.Set(index, stepIndex, true);
            HasGroove.Set(index, stepIndex, false);
            IsBevelGearHypoid.Set(index, stepIndex, false);
            IsWormGearGloboid.Set(index, stepIndex, false);
            // Calls Reset on the GearParent reached through the start creation info at this slot,
            // instead of storing a new RimCreationInfo.
            RimStartCreationInfos.Get(index, stepIndex).GearParent.Reset();
            // Zero is the same "no gear" id that Insert stores for new rims.
            CurrentConnectedGearIds.Set(index, stepIndex, 0ul);
            IsCompoundRim.Set(index, stepIndex, false);
        }


        /// <summary>
        /// Returns 1 for any rim and side, so every step-count list holds only ones and step 0 is
        /// the only step.
        /// </summary>
        internal int GetNumberOfSteps(int rimIndex, StepSide stepSide)
        {
            return 1;
        }

        /// <summary>
        /// Builds one step count per rim in rim order: empty for Count 0, and [1, 1, 1] for three
        /// rims. Assign passes these lists to its handlers.
        /// </summary>
        internal List<int> GetRimStepNumbers(StepSide stepSide)
        {
            List<int> stepNumbers = new List<int>();
            for (int i = 0; i < Count; i++)
                stepNumbers.Add(GetNumberOfSteps(i, stepSide));

            return stepNumbers;
        }

        #endregion

        #region One-element parameters

        /// <summary>
        /// Each RealParameterArray holds one real value per rim and is built with a value and a
        /// unit; Lengths uses 80 millimetres. Every array in this region is listed in
        /// RealParametersArrays, which is how Insert, Remove and Resize reach it, so a new array
        /// here must be added to that list too.
        /// </summary>
        public RealParameterArray Lengths { get; set; } =
            new RealParameterArray(80, Length.Millimeter);

        /// <summary>
        /// The diameter defaults rise from inner 200 through middle 250 to outer 300 millimetres.
        /// </summary>
        public RealParameterArray InnerDiameters { get; set; } =
            new RealParameterArray(200, Length.Millimeter);

        public RealParameterArray MiddleDiameters { get; set; } =
            new RealParameterArray(250, Length.Millimeter);

        public RealParameterArray OuterDiameters { get; set; } =
            new RealParameterArray(300, Length.Millimeter);

        /// <summary>
        /// The outer-surface facet lengths, facet values and radii default to 1 mm on each side,
        /// and the facet angles to 45 degrees.
        /// </summary>
        public RealParameterArray FacetValuesOnOuterSurfaceLeft { get; set; } =
            new RealParameterArray(1d, Length.Millimeter);

        public RealParameterArray FacetValuesOnOuterSurfaceRight { get; set; } =
            new RealParameterArray(1d, Length.Millimeter);

        public RealParameterArray FacetAnglesOnOuterSurfaceLeft { get; set; } =
            new RealParameterArray(45d, Angle.Degree);

        public RealParameterArray FacetAnglesOnOuterSurfaceRight { get; set; } =
            new RealParameterArray(45d, Angle.Degree);

        public RealParameterArray Facet1ValuesOnOuterSurfaceLeft { get; set; } =
            new RealParameterArray(1d, Length.Millimeter);

        public RealParameterArray Facet1ValuesOnOuterSurfaceRight { get; set; } =
            new RealParameterArray(1d, Length.Millimeter);

        public RealParameterArray Facet2ValuesOnOuterSurfaceLeft { get; set; } =
            new RealParameterArray(1d, Length.Millimeter);

        public RealParameterArray Facet2ValuesOnOuterSurfaceRight { get; set; } =
            new RealParameterArray(1d, Length.Millimeter);

        public RealParameterArray RadiusValuesOnOuterSurfaceLeft { get; set; } =
            new RealParameterArray(1d, Length.Millimeter);

        public RealParameterArray RadiusValuesOnOuterSurfaceRight { get; set; } =
            new RealParameterArray(1d, Length.Millimeter);

		/// <summary>
		/// The tooth foot and pitch diameters start at 0, unlike the internal tooth diameters
		/// below.
		/// </summary>
		public RealParameterArray ToothFootDiameter { get; set; } =
            new RealParameterArray(0d, Length.Millimeter);

        public RealParameterArray ToothPitchDiameter { get; set; } =
            new RealParameterArray(0d, Length.Millimeter);

        /// <summary>
        /// The groove depth and diameter start at 0.
        /// </summary>
        public RealParameterArray GrooveDepth { get; set; } =
            new RealParameterArray(0d, Length.Millimeter);

        public RealParameterArray GrooveDiameter { get; set; } =
            new RealParameterArray(0d, Length.Millimeter);

        /// <summary>
        /// The internal tooth defaults grow from tip 420 through pitch 430 to foot 440 millimetres,
        /// so the tip lies inside the foot.
        /// </summary>
        public RealParameterArray InnerToothTipDiameters { get; set; } =
            new RealParameterArray(420d, Length.Millimeter);

        public RealParameterArray InnerToothPitchDiameters { get; set; } =
            new RealParameterArray(430d, Length.Millimeter);

        public RealParameterArray InnerToothFootDiameters { get; set; } =
            new RealParameterArray(440d, Length.Millimeter);

        /// <summary>
        /// The tooth face length defaults to 50 mm, and the tool below to a 440 mm outer diameter
        /// with 8 mm gaps.
        /// </summary>
        public RealParameterArray ToothFaceLengths { get; set; } =
           new RealParameterArray(50d, Length.Millimeter);

        public RealParameterArray ToolOuterDiameter { get; set; } =
            new RealParameterArray(440d, Length.Millimeter);

        public RealParameterArray ToolGaps { get; set; } =
           new RealParameterArray(8d, Length.Millimeter);

        /// <summary>
        /// The cone angle defaults fall from tip 140 through pitch 130 to foot 120 degrees.
        /// </summary>
        public RealParameterArray ConeTipAngles { get; set; } =
            new RealParameterArray(140d, Angle.Degree);

        public RealParameterArray ConePitchAngles { get; set; } =
            new RealParameterArray(130d, Angle.Degree);

        public RealParameterArray ConeFootAngles { get; set; } =
            new RealParameterArray(120d, Angle.Degree);

        /// <summary>
        /// The cone diameter defaults are 170 and 190 millimetres on the inner side and 250 and 310
        /// on the outer side.
        /// </summary>
        public RealParameterArray InnerInsideConeDiameters { get; set; } =
            new RealParameterArray(170d, Length.Millimeter);

        public RealParameterArray InnerOutsideConeDiameters { get; set; } =
            new RealParameterArray(190d, Length.Millimeter);

        public RealParameterArray OuterInsideConeDiameters { get; set; } =
            new RealParameterArray(250d, Length.Millimeter);

        public RealParameterArray OuterOutsideConeDiameters { get; set; } =
            new RealParameterArray(310d, Length.Millimeter);

        /// <summary>
        /// The crown defaults to a 10 mm offset and a 75 mm width.
        /// </summary>
        public RealParameterArray CrownOffsets { get; set; } =
            new RealParameterArray(10d, Length.Millimeter);

        /// <summary>
        /// Defaults to 100 mm. This is one of the four arrays that CheckAndResize hands to
        /// CheckAndResizeArray.
        /// </summary>
        public RealParameterArray PitchConeTopDistances { get; set; } =
            new RealParameterArray(100d, Length.Millimeter);

        public RealParameterArray CrownWidths { get; set; } =
            new RealParameterArray(75d, Length.Millimeter);

        /// <summary>
        /// The worm wheel throat radius defaults to 14 mm, with tip, pitch and foot diameters of
        /// 86, 88 and 90 mm. The worm pitch diameter default of 88 matches the wheel pitch default.
        /// </summary>
        public RealParameterArray WormWheelTroatFormRadiuses { get; set; } =
            new RealParameterArray(14d, Length.Millimeter);

        public RealParameterArray WormWheelTipDiameters { get; set; } =
            new RealParameterArray(86d, Length.Millimeter);

        public RealParameterArray WormWheelPitchDiameters { get; set; } =
            new RealParameterArray(88d, Length.Millimeter);

        public RealParameterArray WormWheelFootDiameters { get; set; } =
            new RealParameterArray(90d, Length.Millimeter);

        public RealParameterArray WormPitchDiameters { get; set; } =
            new RealParameterArray(88d, Length.Millimeter);

        public RealParameterArray WormFootDiameters { get; set; } =
            new RealParameterArray(90d, Length.Millimeter);

        /// <summary>
        /// The gear crown offset and the tip-to-bottom distance start at 0.
        /// </summary>
        public RealParameterArray GearCrownOffset { get; set; } =
            new RealParameterArray(0d, Length.Millimeter);

        public RealParameterArray DistanceFromTipToBottom { get; set; } =
            new RealParameterArray(0d, Length.Millimeter);

        /// <summary>
        /// All globoid worm sizes start at 0.
        /// </summary>
        public RealParameterArray GloboidWormThroatFormRadiuses { get; set; } =
            new RealParameterArray(0d, Length.Millimeter);

        public RealParameterArray GloboidWormTipDiameters { get; set; } =
            new RealParameterArray(0d, Length.Millimeter);

        public RealParameterArray GloboidWormPitchDiameters { get; set; } =
            new RealParameterArray(0d, Length.Millimeter);

        public RealParameterArray GloboidWormFootDiameters { get; set; } =
            new RealParameterArray(0d, Length.Millimeter);

        public RealParameterArray GloboidWormWidths { get; set; } =
            new RealParameterArray(0d, Length.Millimeter);

        public RealParameterArray GloboidWormMaxRootDiameters { get; set; } =
            new RealParameterArray(0d, Length.Millimeter);


        /// <summary>
        /// OffsetsX starts at 10 mm, and the other X offsets in this group start at 0.
        /// </summary>
        public RealParameterArray OffsetsX { get; set; } =
            new RealParameterArray(10, Length.Millimeter);

        public RealParameterArray LCSOffsetsX { get; set; } =
            new RealParameterArray(0, Length.Millimeter);

        public RealParameterArray OffsetGearsX { get; set; } =
            new RealParameterArray(0, Length.Millimeter);

        public RealParameterArray OffsetXGearLCS { get; set; } =
            new RealParameterArray(0, Length.Millimeter);

        public RealParameterArray OffsetXShaftStepsLCS { get; set; } =
            new RealParameterArray(0, Length.Millimeter);

        public RealParameterArray LeadingOffsetX { get; set; } =
            new RealParameterArray(0, Length.Millimeter);

        public RealParameterArray BindingOffsetsX { get; set; } =
            new RealParameterArray(0, Length.Millimeter);

        /// <summary>
        /// The reference centre point coordinates start at 0 millimetres.
        /// </summary>
        public RealParameterArray ReferenceCenterPointX { get; set; } =
            new RealParameterArray(0, Length.Millimeter);

        public RealParameterArray ReferenceCenterPointY { get; set; } =
            new RealParameterArray(0, Length.Millimeter);

        public RealParameterArray ReferenceCenterPointZ { get; set; } =
            new RealParameterArray(0, Length.Millimeter);

        /// <summary>
        /// The end centre point coordinates are three of the four arrays that CheckAndResize passes
        /// to CheckAndResizeArray.
        /// </summary>
        public RealParameterArray ReferenceEndCenterPointX { get; set; } =
            new RealParameterArray(0, Length.Millimeter);

        public RealParameterArray ReferenceEndCenterPointY { get; set; } =
            new RealParameterArray(0, Length.Millimeter);

        public RealParameterArray ReferenceEndCenterPointZ { get; set; } =
            new RealParameterArray(0, Length.Millimeter);

        public RealParameterArray StartOffsetX { get; set; } =
            new RealParameterArray(0, Length.Millimeter);

        public RealParameterArray EndOffsetX { get; set; } =
            new RealParameterArray(0, Length.Millimeter);

        /// <summary>
        /// The start and end points and offsets start at 0 millimetres.
        /// </summary>
        public RealParameterArray StartPoint { get; set; } =
            new RealParameterArray(0, Length.Millimeter);

        public RealParameterArray EndPoint { get; set; } =
            new RealParameterArray(0, Length.Millimeter);

        /// <summary>
        /// The only angle-valued array in this stretch, in degrees and starting at 0.
        /// </summary>
        public RealParameterArray PositioningRotation { get; set; } =
            new RealParameterArray(0, Angle.Degree);

        /// <summary>
        /// The per-side facet values start at 0, unlike the 1 mm outer-surface facet defaults
        /// above.
        /// </summary>
        public RealParameterArray LeftFacetValue1 { get; set; } =
            new RealParameterArray(0, Length.Millimeter);

        public RealParameterArray LeftFacetValue2 { get; set; } =
            new RealParameterArray(0, Length.Millimeter);

        public RealParameterArray RightFacetValue1 { get; set; } =
            new RealParameterArray(0, Length.Millimeter);

        public RealParameterArray RightFacetValue2 { get; set; } =
            new RealParameterArray(0, Length.Millimeter);

        /// <summary>
        /// The linear manufacturing offsets start at 0 millimetres; the angular ones below start at
        /// 0 in degree units.
        /// </summary>
        public RealParameterArray ManufactoringLinearOffsetX { get; set; } =
           new RealParameterArray(0, Length.Millimeter);

        public RealParameterArray ManufactoringLinearOffsetY { get; set; } =
           new RealParameterArray(0, Length.Millimeter);

        public RealParameterArray ManufactoringLinearOffsetZ { get; set; } =
           new RealParameterArray(0, Length.Millimeter);

        public RealParameterArray ManufactoringAngularOffsetX { get; set; } =
           new RealParameterArray(0, Angle.Deg);

        public RealParameterArray ManufactoringAngularOffsetY { get; set; } =
           new RealParameterArray(0, Angle.Deg);

        public RealParameterArray ManufactoringAngularOffsetZ { get; set; } =
           new RealParameterArray(0, Angle.Deg);
        #endregion

        #region Two-dimensional array of double values

        /// <summary>
        /// Each RealParameter2DArray is built with a value and a unit; the inner step length uses
        /// 25 mm. Every array in this region is listed in RealParameters2DArrays, whose
        /// InsertEntity, RemoveEntity and ResizeEntities are how Insert, Remove and Resize reach
        /// it.
        /// </summary>
        public RealParameter2DArray InnerStepLengths { get; set; } =
            new RealParameter2DArray(25d, Length.Millimeter);

        /// <summary>
        /// Inner step diameters default to 50 mm, while the middle and outer steps use 100.
        /// </summary>
        public RealParameter2DArray InnerStepLeftDiameters { get; set; } =
            new RealParameter2DArray(50, Length.Millimeter);

        public RealParameter2DArray InnerStepRightDiameters { get; set; } =
            new RealParameter2DArray(50, Length.Millimeter);

        /// <summary>
        /// Step cone angles start at 0 degrees, and the step facets default to 1 mm and 45 degrees.
        /// </summary>
        public RealParameter2DArray InnerStepConeAngles { get; set; } =
            new RealParameter2DArray(0d, Angle.Degree);

        public RealParameter2DArray InnerStepFacetValuesLeft { get; set; } =
            new RealParameter2DArray(1d, Length.Millimeter);

        public RealParameter2DArray InnerStepFacetValuesRight { get; set; } =
            new RealParameter2DArray(1d, Length.Millimeter);

        public RealParameter2DArray InnerStepFacetAnglesLeft { get; set; } =
            new RealParameter2DArray(45d, Angle.Degree);

        public RealParameter2DArray InnerStepFacetAnglesRight { get; set; } =
            new RealParameter2DArray(45d, Angle.Degree);

        public RealParameter2DArray InnerStepFacet1ValuesLeft { get; set; } =
            new RealParameter2DArray(1d, Length.Millimeter);

        public RealParameter2DArray InnerStepFacet1ValuesRight { get; set; } =
            new RealParameter2DArray(1d, Length.Millimeter);

        public RealParameter2DArray InnerStepFacet2ValuesLeft { get; set; } =
            new RealParameter2DArray(1d, Length.Millimeter);

        public RealParameter2DArray InnerStepFacet2ValuesRight { get; set; } =
            new RealParameter2DArray(1d, Length.Millimeter);

        public RealParameter2DArray InnerStepRadiusValuesLeft { get; set; } =
            new RealParameter2DArray(1d, Length.Millimeter);

        public RealParameter2DArray InnerStepRadiusValuesRight { get; set; } =
            new RealParameter2DArray(1d, Length.Millimeter);

        public RealParameter2DArray InnerStepStartPoint { get; set; } =
            new RealParameter2DArray(0, Length.Millimeter);

        public RealParameter2DArray InnerStepEndPoint { get; set; } =
            new RealParameter2DArray(0, Length.Millimeter);

        /// <summary>
        /// Inner and outer steps carry force application coordinates starting at 0; the middle
        /// steps have none.
        /// </summary>
        public RealParameter2DArray InnerStepForceApplicationXCoordinate { get; set; } =
            new RealParameter2DArray(0, Length.Millimeter);

        public RealParameter2DArray InnerStepForceApplicationYCoordinate { get; set; } =
            new RealParameter2DArray(0, Length.Millimeter);

        /// <summary>
        /// The middle steps have the same set of arrays as the inner steps apart from the force
        /// coordinates.
        /// </summary>
        public RealParameter2DArray MiddleStepLengths { get; set; } =
            new RealParameter2DArray(25d, Length.Millimeter);

        public RealParameter2DArray MiddleStepLeftDiameters { get; set; } =
            new RealParameter2DArray(100, Length.Millimeter);

        public RealParameter2DArray MiddleStepRightDiameters { get; set; } =
            new RealParameter2DArray(100, Length.Millimeter);

        public RealParameter2DArray MiddleStepConeAngles { get; set; } =
            new RealParameter2DArray(0d, Angle.Degree);

        public RealParameter2DArray MiddleStepFacetValuesLeft { get; set; } =
            new RealParameter2DArray(1d, Length.Millimeter);

        public RealParameter2DArray MiddleStepFacetValuesRight { get; set; } =
            new RealParameter2DArray(1d, Length.Millimeter);

        public RealParameter2DArray MiddleStepFacetAnglesLeft { get; set; } =
            new RealParameter2DArray(45d, Angle.Degree);

        public RealParameter2DArray MiddleStepFacetAnglesRight { get; set; } =
            new RealParameter2DArray(45d, Angle.Degree);

        public RealParameter2DArray MiddleStepFacet1ValuesLeft { get; set; } =
            new RealParameter2DArray(1d, Length.Millimeter);

        public RealParameter2DArray MiddleStepFacet1ValuesRight { get; set; } =
            new RealParameter2DArray(1d, Length.Millimeter);

        public RealParameter2DArray MiddleStepFacet2ValuesLeft { get; set; } =
            new RealParameter2DArray(1d, Length.Millimeter);

        public RealParameter2DArray MiddleStepFacet2ValuesRight { get; set; } =
            new RealParameter2DArray(1d, Length.Millimeter);

        public RealParameter2DArray MiddleStepRadiusValuesLeft { get; set; } =
            new RealParameter2DArray(1d, Length.Millimeter);

        public RealParameter2DArray MiddleStepRadiusValuesRight { get; set; } =
            new RealParameter2DArray(1d, Length.Millimeter);

        public RealParameter2DArray MiddleStepStartPoint { get; set; } =
            new RealParameter2DArray(0, Length.Millimeter);

        public RealParameter2DArray MiddleStepEndPoint { get; set; } =
            new RealParameter2DArray(0, Length.Millimeter);

        /// <summary>
        /// The outer steps repeat the inner set, force coordinates included.
        /// </summary>
        public RealParameter2DArray OuterStepLengths { get; set; } =
            new RealParameter2DArray(25d, Length.Millimeter);

        public RealParameter2DArray OuterStepLeftDiameters { get; set; } =
            new RealParameter2DArray(100, Length.Millimeter);

        public RealParameter2DArray OuterStepRightDiameters { get; set; } =
            new RealParameter2DArray(100, Length.Millimeter);

        public RealParameter2DArray OuterStepConeAngles { get; set; } =
            new RealParameter2DArray(0d, Angle.Degree);

        public RealParameter2DArray OuterStepFacetValuesLeft { get; set; } =
            new RealParameter2DArray(1d, Length.Millimeter);

        public RealParameter2DArray OuterStepFacetValuesRight { get; set; } =
            new RealParameter2DArray(1d, Length.Millimeter);

        public RealParameter2DArray OuterStepFacetAnglesLeft { get; set; } =
            new RealParameter2DArray(45d, Angle.Degree);

        public RealParameter2DArray OuterStepFacetAnglesRight { get; set; } =
            new RealParameter2DArray(45d, Angle.Degree);

        public RealParameter2DArray OuterStepFacet1ValuesLeft { get; set; } =
            new RealParameter2DArray(1d, Length.Millimeter);

        public RealParameter2DArray OuterStepFacet1ValuesRight { get; set; } =
            new RealParameter2DArray(1d, Length.Millimeter);

        public RealParameter2DArray OuterStepFacet2ValuesLeft { get; set; } =
            new RealParameter2DArray(1d, Length.Millimeter);

        public RealParameter2DArray OuterStepFacet2ValuesRight { get; set; } =
            new RealParameter2DArray(1d, Length.Millimeter);

        public RealParameter2DArray OuterStepRadiusValuesLeft { get; set; } =
            new RealParameter2DArray(1d, Length.Millimeter);

        public RealParameter2DArray OuterStepRadiusValuesRight { get; set; } =
            new RealParameter2DArray(1d, Length.Millimeter);

        public RealParameter2DArray OuterStepStartPoint { get; set; } =
            new RealParameter2DArray(0, Length.Millimeter);

        public RealParameter2DArray OuterStepEndPoint { get; set; } =
            new RealParameter2DArray(0, Length.Millimeter);

        public RealParameter2DArray OuterStepForceApplicationXCoordinate { get; set; } =
            new RealParameter2DArray(0, Length.Millimeter);

        public RealParameter2DArray OuterStepForceApplicationYCoordinate { get; set; } =
            new RealParameter2DArray(0, Length.Millimeter);

        /// <summary>
        /// The connection radius defaults to 5 mm, and the connection facets to 1 mm and 45
        /// degrees.
        /// </summary>
        public RealParameter2DArray ConnectionRadiusesValue { get; set; } =
            new RealParameter2DArray(5d, Length.Millimeter);

        public RealParameter2DArray ConnectionFacetValues { get; set; } =
            new RealParameter2DArray(1d, Length.Millimeter);

        public RealParameter2DArray ConnectionFacetAngles { get; set; } =
            new RealParameter2DArray(45d, Angle.Degree);

        public RealParameter2DArray ConnectionFacet1Values { get; set; } =
            new RealParameter2DArray(1d, Length.Millimeter);

        public RealParameter2DArray ConnectionFacet2Values { get; set; } =
            new RealParameter2DArray(1d, Length.Millimeter);

        #endregion

        #region ArraysWithSavingForAllSteps

        /// <summary>
        /// WheelEntityStepParameter collections are read and written with a rim index and a step
        /// index, as GetActiveGearIndex and ResetGearConnectionData do. They are not grouped, so
        /// each one appears by name in Insert, Remove, Resize and Assign, and a new one must be
        /// added to all four.
        /// </summary>
        public WheelEntityStepParameter<FacetEdgeType> FacetEdgeLeftTypes { get; set; } =
            new WheelEntityStepParameter<FacetEdgeType>();

        public WheelEntityStepParameter<FacetEdgeType> FacetEdgeRightTypes { get; set; } =
            new WheelEntityStepParameter<FacetEdgeType>();

        public WheelEntityStepParameter<FacetParametersType> FacetEdgeLeftParameters { get; set; } =
            new WheelEntityStepParameter<FacetParametersType>();

        public WheelEntityStepParameter<FacetParametersType> FacetEdgeRightParameters { get; set; } =
            new WheelEntityStepParameter<FacetParametersType>();

        public WheelEntityStepParameter<bool> IsFacetEdgeLeftReversed { get; set; } =
            new WheelEntityStepParameter<bool>();

        public WheelEntityStepParameter<bool> IsFacetEdgeRightReversed { get; set; } =
            new WheelEntityStepParameter<bool>();

        /// <summary>
        /// The step names use the Assigned variant, as do the two creation-info collections further
        /// down.
        /// </summary>
        public WheelEntityStepAssignedParameter<WheelElementName> InnerStepNames { get; set; } =
            new WheelEntityStepAssignedParameter<WheelElementName>();

        public WheelEntityStepAssignedParameter<WheelElementName> OuterStepNames { get; set; } =
            new WheelEntityStepAssignedParameter<WheelElementName>();

        /// <summary>
        /// Insert stores the insertion index here, while Resize fills added slots with 0.
        /// </summary>
        public WheelEntityStepParameter<int> InnerStepIDs { get; set; } =
            new WheelEntityStepParameter<int>();

        public WheelEntityStepParameter<int> OuterStepIDs { get; set; } =
            new WheelEntityStepParameter<int>();

        public WheelEntityStepParameter<bool> IsRimConnectedToHub { get; set; } =
            new WheelEntityStepParameter<bool>();

        public WheelEntityStepParameter<int> EntityIndexes { get; set; } =
            new WheelEntityStepParameter<int>();

        public WheelEntityStepParameter<LeadingAxis> LeadingAxes { get; set; } =
            new WheelEntityStepParameter<LeadingAxis>();

        public WheelEntityStepParameter<bool> IsAxisDirectionReversed { get; set; } =
            new WheelEntityStepParameter<bool>();

        public WheelEntityStepParameter<bool> SimplifiedPreview { get; set; } =
            new WheelEntityStepParameter<bool>();

        public WheelEntityStepParameter<bool> IsCompoundRim { get; set; } =
            new WheelEntityStepParameter<bool>();

        public WheelEntityStepParameter<bool> IsRimReversed { get; set; } =
            new WheelEntityStepParameter<bool>();

        public WheelEntityStepParameter<bool> IsGearCrownReversed { get; set; } =
            new WheelEntityStepParameter<bool>();

        public WheelEntityStepParameter<bool> HasBinding { get; set; } =
            new WheelEntityStepParameter<bool>();

        public WheelEntityStepParameter<bool> LCSToBeDeleted { get; set; } =
            new WheelEntityStepParameter<bool>();

        public WheelEntityStepParameter<ulong> RelatedReferenceIds { get; set; } =
            new WheelEntityStepParameter<ulong>();

        public WheelEntityStepParameter<ulong> GearEntityIds { get; set; } =
            new WheelEntityStepParameter<ulong>();

        public WheelEntityStepParameter<bool> IsCylindricalGearExternal { get; set; } =
            new WheelEntityStepParameter<bool>();

        public WheelEntityStepParameter<bool> HasGroove { get; set; } =
            new WheelEntityStepParameter<bool>();

        public WheelEntityStepParameter<bool> IsBevelGearHypoid { get; set; } =
            new WheelEntityStepParameter<bool>();

        public WheelEntityStepParameter<bool> IsWormGearGloboid { get; set; } =
            new WheelEntityStepParameter<bool>();

        public WheelEntityStepParameter<bool> IsGearConnected { get; set; } =
            new WheelEntityStepParameter<bool>();

        /// <summary>
        /// Drives GetActiveGearIndex: Cylindrical, Bevel and Worm select one of the entity lists
        /// below, and None gives -1.
        /// </summary>
        public WheelEntityStepParameter<TypeOfGearOnRim> TypeOfGearOnRims { get; set; } =
            new WheelEntityStepParameter<TypeOfGearOnRim>();

        public WheelEntityStepParameter<InternalGearSide> InternalGearSides { get; set; } =
            new WheelEntityStepParameter<InternalGearSide>();

        /// <summary>
        /// GetActiveGearIndex returns these entity values cast to int when the matching gear type
        /// is set.
        /// </summary>
        public WheelEntityStepParameter<CylindricalGearEntity> CylindricalGearEntities { get; set; } =
            new WheelEntityStepParameter<CylindricalGearEntity>();

        public WheelEntityStepParameter<BevelGearEntity> BevelGearEntities { get; set; } =
            new WheelEntityStepParameter<BevelGearEntity>();

        public WheelEntityStepParameter<WormGearEntity> WormGearEntities { get; set; } =
            new WheelEntityStepParameter<WormGearEntity>();

        public WheelEntityStepParameter<BeltGearEntity> BeltGearEntities { get; set; } =
            new WheelEntityStepParameter<BeltGearEntity>();

        public WheelEntityStepParameter<ChainGearEntity> ChainGearEntities { get; set; } =
            new WheelEntityStepParameter<ChainGearEntity>();

        public WheelEntityStepParameter<GearPositioningType> GearPositioningTypes { get; set; } =
            new WheelEntityStepParameter<GearPositioningType>();

        public WheelEntityStepParameter<TypeOfBindingWithGear> TypeOfBindingWithGears { get; set; } =
            new WheelEntityStepParameter<TypeOfBindingWithGear>();

        /// <summary>
        /// Assign copies this list through a handler whose fill value is CrownOffset.
        /// </summary>
        public WheelEntityStepParameter<BevelGearPositioningType> BevelGearPositioningTypes { get; set; } =
            new WheelEntityStepParameter<BevelGearPositioningType>();

        public WheelEntityStepParameter<double> CylindricalGearModule { get; set; } =
            new WheelEntityStepParameter<double>();

        /// <summary>
        /// ResetGearConnectionData sets this id back to 0 for one rim step.
        /// </summary>
        public WheelEntityStepParameter<ulong> CurrentConnectedGearIds { get; set; } =
            new WheelEntityStepParameter<ulong>();

        public WheelEntityStepParameter<ulong> GearOnRimBindingLCSIds { get; set; } =
            new WheelEntityStepParameter<ulong>();

        public WheelEntityStepParameter<ulong> RimStartBindingIds { get; set; } =
            new WheelEntityStepParameter<ulong>();

        /// <summary>
        /// The only binding-id list that Assign copies through a handler.
        /// </summary>
        public WheelEntityStepParameter<ulong> RimEndBindingIds { get; set; } =
            new WheelEntityStepParameter<ulong>();

        public WheelEntityStepParameter<ulong> BindingLCSIds { get; set; } =
            new WheelEntityStepParameter<ulong>();

        public WheelEntityStepParameter<bool> AreUniversalFacetSettingsUsed { get; set; } =
            new WheelEntityStepParameter<bool>();

        public WheelEntityStepParameter<FacetEdgeType> FacetConnectionEdgeTypes { get; set; } =
            new WheelEntityStepParameter<FacetEdgeType>();

        public WheelEntityStepParameter<FacetParametersType> FacetConnectionEdgeParameters { get; set; } =
            new WheelEntityStepParameter<FacetParametersType>();

        public WheelEntityStepParameter<bool> AreUniversalLeftFacetSettingsUsed { get; set; } =
            new WheelEntityStepParameter<bool>();

        public WheelEntityStepParameter<bool> AreUniversalRightFacetSettingsUsed { get; set; } =
            new WheelEntityStepParameter<bool>();

        public WheelEntityStepParameter<bool> AreGearProxyLeftFacetSettingsUsed { get; set; } =
            new WheelEntityStepParameter<bool>();

        public WheelEntityStepParameter<bool> AreGearProxyRightFacetSettingsUsed { get; set; } =
            new WheelEntityStepParameter<bool>();


        public WheelEntityStepParameter<bool> AreParametersGotFromLeftFacet { get; set; } =
            new WheelEntityStepParameter<bool>();

        /// <summary>
        /// A plain list read by rim index alone. It is resized through Utils.Resize and copied into
        /// a new list by Assign.
        /// </summary>
        public List<string> PrototypePathString { get; set; } =
            new List<string>();

        #endregion

        #region ArraysWithoutSavingForAllSteps

        /// <summary>
        /// ResetGearConnectionData resets the GearParent of the start creation info; the end infos
        /// below are not touched by it.
        /// </summary>
        public WheelEntityStepAssignedParameter<RimCreationInfo> RimStartCreationInfos { get; set; } =
            new WheelEntityStepAssignedParameter<RimCreationInfo>();

        public WheelEntityStepAssignedParameter<RimCreationInfo> RimEndCreationInfos { get; set; } =
            new WheelEntityStepAssignedParameter<RimCreationInfo>();

        #endregion

        #region CompositeParameters

        /// <summary>
        /// Side managers for the outer and inner rim sides. Insert, Remove and Resize don't call
        /// them; only Assign copies them from the other object.
        /// </summary>
        public WheelEntityStepsManager RimOuterSideManager { get; set; } =
            new WheelEntityStepsManager(WheelEntity.Rim, EntitySide.Outer);

        public WheelEntityStepsManager RimInnerSideManager { get; set; } =
            new WheelEntityStepsManager(WheelEntity.Rim, EntitySide.Inner);

        #endregion
    }
}
